/*
 * Sets the static dev_release flag by comparing the current UTC day, month and year with an
 * expected date set in the inspector. Once that date has been reached, the result is saved as
 * "dev_rel" = 1 in PlayerPrefs, so later launches skip the comparison and set the flag straight
 * away.
 */
using UnityEngine;

public class read_date : MonoBehaviour
{

    public GUIStyle text_style;

    int date, month, year;
    public int expected_date = 28, expected_month = 5, expected_year = 2016;
    public static bool dev_release = false;

    void Awake()
    {
        // The first launch records 0 so the check below runs.
        if (!PlayerPrefs.HasKey("dev_rel"))
        {
            PlayerPrefs.SetInt("dev_rel", 0);
        }

        if (PlayerPrefs.GetInt("dev_rel") == 0)
        {
            // Each part comes from formatting UtcNow and parsing it back, so the comparison uses
            // UTC rather than local time.
            date = System.Int32.Parse(System.DateTime.UtcNow.ToString("dd"));
            month = System.Int32.Parse(System.DateTime.UtcNow.ToString("MM"));
            year = System.Int32.Parse(System.DateTime.UtcNow.ToString("yyyy"));
            compare_to_release();
        }
        else
        {
            dev_release = true;
        }
    }

    public void compare_to_release()
    {
        bool released = false;
        // A later year passes outright. Otherwise a later month needs the same year, and otherwise
        // a day on or after the expected one needs month and year at least equal, so the check
        // passes from the expected day onward.
        if (year > expected_year)
        {
            released = true;
        }
        else if (month > expected_month)
        {
            if (year >= expected_year)
            {
                released = true;
            }
        }
        else if (date >= expected_date)
        {
            if (month >= expected_month)
            {
                if (year >= expected_year)
                {
                    released = true;
                }
            }
        }

        if (released)
        {
            dev_release = true;
            PlayerPrefs.SetInt("dev_rel", 1);
        }
        else
        {
            // Not persisted, so the comparison runs again on the next launch.
            dev_release = false;
        }
    }
}
