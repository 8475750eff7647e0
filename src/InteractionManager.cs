using UnityEngine;

public class InteractionManager : MonoBehaviour
{
    [HideInInspector]
    public bool isBussyinPicking;

    /// <summary>
    /// Ends the piano: stops its music and closes its panel.
    /// </summary>
    public void StopMusic()
    {
        PianoManager piano = FindObjectOfType<PianoManager>();
        piano.Source.Stop();
        piano.gameObject.SetActive(false);
    }
}
