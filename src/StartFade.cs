using UnityEngine;
using System.Collections;

/// <summary>
/// The black fade panel: shown at full alpha, then faded to clear.
/// </summary>
public class StartFade : MonoBehaviour
{
    public IEnumerator StartFading(float time)
    {
        CanvasGroup panel = GetComponent<CanvasGroup>();
        for (float t = 0; t < time; t += Time.deltaTime)
        {
            panel.alpha = 1 - t / time;
            yield return null;
        }
        panel.alpha = 0;
    }
}
