/*
 * Grows a popup from initial_scale_factor to final_scale_factor along an AnimationCurve,
 * restarting on each enable after its first Start. Progress in incrementStep goes from 0 to 1,
 * either at speed per second or, with is_sound_depended, over the length of hit_sound. That clip
 * plays at the start unless GameManager1.isSoundMute is set. At 0.5 progress every next_obj is
 * activated once; in sound mode, progress 0.3 also spawns sound_end_effect once. Scaling stops
 * when progress reaches 1.
 */
using UnityEngine;

public class popup_scaling : MonoBehaviour
{
    public AnimationCurve curve;
    Vector3 targetToReach;
    Vector3 currentPosition;
    [HideInInspector]
    public float incrementStep;
    Transform thisTransform;
    public GameObject[] next_obj;
    bool once = false;
    bool effect_once = false;

    Vector3 start_scale;
    Vector3 final_scale;

    /// <summary>
    /// The default of 0 starts the popup at zero scale, so it is invisible until it grows.
    /// </summary>
    public float initial_scale_factor = 0f;
    public float final_scale_factor;


    /// <summary>
    /// In non-sound mode the popup finishes in 1/speed seconds: 1 s at speed 1, 2 s at speed 0.5.
    /// </summary>
    [Range(0, 1)]
    public float speed = 1;
    public bool QuickSlideOnEnable = true;
    public Vector3 quickSlideDistance = new Vector3(-200f, 0.0f, 0.0f);

    /// <summary>
    /// Start clears this; an OnEnable before the first Start does nothing.
    /// </summary>
    bool first_time = true;



    void OnEnable()
    {
        if (first_time)
            return;

        once = false;
        effect_once = false;
        if (next_obj.Length > 0)
        {
            foreach (GameObject go in next_obj)
            {
                go.SetActive(false);
            }
        }
        thisTransform = GetComponent<Transform>();
        targetToReach = thisTransform.position;
        if (QuickSlideOnEnable)
        {
            this.transform.localScale = new Vector3(initial_scale_factor, initial_scale_factor, initial_scale_factor);

            incrementStep = 0;

                // PlayOneShot needs an AudioSource on this object. sound_time becomes the clip
                // length, so progress reaches 1 as the clip ends; with a 2 s clip the effect
                // spawns at 0.6 s.
                if (is_sound_depended && !GameManager1.isSoundMute)
                {
                    sound_player = GetComponent<AudioSource>();
					sound_player.PlayOneShot(hit_sound,1f);
                    sound_time = hit_sound.length;

                    once = false;
                }
            
            

        }
    }

    // Use this for initialization
    void Start()
    {
        first_time = false;
        once = false;

        if (next_obj.Length > 0)
        {
            foreach (GameObject go in next_obj)
            {
                go.SetActive(false);
            }
        }



        if (QuickSlideOnEnable)
        {
            this.transform.localScale = new Vector3(initial_scale_factor, initial_scale_factor, initial_scale_factor);

            incrementStep = 0;
            if (is_sound_depended && !GameManager1.isSoundMute)
            {
                sound_player = GetComponent<AudioSource>();
				sound_player.PlayOneShot(hit_sound,1f);
                sound_time = hit_sound.length;
            }
        }

    }
    public bool is_sound_depended = false;
    public AudioClip hit_sound;
    AudioSource sound_player;
    /// <summary>
    /// If no clip has played, this stays 0 and the float division below gives infinity. The effect
    /// then spawns at once, and on the next frame next_obj shows and scaling stops.
    /// </summary>
    float sound_time=0;
    // Update is called once per frame

    public GameObject sound_end_effect;
    /// <summary>
    /// World z for the spawned effect, which keeps this transform's x and y.
    /// </summary>
    public float instantiate_z_pos=-22f;
    void Update()
    {
        // next_obj is activated at 0.5; in sound mode the effect at 0.3 has its own flag.
        if (incrementStep >= 0.5)
        {
            if(!once)
            {
                once = true;
                if (next_obj.Length > 0)
                {
                    foreach (GameObject go in next_obj)
                    {
                        go.SetActive(true);
                    }
                }
            }
        
        }
        if (incrementStep >= 1.0f)
        {
                return;
        }

        // Time.deltaTime is 0 while paused, so this fixed 0.03 per frame advances the popup then,
        // reaching 1 in about 34 frames.
        if (Time.timeScale <= 0.1f)
        {
            incrementStep += 0.03f;
            this.transform.localScale = Vector3.Lerp(this.transform.localScale, new Vector3(final_scale_factor, final_scale_factor, final_scale_factor), curve.Evaluate(incrementStep));

        }
        if(is_sound_depended)
        {
            // Lerping from the current scale closes the curve's fraction of the remaining gap each
            // frame, so the popup approaches its final scale faster than the curve alone.
            this.transform.localScale = Vector3.Lerp(this.transform.localScale, new Vector3(final_scale_factor, final_scale_factor, final_scale_factor), curve.Evaluate(incrementStep));
            incrementStep += Time.deltaTime / sound_time;
            if(incrementStep>=0.3f && !effect_once)
            {
                effect_once=true;
                Instantiate(sound_end_effect, new Vector3(transform.position.x, transform.position.y, instantiate_z_pos  ),Quaternion.identity);
            }
        }
        else
        {
            this.transform.localScale = Vector3.Lerp(this.transform.localScale, new Vector3(final_scale_factor, final_scale_factor, final_scale_factor), curve.Evaluate(incrementStep));
            incrementStep += speed * Time.deltaTime;
        }



    }


}
