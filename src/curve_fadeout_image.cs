/*
 * Fades a UI Image along an AnimationCurve from initial_offset alpha to final_offset alpha, in two
 * stages. When incrementStep passes 0.5, it activates every object in next_obj once. When
 * incrementStep reaches 1, it can deactivate its own GameObject. Each OnEnable after the first
 * Start hides next_obj again and resets progress, so the whole sequence replays whenever the
 * object is shown.
 */
using UnityEngine;

public class curve_fadeout_image : MonoBehaviour
{
    public AnimationCurve curve;
    Vector3 targetToReach;
    Vector3 currentPosition;
    /// <summary>
    /// Progress from 0 to 1; the fade stops at 1.
    /// </summary>
    [HideInInspector]
     public float incrementStep;
    Transform thisTransform;
    Color initial_color, target_color;
    UnityEngine.UI.Image this_image;
    public bool should_disable = false;
    public GameObject[] next_obj;
    /// <summary>
    /// Guards the next_obj activation so it happens once per playthrough; OnEnable clears it.
    /// </summary>
    bool once = false;

    /// <summary>
    /// At speed 1 the fade lasts one second of scaled time, and next_obj appears after about half a
    /// second.
    /// </summary>
    [Range(0, 1)]
    public float speed = 1;
    public bool QuickSlideOnEnable = true;
    public Vector3 quickSlideDistance = new Vector3(-200f, 0.0f, 0.0f);

    bool first_time = true;

    /// <summary>
    /// initial_offset is the alpha applied at the start when QuickSlideOnEnable is on; final_offset
    /// is the alpha faded toward, 0.5 to 1.0 by default.
    /// </summary>
    public float initial_offset=0.5f;
    public float final_offset=1.0f;

    void OnEnable()
    {
        if (first_time)
            return;

        once = false;
        if (next_obj.Length > 0)
        {
            foreach (GameObject go in next_obj)
            {
                go.SetActive(false);
            }
        }
        this_image = GetComponent<UnityEngine.UI.Image>();
        initial_color = this_image.color;
        target_color = new Vector4(initial_color.r, initial_color.g, initial_color.b, final_offset);
        if (QuickSlideOnEnable)
        {
            this_image.color = new Vector4(initial_color.r, initial_color.g, initial_color.b, initial_offset);
            incrementStep = 0;
        }
    }

    // Use this for initialization
    void Start()
    {
        first_time = false;
        this_image = GetComponent<UnityEngine.UI.Image>();
        initial_color = this_image.color;

        target_color = new Vector4(initial_color.r, initial_color.g, initial_color.b, final_offset);

        if (QuickSlideOnEnable)
        {
            this_image.color = new Vector4(initial_color.r, initial_color.g, initial_color.b, initial_offset);
            incrementStep = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (incrementStep >= 0.5)
        {
            if (!once)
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

            // Once deactivated, the next activation runs OnEnable, which resets incrementStep and
            // hides next_obj.
            if (should_disable)
            {
                this.gameObject.SetActive(false);
            }
            return;
        }

        // The threshold here is 0.9, so slow motion as well as pause adds the fixed 0.03 each
        // frame, on top of the deltaTime step and a second lerp.
        if (Time.timeScale <= 0.9f)
        {
            incrementStep += 0.03f;
            this_image.color = Vector4.Lerp(this_image.color, target_color, incrementStep);

        }
        this_image.color = Vector4.Lerp(this_image.color, target_color, curve.Evaluate(incrementStep));
        incrementStep += speed * Time.deltaTime;




    }
}
