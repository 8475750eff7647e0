using UnityEngine;

/// <summary>
/// The guide arrow: points at its target each frame.
/// </summary>
public class DirectionalArrowController : MonoBehaviour
{
    public Transform target;

    void Update()
    {
        if (target)
        {
            transform.LookAt(target);
        }
    }
}
