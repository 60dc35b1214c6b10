using UnityEngine;
using UnityEngine.UI;

public class health_bar_controller : MonoBehaviour
{
    /// <summary>
    /// Stores the background of the image
    /// </summary>
    Image fg_image_bar;
    /// <summary>
    /// Reference to front image
    /// </summary>
    public GameObject fg_object;

    // Use this for initialization
    void Awake()
    {
        fg_image_bar = this.gameObject.GetComponent<Image>();
    }

    public void change_health(int health_value)
    {
        // Example: health 70 gives scale 0.7 and x offset -(0.3 + 0.15) = -0.45. Clamp01 limits
        // health to 0..100, so 150 shows full.
        float calc_health_value = ((float)health_value / 100) ;
        calc_health_value = Mathf.Clamp01(calc_health_value);
        float calc_x_position = 1 - calc_health_value;
        calc_x_position += calc_x_position * 0.5f;
        calc_x_position *= -1;
        //Re-ajust the local scale
        fg_object.transform.localScale =  new Vector3(calc_health_value,1,1);
        //Adjust the position of health bar
        fg_object.transform.localPosition = new Vector3(calc_x_position,0,0);
    }
}
