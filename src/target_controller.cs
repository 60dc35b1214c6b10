/*
 * Links bullet hits to scoring: bullet_hit_at returns the ring score from the attached
 * cal_board_score, and bullet_hit_score adds a score to the in-game GUI and plays a hit sound if
 * an interactive_sound object exists.
 */
using UnityEngine;

public class target_controller : MonoBehaviour {

    public Transform center_transform;

    // Use this for initialization
    void Start () {
        center_transform = gameObject.GetComponent<cal_board_score>().center_trans;
}
	
	// Update is called once per frame
	void Update () {
	
	}//update 

    public int bullet_hit_at( Vector3 hit_point ) {
        return gameObject.GetComponent<cal_board_score>().get_scores(hit_point);
    }//bullet_hit_score

    public void bullet_hit_score( int score ) {
        InGameGUI var_gui = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
        var_gui.add_score(score);

        if (GameObject.FindGameObjectWithTag("interactive_sound") != null) {
            GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_hit_sound");
        }
        
    }//final

}//final class
