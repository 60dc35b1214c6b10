/*
 * Plays a random clip from Sounds on each collision and spawns ParticleHit at the object's
 * position, destroying that copy after 3 seconds.
 */
using UnityEngine;

// Sounds
[RequireComponent(typeof(AudioSource))]
public class ShellDrop : MonoBehaviour
{
	private AudioSource audiosource;
	public GameObject ParticleHit;
	public AudioClip[] Sounds;

	void Start(){
		if(this.GetComponent<AudioSource>() != null && Sounds != null && Sounds.Length>0){
			audiosource = GetComponent<AudioSource>();


		}
	}
	void Update(){
		if(audiosource != null && Sounds != null && Sounds.Length>0){
			// Pitch follows the time scale, so slow motion lowers it, but it never drops below
			// 0.5.
			audiosource.pitch = Time .timeScale;//0.5 - 1
			if(audiosource.pitch < 0.5f){

				audiosource.pitch = 0.5f;
			}
		}
	}
	void OnCollisionEnter(Collision collision)
	{
		if (audiosource != null && Sounds != null && Sounds.Length>0){
			// Random.Range with integers excludes the upper bound, so every index is valid.
			audiosource.PlayOneShot(Sounds[UnityEngine.Random.Range(0, Sounds.Length)]);
		}
		//Particle Instantiation
		if(ParticleHit) {

			GameObject particleSystem = Instantiate(ParticleHit, transform.position, transform.rotation);
			Destroy(particleSystem, 3.0f);
		}

	}
}
