using UnityEngine;

/// <summary>
/// Keeps the camera off walls; the levels only switch it off.
/// </summary>
public class ProtectFromWall : MonoBehaviour
{
}
