/*
 * Aims and fires one automatic shot at the head-tagged object nearest the player's facing
 * direction. play_golden_shot hides objs_to_disable and picks a target with obj_to_shot. It then
 * sets the static is_auto_shot flag and starts a coroutine. The coroutine turns off player look
 * and movement, points the main camera at the target, zooms in if needed and sends shoot_pressed
 * to the player. The flag is cleared 0.2 seconds after the shot. The player is found by tag in
 * Awake, so play_golden_shot relies on Awake having run.
 */
using System.Collections;
using UnityEngine;

public class guided_golden_shot:MonoBehaviour
{
    /// <summary>
    /// Static, so every instance and any other class read and write the same value; it stays true
    /// from the start of the coroutine until 0.2 seconds after the shot.
    /// </summary>
    public static bool is_auto_shot = false;

    public GameObject[] objs_to_disable;

    private GameObject player;

    void Awake()
    {
        this.player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void play_golden_shot()
    {
        this.disable_all();
        GameObject obj_to_shot = this.obj_to_shot();
        if (obj_to_shot == null)
        {
            return;
        }
        is_auto_shot = true;
        base.StartCoroutine(this.play_the_auto_action(obj_to_shot));
    }

    private IEnumerator play_the_auto_action(GameObject target_obj)
    {
        yield return new WaitForSeconds(0.1f);
        MouseLook touch_script = this.player.GetComponent<MouseLook>();
        FPSController fps_controller_script = this.player.GetComponent<FPSController>();
        touch_script.enabled = false;
        fps_controller_script.enabled = false;
        // Waits one frame after the look and movement scripts are switched off, before the camera
        // is turned.
        yield return null;
        // Rotates the main camera itself, not the player object, toward the target's position.
        Camera.main.transform.LookAt(target_obj.transform.position);
        yield return new WaitForSeconds(0.15f);
        if (!Gun.Zooming)
        {
            this.player.gameObject.SendMessage("zoom_pressed");
        }
        yield return new WaitForSeconds(0.15f);
        // Hidden objects come back before the shot only in the single mode.
        if (game_data.Instance.get_gameMode() == (int)gameMode.single)
        {
            this.enable_all();
        }
        // SendMessage calls the handler at once, so the shot is handled while look and movement
        // are still switched off.
        this.player.gameObject.SendMessage("shoot_pressed");
        touch_script.enabled = true;
        fps_controller_script.enabled = true;
        yield return new WaitForSeconds(0.2f);
        is_auto_shot = false;
        yield break;
    }

    public GameObject obj_to_shot()
    {
        GameObject[] heads = GameObject.FindGameObjectsWithTag("head");
        if (heads.Length <= 0)
        {
            return null;
        }
        int counter = 0;
        // 50000 exceeds any Vector3.Angle result (0 to 180 degrees), so the first head always
        // replaces it and the starting index of 1 is never returned.
        float min_angle = 50000f;
        int index = 1;
        foreach (GameObject head in heads)
        {
            // Angle between the player's forward and the direction to the head: a head straight
            // ahead scores 0 and one directly behind scores 180. With strict less-than, the
            // earliest of equal scores wins.
            float angle = Vector3.Angle((head.transform.position - this.player.transform.position), this.player.transform.forward);
            if (angle < min_angle)
            {
                min_angle = angle;
                index = counter;
            }
            counter++;
        }
        return heads[index];
    }

    public void disable_all()
    {
        // A null entry is logged and skipped, so the remaining objects are still hidden.
        foreach (GameObject obj in this.objs_to_disable)
        {
            if (obj != null)
            {
                obj.SetActive(false);
            }
            else
            {
                UnityEngine.Debug.Log("guided_golden_shot Error : Obj not found");
            }
        }
    }

    public void enable_all()
    {
        foreach (GameObject obj in this.objs_to_disable)
        {
            if (obj != null)
            {
                obj.SetActive(true);
            }
            else
            {
                UnityEngine.Debug.Log("guided_golden_shot Error : Obj not found");
            }
        }
    }
}
