/*
 * Fades a RawImage's alpha toward 1 along an AnimationCurve. Start, and every later OnEnable,
 * records the current colour and targets the same RGB with alpha 1. With QuickSlideOnEnable set,
 * they drop the alpha (0.5 on the first start, 0 on re-enables) and restart incrementStep. Update
 * then lerps toward the target until incrementStep reaches 1.
 */
using UnityEngine;

public class curve_fadeout : MonoBehaviour
{
    public AnimationCurve curve;
    Vector3 targetToReach;
    Vector3 currentPosition;
    float incrementStep;
    Transform thisTransform;
    Color initial_color, target_color;
    UnityEngine.UI.RawImage this_image;

    /// <summary>
    /// incrementStep grows by speed times deltaTime, so the fade lasts 1/speed seconds: 1 s at
    /// speed 1, 2 s at speed 0.5.
    /// </summary>
    [Range(0,1)]
    public float speed=1;
    public bool QuickSlideOnEnable=true;
    public Vector3 quickSlideDistance=new Vector3(-200f,0.0f,0.0f);

    bool first_time = true;

    /// <summary>
    /// first_time skips the OnEnable that comes before the first Start, so Start alone does the
    /// initial setup.
    /// </summary>
    void OnEnable()
    {
        if (first_time)
            return;
        this_image = GetComponent<UnityEngine.UI.RawImage>();
        initial_color = this_image.color;
        target_color = new Vector4(initial_color.r, initial_color.g, initial_color.b, 1);
        if(QuickSlideOnEnable)
        {
            this_image.color = new Vector4(initial_color.r, initial_color.g, initial_color.b, 0);
            incrementStep=0;
        }
    }

    // Use this for initialization
    void Start()
    {
        first_time = false;
        this_image = GetComponent<UnityEngine.UI.RawImage>();
        initial_color = this_image.color;

        target_color = new Vector4(initial_color.r, initial_color.g, initial_color.b, 1);

        if(QuickSlideOnEnable)
        {
            this_image.color = new Vector4(initial_color.r, initial_color.g, initial_color.b, 0.5f);
            incrementStep=0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (incrementStep >= 1.0f)
        {
            return;
        }

        // Time.deltaTime is 0 while paused, so this fixed 0.03 per frame is what moves the fade
        // then.
        if (Time.timeScale <= 0.1f)
        {
            incrementStep += 0.03f;
            this_image.color = Vector4.Lerp(this_image.color, target_color, incrementStep);

        }
        // Each frame lerps from the current colour, not the start colour, so it closes the curve's
        // fraction of the remaining gap; with a curve value of 0.5, every frame halves what is
        // left.
        this_image.color = Vector4.Lerp(this_image.color, target_color, curve.Evaluate(incrementStep));
        incrementStep += speed * Time.deltaTime;




    }


}
