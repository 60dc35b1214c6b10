/*
 * Toggles three menu buttons together with their upgrade buttons and price labels, using array
 * indexes 1 to 3 only. Element 0 of each array is never touched, and every array needs at least
 * four elements.
 */
using UnityEngine;
using UnityEngine.UI;

public class buttons_on_off : MonoBehaviour {

    public GameObject[] buttons;
    public GameObject[] upgrade_buttons;
    public GameObject[] upgrade_price;

	void Start ()
    {
        // Starts with all upgrade buttons and prices hidden.
        for (int i = 1; i < 4; i++)
        {
            upgrade_buttons[i].SetActive(false);
            upgrade_price[i].SetActive(false);
        }
    }

    public void active_on(int num)
    {
        // Points the UI camera at the chosen item before the other entries are hidden.
        GameObject.Find("UI_Camera").GetComponent<moveCamera>().new_target_is(num);

        for (int i = 1; i < 4; i++)
        {
            if (i == num)
            {
                buttons[i].SetActive(true);
                upgrade_price[i].SetActive(true);
            }
            else
            {
                buttons[i].SetActive(false);
                // Unselected entries lose their parent Button, so they stay unclickable until
                // all_active_btns re-enables them.
                buttons[i].GetComponentInParent<Button>().enabled = false;
                upgrade_buttons[i].SetActive(false);
                upgrade_price[i].SetActive(false);
            }
        }

        Camera.main.SendMessage("Click");
    }

    /// <summary>
    /// Restores the list view: all three buttons shown and clickable, upgrade controls hidden.
    /// </summary>
    public void all_active_btns()
    {
        for (int i = 1; i < 4; i++)
        {
            buttons[i].SetActive(true);
            buttons[i].GetComponentInParent<Button>().enabled = true;
            upgrade_buttons[i].SetActive(false);
            upgrade_price[i].SetActive(false);

        }
    }
}
