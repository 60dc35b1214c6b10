/*
 * Drives one enemy soldier. Start finds the player, main camera, destination list and GUI; walking
 * soldiers then path with a NavMeshAgent to a destination point, while paratroopers drop from 50
 * units above their placed spot to a landing point. Update runs only in Play mode while alive,
 * checks progress every 5th frame and switches to shooting, after which each replay of the
 * shooting clip spawns one enemy bullet. Hits arrive through OnTriggerEnter and the damage,
 * damage_is, explode and die_with_air_strike messages; each lowers health_value, updates the
 * health display and, at zero or below, plays a death clip and calls died_actions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class enemy_controller : MonoBehaviour {

    private GameObject player;
    private Vector3 player_pos;
    public Transform cam_transform;
    private dest_positions dest_script;
    /// <summary>
    /// Starts at 100. A bullet without a Damage component takes 50, explode 100, damage 200 and an
    /// air strike 1000, so each of the last three kills a soldier at full health.
    /// </summary>
    private int health_value = 100;
    private NavMeshAgent agent;
    /// <summary>
    /// While true the soldier is still heading to its goal; once false, Update only faces the
    /// player and keeps the current clip looping.
    /// </summary>
    private bool is_running;
    public string[] animations;
    public Animation anim;
    private string current_animation;
    private bool is_dead;

    public GameObject bullet_prefab;
    public Transform bullet_fire_pos;
    public GameObject blood_prefab;
    public Transform blood_ins_pos;

    [HideInInspector]
    public int my_pos_id = -1;

    public GameObject air_strike_explosion;
    public GameObject arrow_ptr;
    public GameObject health_dis_contrl;

    private Vector3 target_point;
    private int counter;
    private Rigidbody gameobject_rigid;
    /// <summary>
    /// Set only by died_actions. The damage methods do nothing once it is set, and OnTriggerEnter
    /// skips its death steps, so the death sequence runs once.
    /// </summary>
    private bool is_soldier_dead;
    private int bullet_count;
    private InGameGUI gui_script;

    [Header("For Paratrooper Only")]
    [Header("*************")]
    public bool is_paratrooper;
    public GameObject parachute_obj;



    /// <summary>
    /// Awake runs before Start, so the landing point is taken 0.3 below the placed height before
    /// the body is lifted 50 units; Update then lowers it back down.
    /// </summary>
    void Awake() {
        //we need to check if it is a paratrooper

        if (is_paratrooper) { 
        
           //target point is 0.3 below the spawn height
           target_point = new Vector3( transform.position.x , transform.position.y - 0.3f  , transform.position.z) ;
           //change the position 
           transform.position = new Vector3( transform.position.x , transform.position.y + 50 , transform.position.z);
        }
    }

    void Start()
    {

        player = GameObject.FindGameObjectWithTag("Player");
        player_pos = player.transform.position;
        cam_transform = Camera.main.transform;
        dest_script = GameObject.FindGameObjectWithTag("dest_pos").GetComponent<dest_positions>();
        // An unset id of -1 gets a random destination; int Random.Range excludes its upper bound,
        // so 4 destinations give an index from 0 to 3.
        if (my_pos_id == -1 || my_pos_id > dest_script.dest_pos.Length){
            my_pos_id = Random.Range(0, dest_script.dest_pos.Length);
        }
        is_running = true;

        // Paratroopers keep the landing point set in Awake. Other soldiers do not use
        // target_point; they walk to their destination and shoot from there.
        agent = GetComponent<NavMeshAgent>();
        if (!is_paratrooper) {
            target_point = Vector3.zero;
            agent.SetDestination(dest_script.dest_pos[my_pos_id].position);
        }

        // Update re-crossfades current_animation whenever it stops, so clip 7 repeats until
        // shooting swaps in clip 5.
        anim.CrossFade(animations[7], 0.01f);
        current_animation = animations[7];

        gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();

        if (GameManager.level_no <= 9) { 
            //display the arrow pointers 
            if (arrow_ptr != null) { 
                //enable the arrow pointers 
                arrow_ptr.SetActive(true);
            }
        }
        


        transform.rotation = Quaternion.Euler(0, Random.Range( 0, 360 ), 0);
        gameobject_rigid = GetComponent<Rigidbody>();


    }

    // Update is called once per frame
    void Update()
    {

        if (is_dead || gui_script.Mode != GameMode.Play ) {

            if (is_paratrooper) {
                if (is_dead) {
                    if (parachute_obj != null && parachute_obj.activeSelf) { 
                        //disable the parachute 
                        if (parachute_obj != null) { 
                            parachute_obj.SetActive(false);
                        }
                    }

                    // Turns physics on once so a paratrooper killed in the air falls; the
                    // useGravity check keeps this from repeating each frame.
                    if (!gameobject_rigid.useGravity) { 
                        //manually set the rigidbody of the gameobject 
                        gameobject_rigid.isKinematic = false;
                        gameobject_rigid.useGravity = true;
                    }
                }
            }//final if 

            return; //finish all the tasks 
        }//final if 

        if (is_running) {
            //check weather the counter is >= 5 then do some task 
            counter = counter + 1;
            // Movement and arrival checks run on every 5th frame only. A paratrooper moves 45 *
            // deltaTime per step, so at 60 fps it covers 0.75 units 12 times a second, about 9
            // units per second.
            if (counter >= 5) {
                counter = 0; //reset the counter
                if (is_paratrooper) {
                    //move towards the target_point 
                    transform.position = Vector3.MoveTowards(transform.position, target_point, 45f * Time.deltaTime);
                    float distanceTo = Vector3.Distance(target_point, transform.position);
                    transform.LookAt(player_pos);

                    // For the 0.5 s the coroutine waits, is_running stays true, so later checks
                    // may start it again; each run sets the same two fields.
                    if (distanceTo <= 0.2f) {
                        ///////switch to shooting mode..
                        //start shooting  after 0.5f sec
                        StartCoroutine("start_shooting_paraTrooper");
                        //disable the parachute 
                        if (parachute_obj != null) { 
                            parachute_obj.SetActive(false);
                        }
                    }
                }
                else if (agent.remainingDistance <= agent.stoppingDistance) {
                    start_shooting();
                }
            }//final counter if 


        }
        else { 
            transform.LookAt(player_pos);
        }
   

        // Each time the shooting clip ends and restarts, one bullet is fired, so the clip length
        // sets the fire rate; no bullets are fired while a golden bullet is active.
        if (anim.IsPlaying(current_animation) == false)
        {
            anim.CrossFade(current_animation, 0.01f);
            if (current_animation == animations[5] && golden_effect_controller.is_golden_bullet !=true)
            {
                var var_bullet = Instantiate(bullet_prefab, bullet_fire_pos.position, Quaternion.identity);
                enemy_bullet_mover var_mover_bullet = var_bullet.GetComponent<enemy_bullet_mover>();

                //bullet target is random sometimes
                //target is player head only sometimes 
                var_mover_bullet.target = new Vector3(cam_transform.position.x + Random.Range(-2, 2), cam_transform.position.y + Random.Range(-1.5f, 0.5f), cam_transform.position.z);
                // The aim is the camera offset by -2 to 1 on x (int Range) and -1.5 to 0.5 on y;
                // every 5th bullet, such as the 5th and 10th, is re-aimed at player_pos, the
                // player's position captured in Start.
                bullet_count = bullet_count + 1;
                if (bullet_count % 5 == 0) {
                    var_mover_bullet.target = player_pos;
                }
            }

        }

    }//Update


    IEnumerator start_shooting_paraTrooper() {

        yield return new WaitForSeconds(0.5f);

        is_running = false;
        current_animation = animations[5];

    }//final 

    /// <summary>
    /// Paratroopers ignore this call because they switch to shooting through their own coroutine
    /// after landing.
    /// </summary>
    public void start_shooting(){
        
        if (is_paratrooper) {
            return;
        }
        is_running = false;
        current_animation = animations[5];
    }//start_shooting


    void OnTriggerEnter (Collider other){
        if (other.CompareTag("Bullet")){

            // A hit subtracts the bullet's Damage value, or a flat 50 if it carries no Damage
            // component.
            Damage bullet_damage = other.gameObject.GetComponent<Damage>();
            if (bullet_damage != null) {
                health_value = health_value - bullet_damage.Damage;
                health_dis_contrl.SendMessage("change_health", health_value);
                // Damage over 80 counts as an explosion: every other object still tagged
                // enemy_soldier gets explode with this position, which hurts only those within 15
                // units.
                if (bullet_damage.Damage > 80) { 
                    //explosion damage , means killed by a missile 
                    //then apply this damage to all other soldiers 
                    var soldiers = GameObject.FindGameObjectsWithTag("enemy_soldier");
                    if (soldiers.Length > 0) { 
                        foreach(GameObject soldier in soldiers) { 
                            if (soldier != null && soldier != this.gameObject) { 
                                //make it also fly
                                soldier.SendMessage("explode" , this.transform.position);
                            }
                        }//final foreach  
                    }//final if
                }
            }
            else { 
                health_value = health_value - 50;
                health_dis_contrl.SendMessage("change_health", health_value);
            }

            Instantiate(blood_prefab, blood_ins_pos.position, Quaternion.identity);

            // Health can keep falling below zero from later hits; is_soldier_dead keeps the death
            // steps from running twice.
            if (health_value <= 0 && is_soldier_dead==false){

                //enemy killed code 
                is_dead = true;

                anim.Stop();
                anim.CrossFade(animations[4], 0.1f);
                current_animation = animations[4];
                died_actions();

                other.gameObject.SendMessage("Active");

            }//final if 

        }//final if
    }//final OntriggerEnter

    public void damage() { 
        if (is_soldier_dead == false){
            health_value = health_value - 200;
            health_dis_contrl.SendMessage("change_health", health_value);

            Instantiate(blood_prefab, blood_ins_pos.position, Quaternion.identity);

            if (health_value <= 0){


                //enemy killed code 
                is_dead = true;

                anim.CrossFade(animations[4], 0.01f);
                current_animation = animations[4];
                died_actions();

            }
        }
    }//final 

    public void damage_is(float damage_done) {
        if (is_soldier_dead == false){
            // The cast truncates, so 37.9 damage removes 37 health.
            health_value = health_value - (int)damage_done;
            health_dis_contrl.SendMessage("change_health", health_value);

            Instantiate(blood_prefab, blood_ins_pos.position, Quaternion.identity);

            if (health_value <= 0){


                //enemy killed code 
                is_dead = true;

                anim.CrossFade(animations[4], 0.01f);
                current_animation = animations[4];
                died_actions();

            }
        }
    }//final 


    //range of explosion = 15 units
    public void explode( Vector3 point) {
        
        if (is_soldier_dead==false ){
            float distance_betn_soldier = Vector3.Distance(transform.position,point );
            // A soldier within 15 units of the blast loses its kinematic state and gains gravity
            // before taking 100 damage, so it falls under physics even if it survives.
            if (distance_betn_soldier <= 15f) {
                GetComponent<Rigidbody>().isKinematic = false; 
                GetComponent<Rigidbody>().useGravity = true;
                health_value = health_value - 100;
                health_dis_contrl.SendMessage("change_health", health_value);

                Instantiate(blood_prefab, blood_ins_pos.position, Quaternion.identity);

                if (health_value <= 0)
                {


                    //enemy killed code 
                    is_dead = true;

                    // Blast deaths use clip 6, slowed to 0.8 speed.
                    anim.GetComponent<Animation>()[animations[6]].speed = 0.8f;
                    anim.CrossFade(animations[6], 0.01f);
                    current_animation = animations[6];
                    died_actions();

                }

            }
        }

    }//final 


    public void die_with_air_strike() { 
        if (is_soldier_dead ==false ){
            health_value = health_value - 1000;
            health_dis_contrl.SendMessage("change_health", health_value);

            Instantiate(blood_prefab, blood_ins_pos.position, Quaternion.identity);

            if (health_value <= 0)
            {


                //enemy killed code 

                is_dead = true;


                anim.CrossFade(animations[4], 0.01f);
                current_animation = animations[4];


                if (air_strike_explosion != null) { 
                    Instantiate( air_strike_explosion , this.transform.position , Quaternion.identity);
                }

                died_actions();




            }
        }

    }//die_with_air_strike

    /// <summary>
    /// The new tag removes the body from the spawner's enemy_soldier count and from explosion
    /// broadcasts; the object is destroyed 4 seconds later.
    /// </summary>
    public void died_actions() {
        is_soldier_dead = true;
        gameObject.tag = "dead_soldier";
        InGameGUI local_gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
        Destroy(gameObject, 4f);
    }

    /// <summary>
    /// The spawner sends this right after instantiating, before Start runs, so the spawn index also
    /// becomes the destination index.
    /// </summary>
    public void my_spawn_id(int id) { 
        my_pos_id = id;
    }
}//final class 
