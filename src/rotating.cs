/*
 * Turns the object with one-finger touch drags while isrotating is set, which Start does.
 * Otherwise it eases the object back to the identity rotation at 100 degrees per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class rotating : MonoBehaviour
{
	
    // variables
    public bool isrotating = false;
    private Transform gunTransform = null;

    private float rotSpeed = 0.1f;

    private Quaternion _targetRotation = Quaternion.identity;

    public Text showPos;

    void Start()
    {
        isrotating = true;
        _targetRotation = Quaternion.Euler(0, 0, 0);
        
    }


    void Update()
    {
        if (Input.touchCount > 0 && isrotating)
        {   
            // A 50 pixel drag times 0.1 gives 5 degrees, which is converted to radians (about
            // 0.087) for RotateAround.
            float RotateY = Input.GetTouch(0).deltaPosition.x * rotSpeed * Mathf.Deg2Rad;
            float RotateX = Input.GetTouch(0).deltaPosition.y * rotSpeed * Mathf.Deg2Rad;

            transform.RotateAround(Vector3.up, -RotateY);
           transform.RotateAround(Vector3.right, RotateX);
        }
        else if (!isrotating)
        {
            transform.rotation = Quaternion.RotateTowards(transform.rotation, _targetRotation, 100 * Time.deltaTime);
        }

    }

}
