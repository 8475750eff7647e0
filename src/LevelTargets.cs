using UnityEngine;

/// <summary>
/// The level's guide targets, one for each objective, in order.
/// </summary>
public class LevelTargets : MonoBehaviour
{
    public Transform[] targets;
    public DirectionalArrowController arrow;
    int next = 0;

    public void AssignTarget()
    {
        if (next < targets.Length)
        {
            arrow.target = targets[next++];
        }
        EnableTarget();
    }

    public void DisableTarget()
    {
        arrow.gameObject.SetActive(false);
    }

    public void EnableTarget()
    {
        arrow.gameObject.SetActive(true);
    }
}
