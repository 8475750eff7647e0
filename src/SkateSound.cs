/*
 * Mutes the skating sound when the mission is complete or the body is slow. Otherwise it raises
 * the pitch in proportion to speed.
 */
using UnityEngine;

public class SkateSound : MonoBehaviour
{
    public float minSpeed;
    public float maxSpeed;
    public float minPitch;
    public float maxPitch;

    Rigidbody rb;
    AudioSource myAudio;
    QuestSystem qs;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        myAudio = GetComponent<AudioSource>();
        qs = FindObjectOfType<QuestSystem>();
    }

    private void Update()
    {
        if (qs.isMissionCompleted)
        {
            myAudio.mute = true;
            return;
        }

        float speed = rb.velocity.magnitude;

        if (speed > minSpeed)
        {
            // Linear map from speed to pitch, not clamped above maxSpeed; e.g. speeds 1–5 and
            // pitches 0.8–1.2 at speed 3 give 0.8 + 2·0.4/4 = 1.0.
            myAudio.pitch = minPitch + (speed - minSpeed) * (maxPitch - minPitch) / (maxSpeed - minSpeed);
            // Sound is only unmuted while the References singleton instance exists.
            if (SingletonForScripts<References>.Instance)
            {
                myAudio.mute = false;
            }
        }
        else
        {
            myAudio.mute = true;
        }
    }

}
