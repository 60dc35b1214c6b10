/*
 * Drives a camera's yaw and pitch from touch drags on Android and iOS, adding a slowly drifting
 * random sway that shrinks as game_data.Instance.ist_damage grows. Start stores the real limits
 * and then widens the working limits, so FixedUpdate can first turn the camera to a start yaw;
 * once that yaw is reached the real limits come back and the opening block is skipped from then
 * on. After that, touch input or do_noise moves the targets rotationXtemp and rotationYtemp, the
 * applied angles chase them, and the targets are clamped to the stored limits. Nothing moves
 * unless the in-game GUI is in Play mode.
 */
using System;
using UnityEngine;
// Mouse look script
// Mouse look script
[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
	public time_controller time_controller_script;

	public float sensitivityX = 15f;
	public float sensitivityY = 15f;

	public static float sensitivity = 1.0f;


	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;


	public float minimumX = -360f;
	public float maximumX = 360f;

	public float minimumY = -60f;
	public float maximumY = 60f;
	private float rotationY = 0f;
	private float rotationX = 0f;
	public float rotationXtemp;
	public float rotationYtemp;
	private float noisedeltaX;
	private float noisedeltaY;
	public float noiseX=0.1f;
	public float noiseY=0.1f;

	/// <summary>
	/// False during the opening turn toward start_x_rot_value; set true once that yaw is reached,
	/// after which FixedUpdate skips the opening block.
	/// </summary>
	bool is_flag_ignore_limit;
	float start_x_rot_value;
	/// <summary>
	/// Real limits are kept here because Start overwrites minimumX/maximumX and minimumY/maximumY
	/// with wide values for the opening turn; they are copied back when it ends and bound the
	/// targets every step.
	/// </summary>
	float x_max_limit;
	float x_min_limit;
	float y_min_limit;
	float y_max_limit;

	private int slider_finger_id = -1;
	private InGameGUI gui_script;
	public GameObject slider_obj;
	public GUITexture slider_tex;

	// Use this for initialization
	void Awake(){

		is_flag_ignore_limit=false;
		start_x_rot_value=35;
	}

	void Start ()
	{
		if(GameObject.FindGameObjectWithTag("env")!=null){
			array_start_pos array_start_pos_script=GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>();
			// The env object's rot_x_limits holds the minimum yaw in y, the maximum in x and the
			// start yaw in z; without that object the Inspector values and 35 stay.
			minimumX=array_start_pos_script.rot_x_limits.y;
			maximumX=array_start_pos_script.rot_x_limits.x;
			start_x_rot_value=array_start_pos_script.rot_x_limits.z;

		}
		x_min_limit=minimumX;
		x_max_limit=maximumX;

		y_min_limit=minimumY;
		y_max_limit=maximumY;

		minimumX=-360;
		maximumX=360;

		minimumY=0;
		maximumY=40;

		gui_script=GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI>();

		int ist_damage_temp=game_data.Instance.ist_damage;
		// Noise falls linearly with ist_damage: 1 gives 0.35 and 0.20, 3 gives 0.175 and 0.10, and
		// 5 reaches zero.
		noiseX = 0.35f - ((ist_damage_temp)-1)*0.0875f;
		noiseY = 0.20f - ((ist_damage_temp)-1)*0.05f;

	}
	void OnEnable(){


		// Clears any held shot whenever the component is enabled, through the time controller and
		// the static InGameGUI flag.
		time_controller_script.shoot_pressed (false);
		InGameGUI.is_player_shoot = false;
	}

	void FixedUpdate ()
	{


		if (gui_script.Mode != GameMode.Play)
			return;

		if(!is_flag_ignore_limit){



			if(game_data.Instance.get_gameMode()==(int)gameMode.battle){
				// MoveTowards lands exactly on start_x_rot_value, so the equality test below
				// becomes true; at 300 degrees per second a 150 degree turn takes about half a
				// second.
				rotationXtemp=Mathf.MoveTowards (rotationXtemp, start_x_rot_value, 300*Time.deltaTime);
				// The applied angle closes a third of the gap to its target each step, scaled by
				// timeScale: target 30 from 0 gives 10, then 16.7.
				rotationX=rotationX+(rotationXtemp-rotationX)/3*Time .timeScale;
				rotationY=rotationY+(rotationYtemp-rotationY)/3*Time .timeScale;
				rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
				rotationX = Mathf.Clamp (rotationX, minimumX, maximumX);
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(rotationY, rotationX, 0)), 20*Time.deltaTime);
				if(rotationXtemp==start_x_rot_value){
					is_flag_ignore_limit=true;

					minimumX=x_min_limit;
					maximumX=x_max_limit;

					minimumY=y_min_limit;
					maximumY=y_max_limit;
				}
			}else{

				// Outside battle mode the camera snaps straight to the start yaw, so the real
				// limits return on the first Play step.
				rotationXtemp= start_x_rot_value;
				rotationX=rotationXtemp;
				transform.rotation = Quaternion.Euler(new Vector3(rotationY, rotationX, 0));
				if(rotationXtemp==start_x_rot_value){
					is_flag_ignore_limit=true;
					minimumX=x_min_limit;
					maximumX=x_max_limit;

					minimumY=y_min_limit;
					maximumY=y_max_limit;
				}

			}


			return;

		}



		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			if(Input.touchCount>0) {
				if(Input.GetTouch(0).phase == TouchPhase.Moved){

					if(slider_obj.activeInHierarchy){
						// A drag over a visible slider is left to the slider; this return also
						// skips the target clamp at the end of the step.
						if(slider_tex.HitTest(Input.GetTouch(0).position)){
							return;
						}
					}


					if (axes == RotationAxes.MouseXAndY)
					{
						// Turn rate follows zoom: a field of view of 60 gives 0.1 degrees per
						// pixel, times the shared sensitivity, so a narrower view turns slower.
						float temp_value=Camera.main.fieldOfView;
						temp_value/=600;
						sensitivityX=temp_value;
						sensitivityY=temp_value;
						// Each noise delta eases a hundredth of the way toward a random target of
						// up to twice the noise size, shaped by the cosine or sine of time.
						noisedeltaX=noisedeltaX+((Mathf.Cos(Time.time)*UnityEngine.Random.Range(-10,10)/5*noiseX)-noisedeltaX)/100*Time .timeScale;
						noisedeltaY=noisedeltaY+((Mathf.Sin(Time.time)*UnityEngine.Random.Range(-10,10)/5*noiseY)-noisedeltaY)/100*Time .timeScale;
						rotationXtemp = rotationXtemp + (Input.GetTouch(0).deltaPosition.x*sensitivityX*sensitivity)+noisedeltaX;
						rotationYtemp = rotationYtemp + (Input.GetTouch(0).deltaPosition.y*sensitivityY*sensitivity)+noisedeltaY;


						rotationX=rotationX+(rotationXtemp-rotationX)/3*Time .timeScale;
						rotationY=rotationY+(rotationYtemp-rotationY)/3*Time .timeScale;
						rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
						rotationX = Mathf.Clamp (rotationX, minimumX, maximumX);
						transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(-rotationY, rotationX, 0)), 9*Time.deltaTime);
					}
				}else{
					do_noise();
				}
			}else{
				do_noise();
			}

		}

		// Runs on every platform once the opening turn is done, so the targets cannot wind up
		// beyond the real limits while the applied angles are clamped.
		if (rotationXtemp < x_min_limit) {
			rotationXtemp = x_min_limit;
		} else if (rotationXtemp > x_max_limit) {
			rotationXtemp = x_max_limit;
		}

		if (rotationYtemp > y_max_limit) {
			rotationYtemp = y_max_limit;
		} else if (rotationYtemp < y_min_limit) {
			rotationYtemp = y_min_limit;
		}

	}
	/// <summary>
	/// Sway used when no drag is moving: the noise alone shifts the targets, and the applied angles
	/// follow with the same smoothing and clamping as a drag.
	/// </summary>
	public void do_noise(){

		noisedeltaX=noisedeltaX+((Mathf.Cos(Time.time)*UnityEngine.Random.Range(-10,10)/5*noiseX)-noisedeltaX)/100*Time.timeScale;
		noisedeltaY=noisedeltaY+((Mathf.Sin(Time.time)*UnityEngine.Random.Range(-10,10)/5*noiseY)-noisedeltaY)/100*Time.timeScale;
		rotationXtemp +=noisedeltaX;
		rotationYtemp +=noisedeltaY;
		rotationX=rotationX+(rotationXtemp-rotationX)/3*Time .timeScale;
		rotationY=rotationY+(rotationYtemp-rotationY)/3*Time .timeScale;
		rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
		rotationX = Mathf.Clamp (rotationX, minimumX, maximumX);
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(-rotationY, rotationX, 0)), 9*Time.deltaTime);

	}



}
