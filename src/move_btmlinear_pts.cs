/*
 * Moves this object between the child transforms of pts_container at speed units per second,
 * starting at the nearest one and picking the next on each arrival. GetComponentsInChildren
 * returns the container's own transform first, so stops use index 1 onward. Without should_repeat
 * the route loops; with it the route goes back and forth. Movement pauses while a golden bullet or
 * auto shot is active and while play_anim's clip runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class move_btmlinear_pts : MonoBehaviour {


    public GameObject pts_container;
    private Transform[] moving_pts;

    public float speed = 10.0f;
    public bool can_upward_move;
    private int current_pt;
    private bool is_moving;
    private Transform current_target;
    private Vector3 current_target_pos;

    public bool should_repeat;
    public Animation anim;
    private bool is_reached;

    void Start()
    {
        //assign all the array value to the moving_pts
        //issue is that the start pos is also including in this array
        current_pt = 0;
        moving_pts = pts_container.GetComponentsInChildren<Transform>();

        start_from_nearest();
    }//start

    void Update()
    {
        if (golden_effect_controller.is_golden_bullet == false && guided_golden_shot.is_auto_shot == false )
        {
            if (is_moving)
            {
                transform.position = Vector3.MoveTowards(transform.position, current_target_pos, speed * Time.deltaTime);
                // The equality test holds because MoveTowards returns the target itself once it is
                // within one step.
                if (transform.position == current_target_pos)
                {
                    is_moving = false;
                    next_pt();
                }//final target if
            }//final ismoving if
        }//final golden if 
    }//final Update

    public void next_pt()
    {
        if (should_repeat == false)
        {
            current_pt = current_pt + 1;
            if (current_pt >= moving_pts.Length)
            {
                // Wraps to 1, not 0, so with 4 children the stops run 1, 2, 3, 4, 1.
                current_pt = 1;
            }//final if
        }
        else
        {

            if (is_reached == false)
            {
                current_pt = current_pt + 1;

                if (current_pt >= moving_pts.Length)
                {
                    is_reached = true;
                    // Turning at the end: with 4 children (length 5) the stops run 1, 2, 3, 4, 3,
                    // 2, 1, then 1 again, then 2 onward.
                    current_pt = moving_pts.Length - 2;
                }//final max if
            }
            else
            {
                current_pt = current_pt - 1;
                // On the way back the walk turns at index 1; index 0 is the container itself.
                if (current_pt < 1)
                {
                    is_reached = false;
                    current_pt = 1;
                }
            }//final else

            if (current_pt< 0 || current_pt >= moving_pts.Length) { 
                current_pt = Mathf.Clamp(current_pt, 0, moving_pts.Length);
                Debug.Log("*** problem is with the lesser moving points");
            }

        }//final else repeat 

        current_target = moving_pts[current_pt];
        if (can_upward_move)
        {
            current_target_pos = moving_pts[current_pt].position;
        }
        else
        {
            // Without upward movement the target keeps this object's current height.
            current_target_pos = new Vector3(moving_pts[current_pt].position.x, transform.position.y, moving_pts[current_pt].position.z);
        }
        is_moving = true;


    }//final next_pt

    public void start_from_nearest()
    {

        int local_index = 0;
        float min_distance = 50000f;
        // Index 0 is skipped in the search, and 1 is the fallback if no point is nearer than
        // 50000.
        int nearest_index = 1;

        foreach (Transform var_transform in moving_pts)
        {
            float distance = Vector3.Distance(transform.position, var_transform.position);

            if (distance < min_distance && local_index !=0 )
            {
                min_distance = distance;
                nearest_index = local_index;
            }
            local_index = local_index + 1;

        }//final foreach 

        current_pt = nearest_index;

        current_target = moving_pts[current_pt];
        if (can_upward_move)
        {
            current_target_pos = moving_pts[current_pt].position;
        }
        else
        {
            current_target_pos = new Vector3(moving_pts[current_pt].position.x, transform.position.y, moving_pts[current_pt].position.z);
        }
        is_moving = true;



    }//final start

    public void play_anim() {

        // Does nothing while paused; otherwise speed rises by 3 for good on each call, e.g. 10 to
        // 13 to 16, and motion stops for the length of the up_anim clip.
        if (!is_moving)
        {
            return;
        }

        //add some speed - 
        speed = speed + 3f;

        is_moving = false;
        anim.CrossFade("up_anim", 0.01f);
        StartCoroutine(wait_for_anim(anim["up_anim"].length));

    }//final 

    IEnumerator wait_for_anim( float seconds ) {

        yield return new WaitForSeconds(seconds);
        is_moving = true;

    }//final 

}//final class 
