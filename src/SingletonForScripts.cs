using UnityEngine;

/// <summary>
/// Gives scripts the scene's one active T. It is found once and kept; when the scene has none,
/// Instance is null and nothing is created.
/// </summary>
public class SingletonForScripts<T> : MonoBehaviour where T : Component
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }
            return instance;
        }
    }
}
