using UnityEngine;
using VoxelBusters.NativePlugins;

/// <summary>
/// Scores a hit by its distance from the center. The rings in distance_trans must be ordered from
/// the inner ring at index 0 to the outer ring.
/// </summary>
public class cal_board_score : MonoBehaviour {

    public Transform[] distance_trans;
    public Transform center_trans;

    public float[] distances;

    void Start() {
        center_trans.gameObject.tag = "head";
        cal_distances();
    }

    void Update() { 
        //do nothing 
    }

    public void cal_distances() {
        distances = new float[distance_trans.Length];
        int temp_count = 0;

        foreach(Transform var_trans in distance_trans) { 
            distances[temp_count] = Vector3.Distance(center_trans.position, var_trans.position);
            temp_count = temp_count + 1;
        }
    }//cal_distances

    public int get_scores(Vector3 hit_position) {
        int score = 0;
        int ring = distance_trans.Length;
        ring = ring - 1;
        float distance_to_center = Vector3.Distance(hit_position, center_trans.position);


        // The loop walks from the outermost ring inward. The score 11 - index is overwritten by
        // each smaller ring that still contains the hit, and the loop stops at the first ring that
        // does not. For example, with 10 rings, a hit inside ring 3 but not ring 2 scores 8. A
        // miss scores 0.
        for (; ring >= 0; ring--) {
            if (distance_to_center <= distances[ring]) {
                score = 11 - ring;
            }
            else {
                ring = 0;
            }
        }//final for

        return score;
    }//final get_scores


}//final class
