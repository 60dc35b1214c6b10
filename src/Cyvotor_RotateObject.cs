using UnityEngine;

/// <summary>
/// Spin object
/// </summary>
public class Cyvotor_RotateObject : MonoBehaviour {

	public Vector3 rotateSpeed;//Rotation speed
	public Space space = Space.Self;
	
	void Start () {
	
	}
	
	/// <summary>
	/// rotateSpeed is in degrees per second on each axis, scaled by frame time.
	/// </summary>
	void Update () {
		transform.Rotate(rotateSpeed * Time.deltaTime, space);
	}
}
