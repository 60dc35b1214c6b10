using UnityEngine;

public class sky_box_rotation : MonoBehaviour {

    Material skybox;
    public float speed;

	// Use this for initialization
	void Start () {
        skybox = RenderSettings.skybox;

        // A random speed and direction for each scene, from -3.5 to 3.5.
        speed = Random.Range(-3.5f, 3.5f);
	}
	
	// Update is called once per frame
	void Update () {
        // The angle is time * speed and keeps growing, so after 100 s at speed 2 it reads 200.
        skybox.SetFloat("_Rotation", Time.time * speed);
	}
}
