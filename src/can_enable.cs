/*
 * Decides whether its GameObject stays visible, based on the platform, the static
 * read_date.dev_release flag and whether ads were removed. The same rules run in Start and each
 * time the object is enabled; disable_obj re-applies only the ads rule.
 */
using UnityEngine;

public class can_enable : MonoBehaviour
{
    private bool can_show;

    /// <summary>
    /// is_normal_buttons marks objects that stay shown once ads are removed; all others are hidden
    /// then.
    /// </summary>
    public bool is_remove_button, is_normal_buttons;

    void Awake()
    {
    }

	void Start ()
    {
        // On Android, objects not flagged is_remove_button are hidden until read_date reports
        // dev_release.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (is_remove_button == false)
            {
                if (read_date.dev_release == false)
                {
                    gameObject.SetActive(false);
                }
            }
        }
        
        // Ads count as removed if either the static flag or a stored "ads_removed" value of 1 says
        // so. This check runs second, so a normal button can be switched back on after the Android
        // rule hid it.
        if (ads_calling.ads_removed || PlayerPrefs.GetInt("ads_removed") == 1)
        {
            if (is_normal_buttons)
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }

    void OnEnable()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (is_remove_button == false)
            {
                if (read_date.dev_release == false)
                {
                    gameObject.SetActive(false);
                }
            }
        }
        if (ads_calling.ads_removed || PlayerPrefs.GetInt("ads_removed") == 1)
        {
            if (is_normal_buttons)
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }

    public void disable_obj()
    {
        if (ads_calling.ads_removed || PlayerPrefs.GetInt("ads_removed") == 1)
        {
            if (is_normal_buttons)
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }

}
