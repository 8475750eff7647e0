using UnityEngine;

/// <summary>
/// Runs a level's tasks in order. Each task is a scene object, inactive until its turn.
/// </summary>
public class QuestSystem : MonoBehaviour
{
    public static event System.Action onInitializeDone;

    public GameObject[] tasks;
    public GameObject levelCompletePanel, levelFailedPanel;
    [HideInInspector]
    public bool isMissionCompleted;
    int currentTask = 0;

    void Start()
    {
        tasks[0].SetActive(true);
        if (onInitializeDone != null)
        {
            onInitializeDone();
        }
    }

    /// <summary>
    /// True completes the current task and starts the next one; false fails the level.
    /// </summary>
    public void TaskComplete(bool fake = true)
    {
        if (!fake)
        {
            levelFailedPanel.SetActive(true);
            return;
        }
        SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
        currentTask++;
        if (currentTask < tasks.Length)
        {
            tasks[currentTask].SetActive(true);
        }
        else
        {
            isMissionCompleted = true;
            levelCompletePanel.SetActive(true);
        }
    }
}
