using UnityEngine;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Set while a level holds the player still.
    /// </summary>
    public bool isBusy;
    /// <summary>
    /// The point the camera follows while walking.
    /// </summary>
    public Transform CamFollow;
}
