using UnityEngine;

/// <summary>
/// The tune the player must play on the piano. A wrong key starts it over; the last key completes
/// the task.
/// </summary>
public class PlaySequence : MonoBehaviour
{
    /// <summary>
    /// Piano keys 1 to 8, four of them.
    /// </summary>
    public int[] keys = new int[4];
    /// <summary>
    /// How many keys of the tune were played in order.
    /// </summary>
    [HideInInspector]
    public int played = 0;

    public void OnPianoKeyPlayed(int key)
    {
        if (played == keys.Length)
        {
            return;
        }
        if (key != keys[played])
        {
            played = 0;
            return;
        }
        played++;
        if (played == keys.Length)
        {
            FindObjectOfType<QuestSystem>().TaskComplete(true);
        }
    }
}
