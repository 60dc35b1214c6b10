/*
 * Sets this object's UI Image to image_2 when the Music or Audio preference is "yes" and to
 * image_1 otherwise. Start checks both preferences, and because the Audio check runs second, its
 * choice is the one that stays.
 */
using UnityEngine;
using UnityEngine.UI;


public class sprite_switch : MonoBehaviour {

    public Sprite image_1;
    public Sprite image_2;

    private Image image_com;
    private SpriteRenderer spriteRenderer;

    void Start()
    {
        image_com = gameObject.GetComponent<UnityEngine.UI.Image>();

        if ( PlayerPrefs.GetString("Music") == "yes" )
        {
            image_com.sprite = image_2;
        }
        else
        {
            image_com.sprite = image_1;
        }



        if ( PlayerPrefs.GetString("Audio") == "yes" )
        {
            image_com.sprite = image_2;
        }
        else
        {
            image_com.sprite = image_1;
        }
    }




    /// <summary>
    /// sprite_swap follows Music and sprite_swap2 follows Audio. Both need Start to have cached the
    /// Image first.
    /// </summary>
    public void sprite_swap()
    {
        if ( PlayerPrefs.GetString("Music") == "yes" )
        {
            image_com.sprite = image_2;
        }
        else
        {
            image_com.sprite = image_1;
        }
    }



    public void sprite_swap2()
    {
        if ( PlayerPrefs.GetString("Audio") == "yes" )
        {
            image_com.sprite = image_2;
        }
        else
        {
            image_com.sprite = image_1;
        }
    }
}
