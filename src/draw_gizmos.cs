/*
 * Draws a sphere of radius 0.4 in the chosen color at the object's position in the Scene view.
 */
using UnityEngine;

public class draw_gizmos : MonoBehaviour
{
 
    public Color color = Color.white;

    void OnDrawGizmos()
    {
        Gizmos.color = color;
        Gizmos.DrawSphere(transform.position, 0.4f);
    }
}
