using UnityEngine;

public class rotate_gun : MonoBehaviour {

    public float rotate_speed = 1;
    public bool is_rotate;
    private Quaternion target_rotation = Quaternion.identity;

    private Transform gun_transform;

    void Start()
    {
        is_rotate = true;
       target_rotation = Quaternion.Euler(0, 0, 0);
    }
	void Update ()
    {
        if ((Input.touchCount > 0) && (is_rotate))
        {
            // The angle is the touch delta times rotate_speed in degrees per pixel, converted to
            // radians. The two-argument RotateAround takes radians.
            float angleX = Input.GetTouch(0).deltaPosition.x * rotate_speed * Mathf.Deg2Rad;
            float angleY = Input.GetTouch(0).deltaPosition.y * rotate_speed * Mathf.Deg2Rad;
            transform.RotateAround(Vector3.up, -angleX);
            transform.RotateAround(Vector3.right, angleY);

        }
        // While rotation is off, the gun eases back to identity at 150 degrees per second.
        if (!is_rotate)
        {
            transform.rotation = Quaternion.RotateTowards(transform.rotation, target_rotation, 150 * Time.deltaTime);
        }
    }
}
