/*
 * When the player first enters this trigger, it completes the current quest task and hides the
 * first child object.
 */
using UnityEngine;

public class Level8_GoToYourSister : MonoBehaviour
{
    /// <summary>
    /// Cleared on the first player entry, so later entries do nothing.
    /// </summary>
    bool callOnce = true;
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && callOnce)
        {
            callOnce = false;
            FindObjectOfType<QuestSystem>().TaskComplete(true);
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
