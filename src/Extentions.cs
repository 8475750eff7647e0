/*
 * Extension helpers that place a transform onto another or back to the origin. Every CopyTransform
 * overload funnels into the Transform-to-Transform one, which copies world position and forward
 * direction only; scale is left as it is.
 */
using UnityEngine;
using System.Security.Cryptography;

public static class Extentions
{
    public static void CopyTransform(this Transform _this, Transform target)
    {
        _this.position = target.position;
        _this.forward = target.forward;
    }

    public static void CopyTransform(this GameObject _this, GameObject target)
    {
        _this.transform.CopyTransform(target.transform);
    }

    public static void CopyTransform(this Transform _this, GameObject target)
    {
        _this.CopyTransform(target.transform);
    }

    public static void CopyTransform(this GameObject _this, Transform target)
    {
        _this.transform.CopyTransform(target.transform);
    }

    public static void ResetTransform(this Transform _this)
    {
        _this.position = Vector3.zero;
        _this.rotation = Quaternion.identity;
    }

    public static void ResetLocalTransform(this Transform _this)
    {
        // Zeroes the transform relative to its parent, so its world pose then matches the
        // parent's.
        _this.localPosition = Vector3.zero;
        _this.localRotation = Quaternion.identity;
    }
}
