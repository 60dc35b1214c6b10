/*
 * Tracks the player's accumulated damage, with a short invulnerable window after each hit and a
 * tinted overlay. Start turns a selected armour into negative starting damage, spends one shield
 * of that type and reports health. make_damage adds a hit only while can_damage is true. It shows
 * the overlay, reports the total to the ingamegui-tagged object and starts healed, which reopens
 * damage after healed_time. Reaching 100 marks the player dead and sends player_dead. Update fades
 * the overlay while damage is closed and hides it while time is nearly paused.
 */
using UnityEngine;
using System.Collections;

public class player_damage_controller : MonoBehaviour {

	float overall_damage;
	bool can_damage;
	bool is_player_dead;
	float r,g,b;
	public GUITexture damage_shower_texture;
	GameObject gui_obj;
	int level_no;
	float healed_time;
	Coroutine healing_routine;
	// Use this for initialization
	void Start () {
		int armour = PlayerPrefs.GetInt ("armour_selected");
		if (armour!=-1) {
			// Armour 2 gives -(100 + 40) = -140, so 240 points of damage are needed to reach the
			// death threshold of 100.
			overall_damage = 0f-(100+(armour*20));
			int shields = PlayerPrefs.GetInt("shield_"+armour.ToString());
			// One shield of the chosen armour is spent; the stored count is floored at 0.
			shields--;
			if(shields>=0){
				PlayerPrefs.SetInt("shield_"+armour.ToString(),shields);
			}else{
				PlayerPrefs.SetInt("shield_"+armour.ToString(),0);
			}
			// Clearing the selection means the next Start gets no armour unless one is selected
			// again.
			PlayerPrefs.SetInt("armour_selected",-1);
		} else {
			overall_damage = 0.0f;
		}

		can_damage = true;
		if (damage_shower_texture != null) {
			damage_shower_texture.enabled = false;
			r = damage_shower_texture.color.r;
			g = damage_shower_texture.color.g;
			b = damage_shower_texture.color.b;
		}
		if (GameObject.FindGameObjectWithTag ("ingamegui") != null) {
			gui_obj = GameObject.FindGameObjectWithTag("ingamegui");
		}
		level_no = GameManager.level_no;
		// Level 0 gives 1.2 s and level 10 gives 0.7 s; from level 18 the clamp holds it at 0.3 s.
		healed_time = 1.2f-(level_no*0.05f);
		healed_time = Mathf.Clamp(healed_time,0.3f,1.2f);
		show_damage ();
	}
	
	// Update is called once per frame
	void Update () {
		// Hides the overlay while the game is paused or slowed below 0.1.
		if (Time.timeScale < 0.1f) {
			if(damage_shower_texture != null && damage_shower_texture.color.a > 0.0f) {
				damage_shower_texture.color = new Vector4(r,g,b,0.0f);

			}

		}

		if (can_damage == false) {
			if(damage_shower_texture != null){
				if(!is_player_dead){
					// Moves alpha 5% toward zero each frame, for example 1 → 0.95 → 0.9025, so the
					// fade speed depends on frame rate.
					damage_shower_texture.color = new Vector4(r,g,b,Mathf.Lerp (damage_shower_texture.color.a,0.0f,0.05f));
				}
			}
		}
	}

	public void make_damage(float current_damage)
	{
		// A hit of 12 or more cancels the invulnerable window, so heavy hits land even right after
		// another hit.
		if(current_damage>=12.0f){
			if(healing_routine!=null){
				StopCoroutine(healing_routine);
				healing_routine = null;
			}
			can_damage = true;
			if(damage_shower_texture!=null){
				damage_shower_texture.enabled = false;
				damage_shower_texture.color = new Vector4(r,g,b,1f);
			}
		}
		if (can_damage && !is_player_dead) {
			can_damage = false;
			overall_damage += current_damage;
			if (overall_damage >= 100) {
				is_player_dead = true;
				if (damage_shower_texture != null) {
					damage_shower_texture.enabled = false;
				}
				if (GameObject.FindGameObjectWithTag("ingamegui") != null) {
					GameObject.FindGameObjectWithTag("ingamegui").SendMessage("player_dead");
				}
				Camera.main.SendMessage("play_player_killed_sound",SendMessageOptions.DontRequireReceiver);
			}
			if (damage_shower_texture != null) {
				damage_shower_texture.enabled = true;
			}
			show_damage();

			// Stored so a heavy hit can stop it before it reopens damage.
			healing_routine = StartCoroutine(healed());
		}
	}
	public IEnumerator healed()
	{
		yield return new WaitForSeconds(healed_time);
		can_damage = true;
		if(damage_shower_texture!=null){
			damage_shower_texture.enabled = false;
			damage_shower_texture.color = new Vector4(r,g,b,1);
		}
	}
	public void show_damage()
	{
		if (gui_obj != null) {
			gui_obj.SendMessage("health_changes",(int)overall_damage);
		}
	}
	public void use_medic_kit()
	{
		MouseLook mouse_script = GetComponent<MouseLook>();
		// Only clears the look noise; overall_damage is left unchanged.
		mouse_script.noiseX = 0f;
		mouse_script.noiseY = 0f;
	}

}
