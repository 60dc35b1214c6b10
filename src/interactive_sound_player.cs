/*
 * Plays the game's voice lines and effect sounds through one AudioSource, and other scripts reach
 * it by tag using SendMessage. Almost every method returns early while GameManager1.isSoundMute is
 * set. Most sounds use PlayOneShot, so they can overlap one another. generic_player adds a
 * one-slot queue, so a voice line asked for during playback waits until the current one ends.
 * play_dont_waste_bullet and play_golden_shot are dropped if anything is already playing.
 */
using UnityEngine;
using System.Collections;

public class interactive_sound_player : MonoBehaviour {

	public AudioSource audio_player;
	public AudioClip[] mans_left;
	public AudioClip dont_waste_bullet;
	public AudioClip golden_bullet;
	public AudioClip head_shot;
	public AudioClip[] kill_them_all;
	public AudioClip looser;
	public AudioClip[] mission_accom;
	public AudioClip open_fire;
	public AudioClip random_military_sound;
	public AudioClip request_air_support;
	public AudioClip shoot_for_head;
	public AudioClip try_again;
	public AudioClip try_some_time;
	public AudioClip under_heavy_fire;
	public AudioClip you_are_notgood;
	public AudioClip you_not_forjob;
	public AudioClip you_are_spotted;
	public AudioClip[] generic_mission_fail;
	public AudioClip tick_final_click;
	public AudioClip click;
	public AudioClip click2;
	public AudioClip coin_sound;
	public AudioClip[] hit_point;
	public AudioClip bullet_hit_sound;
	public AudioClip fade_sound;
	public AudioClip complete_sound;
	public AudioClip fail_sound;
	bool is_queued;
	AudioClip queued_clip ;
	AudioClip current_clip;
	float generic_vol = 0.3f;
	void Awake(){
		// The tag is set in Awake so that lookups by "interactive_sound" in other scripts' Start
		// methods can find this object.
		gameObject.tag="interactive_sound";
	}
	void Start () {
		audio_player = GetComponent<AudioSource>();
	}
	public void play_hit_sound()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		audio_player.PlayOneShot(bullet_hit_sound , 1);
	}
	public void play_hit_point(int no)
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		// Maps numbers 5 to 11 onto hit_point[0] to hit_point[6], each with its own volume, so the
		// array needs seven clips. For example, 8 plays hit_point[3] at 0.7. Any other number
		// plays nothing.
		if(no==5)
		{
			audio_player.PlayOneShot(hit_point[0] , 0.6f);
		}
		else if(no == 6)
		{
			audio_player.PlayOneShot(hit_point[1] , 0.8f);
		}
		else if(no == 7)
		{
			audio_player.PlayOneShot(hit_point[2] , 0.6f);
		}
		else if(no == 8)
		{
			audio_player.PlayOneShot(hit_point[3] , 0.7f);
		}
		else if(no == 9)
		{
			audio_player.PlayOneShot(hit_point[4] , 0.6f);
		}
		else if(no == 10)
		{
			audio_player.PlayOneShot(hit_point[5] , 0.8f);
		}
		else if(no == 11)
		{
			audio_player.PlayOneShot(hit_point[6] , 0.8f);
		}
	}
	public void play_mans_left(int no)
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		// A number at or past the array length, or an empty slot, is skipped without a sound.
		if(no< mans_left.Length && mans_left[no]!=null)
		{
			audio_player.PlayOneShot(mans_left[no] , generic_vol);
		}
	}
	public void click_sound()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		audio_player.PlayOneShot(click , 1);
	}
	public void click_sound2()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		audio_player.PlayOneShot (click2 , 1);
	}
	public void Coin()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		audio_player.PlayOneShot (coin_sound , 1);
	}
	public void play_tick_at_final()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		// A volume scale above 1 makes this clip louder than the others.
		audio_player.PlayOneShot (tick_final_click , 3f);
	}
	public void fade_In_sound()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		audio_player.PlayOneShot (fade_sound , 8);
	}
	public void play_looser()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		audio_player.PlayOneShot (looser , 1);
	}
	public void play_mission_accomplished()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		// The int Random.Range excludes its upper bound, so the index stays in range as long as
		// the array holds at least one clip.
		int rand = Random.Range (0, mission_accom.Length);
		audio_player.PlayOneShot (mission_accom [rand] , generic_vol);
	}
	public void mission_complete()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		audio_player.PlayOneShot (complete_sound , 1);
	}
	public void mission_fail()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		audio_player.PlayOneShot (fail_sound , 1);
	}
	public void play_open_fire()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		generic_player (open_fire);
	}
	public void play_random_military_sound()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		audio_player.PlayOneShot (random_military_sound , 1);
	}
	public void play_request_air_support()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		audio_player.PlayOneShot (request_air_support , 1) ;
	}
	public void play_under_heavyfire()
	{
		// generic_player does its own mute check, so when sound is muted neither clip plays.
		// Otherwise you_not_forjob is queued or played and under_heavy_fire plays on top of it.
		generic_player(you_not_forjob);
		if (GameManager1.isSoundMute == true) {
			return;
		}
		audio_player.PlayOneShot (under_heavy_fire , 1);
	}
	public void play_generic_mission_fail()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		int rand = Random.Range (0 , generic_mission_fail.Length);
		audio_player.PlayOneShot (generic_mission_fail[rand] , generic_vol);
	}
	public void generic_player(AudioClip sound_name)
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		// Only one clip can wait at a time. If a 2 s current_clip is playing, the next call waits
		// the full 2 s from now, whatever part of the clip has already played. A second call while
		// one is waiting falls through and plays at once, overlapping. If the sound playing did
		// not come through here, current_clip may be null and the wait is 0.
		if ((audio_player.isPlaying == true)&&(is_queued==false))
		{
			is_queued = true;
			queued_clip = sound_name;
			StartCoroutine(play_queued(current_clip != null ? current_clip.length : 0f));
		}
		else 
		{
			current_clip = sound_name;
			audio_player.PlayOneShot(sound_name , generic_vol);
		}
	}
	private IEnumerator play_queued(float time_to_wait)
	{
		// WaitForSeconds uses scaled time, so at timeScale 0.5 the queued clip starts twice as
		// late in real time.
		yield return new WaitForSeconds(time_to_wait);
		is_queued = false;
		current_clip = queued_clip;
		audio_player.PlayOneShot(queued_clip , generic_vol);
	}
	public void play_youare_notforjob()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		generic_player (you_not_forjob);
	}
	public void play_you_spotted()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		generic_player (you_are_spotted);
	}
	public void play_youare_notgood()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		generic_player(you_are_notgood);
	}
	public void play_dont_waste_bullet()
	{
		// This line is dropped rather than queued when anything is already playing.
		if ((GameManager1.isSoundMute == true) || (audio_player.isPlaying == true) ) {
			return;
		}
		audio_player.PlayOneShot (dont_waste_bullet , generic_vol);
	}
	public void play_golden_shot()
	{
		if ((GameManager1.isSoundMute == true) || (audio_player.isPlaying == true)) {
			return;
		}
		audio_player.PlayOneShot (golden_bullet , generic_vol);
	}
	public void play_head_shot()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		generic_player (head_shot);
	}
	public void play_kill_them_all()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		int rand = Random.Range (0 , kill_them_all.Length);
		audio_player.PlayOneShot (kill_them_all [rand] , generic_vol);
	}
	public void play_shoot_for_head()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		generic_player(shoot_for_head);
	}
	public void play_try_again()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		generic_player(try_again);
	}
	public void try_some_othertime()
	{
		if (GameManager1.isSoundMute == true) {
			return;
		}
		generic_player(try_some_time);
	}
}
