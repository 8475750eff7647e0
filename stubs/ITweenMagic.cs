// Plain stand-in for the outside UI tween component: the movement lands at once instead of being
// animated. Only what the game's scripts call.
using UnityEngine;

public class ITweenMagic : MonoBehaviour
{
    public Vector3 offset;
    Vector3 home;

    void Awake()
    {
        home = transform.localPosition;
    }

    public void PlayForwardUIMovement()
    {
        transform.localPosition = home + offset;
    }

    public void PlayReverseUIMovement()
    {
        transform.localPosition = home;
    }
}
