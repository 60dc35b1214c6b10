/*
 * Runs a slow-motion bullet flight from where this object starts to a chosen hit point, then
 * applies the hit and destroys itself. Awake slows time to half speed and hides the zoom panel,
 * and Start takes the flight duration from the length of the camera clip. The caller sets the
 * target point, the hit object and the score, then calls start_moving. Update moves the object
 * along a straight line while easing time down toward 0.1. When the line is finished,
 * manipulate_final_effect adds the score, restores normal time, places a bullet hole and hands the
 * camera back. Static fields carry the golden-bullet flag and the running score to other scripts.
 */
using UnityEngine;

public class golden_effect_controller : MonoBehaviour
{

    /// <summary>
    /// Static and shared by other scripts: true from Awake until the hit is handled.
    /// </summary>
    public static bool is_golden_bullet;
    public GameObject cam_object; //bullet cam object
    public GameObject bullet_hole_obj;
    
    private Vector3 final_target;
    private GameObject final_gb; // final aiming target object
    float speed_of_bullet = 200f; // bullet speed
    bool start_movement; // movement flag
    GameObject zoom_panel;
    int final_score_to_add; // score to add to motherscore
    /// <summary>
    /// Static, so the score builds up over several golden bullets until it is cleared when the
    /// required score is reached.
    /// </summary>
    public static int current_score;

    Animation cam_anim; // bullet cam object animation

    float bullet_damage_value = 10;
    float speed_lerper; // speed for lerp object
    float time_of_lerper = 0.25f;
    Vector3 start_position; // start position for lerp object

    array_start_pos env_meta_script;

    // Use this for initialization
    void Awake()
    {
        Time.timeScale = 0.5f;
          is_golden_bullet = true;

        if (GameObject.FindGameObjectWithTag("zoom_panel") != null)
        {
            zoom_panel = GameObject.FindGameObjectWithTag("zoom_panel");
            zoom_panel.SetActive(false);
        }
    }
    void Start()
    {
        
        speed_of_bullet = 5f;
        if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
        {
            GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_golden_shot");
        }
        cam_anim = cam_object.GetComponent<Animation>();
        // The flight lasts one fifteenth of the camera clip's length, so a 2.9 s clip gives a 0.2
        // s flight.
        time_of_lerper = cam_anim["cam_anim1"].length / 14.5f;
        cam_anim["cam_anim1"].speed = 2f;

        start_position = transform.position;
    }

    void Update()
    {
        // Nothing moves while the game is paused or until start_moving has set the flag.
        if (Time.timeScale <= 0 || start_movement == false)
            return;


        // Time.deltaTime is scaled, so the flight takes longer in real time as timeScale falls.
        speed_lerper += Time.deltaTime / time_of_lerper;
        // Eases time from 0.5 toward 0.1 at 0.5 per scaled second, which makes the slow-down taper
        // off.
        Time.timeScale = Mathf.MoveTowards(Time.timeScale, 0.1f, 0.5f * Time.deltaTime);

        transform.position = Vector3.Lerp(start_position, final_target, speed_lerper);

        // Vector3.Lerp clamps at the target, so with no hit object set the bullet waits there and
        // never finishes.
        if (speed_lerper >= 1 && final_gb != null)
        {
            manipulate_final_effect();
        }
    }
    public void set_final_target(Vector3 target_to_set)
    {
        final_target = target_to_set;
        transform.LookAt(final_target);
    }
    public void set_final_gb(GameObject gb_to_set)
    {
        // A null argument is ignored, so any hit object set earlier is kept.
        if (gb_to_set != null)
            final_gb = gb_to_set;
    }
    public void set_final_score(int score)
    {
        final_score_to_add = score;
    }
    public void manipulate_final_effect()
    {
         // This needs an object tagged "env" that carries array_start_pos; it is read for
         // require_score below.
         env_meta_script = GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>();
        // The score is added for every hit object, but only objects tagged "shooting_target" are
        // told about it.
        current_score += final_score_to_add;

        if (final_gb.tag == "shooting_target")
        {
            bullet_damage_value = bullet_manager.Instance.bullet_damage_capacity;
            final_gb.SendMessage("bullet_hit_score", final_score_to_add);
        }
        // Normal time is restored before this object is destroyed, and the flight is over.
        Time.timeScale = 1f;
        is_golden_bullet = false;
        gameObject.SendMessage("play_hit_sound");
        GameObject bullet_hole = Instantiate(bullet_hole_obj, final_target, Quaternion.identity);
        // Parenting keeps the hole on the target as it moves, and the identity local rotation
        // lines it up with the target.
        bullet_hole.transform.parent = final_gb.transform;
        Quaternion bullet_rot = Quaternion.Euler(new Vector3(0, 0, 0));
        bullet_hole.transform.localRotation = bullet_rot;

        // Detaching the camera first means Destroy below does not take it down with this object.
        stop_cam_nullparent();
        if (zoom_panel != null)
        {
 			// Reaching the required score outside battle mode clears the score and keeps the zoom
 			// view hidden. Otherwise the zoom view returns for the next shot.
 			if (current_score >= env_meta_script.require_score &&  game_data.Instance.get_gameMode () != (int)gameMode.battle ) { 

                current_score = 0;
                zoom_panel.SetActive(false);
            } else { 

                zoom_panel.SetActive(true);
            }
            
        }
        if (GameObject.FindGameObjectWithTag("ingamegui") != null)
        {
            GameObject.FindGameObjectWithTag("ingamegui").SendMessage("check_again_remaining_targets");
        }
        Destroy(gameObject);
    }
    /// <summary>
    /// Update does nothing until this runs, so the target and hit object must be set before it.
    /// </summary>
    public void start_moving()
    {

        start_movement = true;
        gameObject.SendMessage("fade_out");
        Time.timeScale = 0.5f;
        start_cam_animation();
    }
    public void start_cam_animation()
    {
        cam_anim = cam_object.GetComponent<Animation>();
        cam_anim.CrossFade("cam_anim1", 0.01f);
    }
    public void stop_cam_nullparent()
    {
        cam_object.transform.parent = null;
        Animation cam_anim = cam_object.GetComponent<Animation>();
        cam_anim.Stop();
        cam_object.SendMessage("start_backing", gameObject);
    }
}
