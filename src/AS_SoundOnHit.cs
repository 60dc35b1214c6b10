/*
 * Plays one randomly chosen clip from Sounds through the required AudioSource at start, then keeps
 * the source's pitch equal to Time.timeScale every frame, never below 0.5.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AS_SoundOnHit : MonoBehaviour
{
    private AudioSource audiosource;
    public AudioClip[] Sounds;

    void Start()
    {
        if (GetComponent<AudioSource>() != null && Sounds != null && Sounds.Length > 0)
        {
            audiosource = GetComponent<AudioSource>();
            audiosource.pitch = Time.timeScale;
            if (audiosource.pitch < 0.5f)
            {
                audiosource.pitch = 0.5f;
            }
            // Integer Random.Range excludes its upper bound, so any index from 0 to Length-1 can
            // be picked.
            audiosource.PlayOneShot(Sounds[Random.Range(0, Sounds.Length)]);
        }
    }

    void Update()
    {
        if (audiosource != null && Sounds != null && Sounds.Length > 0)
        {
            audiosource.pitch = Time.timeScale;
            if (audiosource.pitch < 0.5f)
            {
                audiosource.pitch = 0.5f;
            }
        }
    }
}
