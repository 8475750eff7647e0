using UnityEngine;

/// <summary>
/// Keeps the camera LerpDistance behind its target and height above it, looking at it.
/// LerpDistance eases toward TargetDistance.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float LerpDistance;
    public float TargetDistance;
    public float height;

    void LateUpdate()
    {
        if (!target)
        {
            return;
        }
        LerpDistance += (TargetDistance - LerpDistance) * System.Math.Min(1f, Time.deltaTime * 2f);
        transform.position = target.position - target.forward * LerpDistance + Vector3.up * height;
        transform.LookAt(target);
    }
}
