using UnityEngine;

/// <summary>
/// Treats the hurt pet: each item dropped on it completes its task.
/// </summary>
public class PetHelp : MonoBehaviour
{
    public void Ointment()
    {
        FindObjectOfType<QuestSystem>().TaskComplete(true);
    }

    public void Bandage()
    {
        FindObjectOfType<QuestSystem>().TaskComplete(true);
    }

    public void Eat()
    {
        FindObjectOfType<QuestSystem>().TaskComplete(true);
    }
}
