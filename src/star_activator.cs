/*
 * Shows the first max_stars entries of stars and hides the rest. For example, with max_stars 2 and
 * three stars, only the third is hidden.
 */
using UnityEngine;

public class star_activator : MonoBehaviour {

    public GameObject[] stars;

    public void activate_stars(int max_stars)
    {
        int star_no = 1;

        foreach ( GameObject s in stars )
        {
            if ( star_no <= max_stars )
            {
                s.SetActive(true);
            }
            else
            {
                s.SetActive(false);
            }

            star_no++;
        }  
    }
}
