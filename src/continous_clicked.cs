/*
 * Makes a UI Button fire continuously while it is held. For every frame that IsPressed is true,
 * on_press calls shoot_pressed on the FPSInputController of the object tagged "Player", which
 * Start looks up once.
 */
using UnityEngine;

public class continous_clicked : UnityEngine.UI.Button
{
    public FPSInputController input_controller_script;

    // Use this for initialization
    void Start()
    {

        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            input_controller_script = GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputController>();
        }
        else
        {
            Debug.Log("Player object is not found");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // This runs once per rendered frame while the button is held.
        if (base.IsPressed())
        {
            on_press();
        }
    }

    public void on_press()
    {
        if (input_controller_script != null)
        {
            input_controller_script.shoot_pressed();
        }
        else
        {
            Debug.Log("FPSInputController.cs is not found on player");
        }
    }
}
