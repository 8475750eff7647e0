using UnityEngine;

/// <summary>
/// Plays the game's sound effects: a kick once, the water leak looped until it is stopped.
/// </summary>
public class SoundManager : SingeltonBase<SoundManager>
{
    public AudioSource Source;
    public AudioClip football, waterLeak;

    public void PlaySound(GameManager.SoundState state)
    {
        switch (state)
        {
            case GameManager.SoundState.FOOTBALL:
                Source.PlayOneShot(football);
                break;
            case GameManager.SoundState.WATERLEAK:
                Source.clip = waterLeak;
                Source.loop = true;
                Source.Play();
                break;
        }
    }

    public void StopLoopedSound()
    {
        Source.Stop();
    }
}
