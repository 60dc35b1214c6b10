/*
 * Maps a slider to a stored look sensitivity. Slider values are doubled and clamped to 0.1–2.0
 * before being saved under sen_value. set_value halves the stored value for the slider and gives
 * the full value to MouseLook.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

public class sensitivity_value : MonoBehaviour {

    public Slider sen_slider;

    void Start()
    {
        set_value();
    }



    void OnEnable()
    {
        set_value();
    }



    public void on_slider_change()
    {
        float new_sen_value = sen_slider.value;
        new_sen_value *= 2.0f;

        // For example, a slider value of 0.02 doubles to 0.04, clamps to 0.1 and is redisplayed as
        // 0.05.
        new_sen_value = Mathf.Clamp(new_sen_value, 0.1f, 2.0f);

        PlayerPrefs.SetFloat("sen_value", new_sen_value);

        set_value();
    }



    public void set_value()
    {
        float current_sen;
        if ( !PlayerPrefs.HasKey("sen_value") )
        {
            PlayerPrefs.SetFloat("sen_value", 1.0f);
            current_sen = 0.5f;
        } else {

            current_sen = PlayerPrefs.GetFloat("sen_value");
            current_sen = current_sen / 2.0f;
        }

        sen_slider.value = current_sen;

        MouseLook.sensitivity = current_sen * 2.0f;
    }
}
