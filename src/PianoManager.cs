/*
 * Plays piano note clips on one AudioSource and reports each key to a PlaySequence on the scene
 * object named Piano, when one is present. BackButton stops music through InteractionManager, but
 * when a sequence exists it does so only once the sequence's played count equals 4.
 */
using UnityEngine;

public class PianoManager : MonoBehaviour
{
    public AudioSource Source;

    public AudioClip[] PianoNodes;
 
	void Start ()
    {
        // The setting is read once at Start, so changing it later does not mute or unmute this
        // source.
        if (UserPrefs.isMusic)
        {
            Source.mute = false;
        }else
        {
            Source.mute = true;
        }

    }
 
    public void PlayPiano(int i)
    {
        // Keys 1 to 8 map to PianoNodes 0 to 7. Any other value plays nothing but is still
        // forwarded below.
        switch (i)
        {
            case 1: Source.PlayOneShot(PianoNodes[0]);
                break;
            case 2: Source.PlayOneShot(PianoNodes[1]);
                break;
            case 3: Source.PlayOneShot(PianoNodes[2]);
                break;
            case 4: Source.PlayOneShot(PianoNodes[3]);
                break;
            case 5: Source.PlayOneShot(PianoNodes[4]);
               break;
            case 6: Source.PlayOneShot(PianoNodes[5]);
                break;
            case 7: Source.PlayOneShot(PianoNodes[6]);
                break;
            case 8: Source.PlayOneShot(PianoNodes[7]);
                break;
        }

        if (GameObject.Find("Piano").GetComponent<PlaySequence>() != null)
        {
            GameObject.Find("Piano").GetComponent<PlaySequence>().OnPianoKeyPlayed(i);
        }

    }

    public void BackButton()
    {
        if (GameObject.Find("Piano").GetComponent<PlaySequence>() != null)
        {
            if (GameObject.Find("Piano").GetComponent<PlaySequence>().played == 4)
            {
                FindObjectOfType<InteractionManager>().StopMusic();
            }
        }else
        {
            FindObjectOfType<InteractionManager>().StopMusic();
        }
    }
}
