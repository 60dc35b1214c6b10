/*
 * Moves an enemy bullet or rocket straight to a target point at 150 units per second and destroys
 * it on arrival. A trigger hit on the Player applies damage. Plain bullets scale their damage with
 * the level; a rocket explodes on arrival with a one-in-four chance of dealing 7 damage to the
 * Player.
 */
using UnityEngine;

public class enemy_bullet_mover : MonoBehaviour {

    [HideInInspector]
    public Vector3 target;
    public bool is_rocket;
    public float damage = 2.0f;

    void Awake()
    {
        // Aimed again in Start, by which time a spawner that sets target after instantiating has
        // had its chance.
        transform.LookAt(target);
    }
    void Start()
    {      
        if (!is_rocket)
        {
            define_damage();
        }
        transform.LookAt(target);
    }

	void Update ()
    {
        // A zero target means none has been assigned, so the projectile stays put.
        if (target != Vector3.zero)
        {
            // The exact comparison works because MoveTowards lands exactly on the target once the
            // remaining distance fits within one frame's step.
            if (transform.position == target)
            {
                if (is_rocket)
                {
                    gameObject.SendMessage("show_explosion");
                    // The integer Range gives 1 to 4, so this hits one time in four.
                    if (Random.Range(1, 5) == 3)
                    {
                        if (GameObject.FindGameObjectWithTag("Player") != null)
                        {
                            GameObject.FindGameObjectWithTag("Player").SendMessage("make_damage", 7);
                        }
                    }
                }
                Destroy(gameObject);
                return;
            }
            transform.position = Vector3.MoveTowards(transform.position, target, 150 * Time.deltaTime);
        }

	}

    void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag("Player"))
        {
            other.SendMessage("make_damage", damage);
            if (is_rocket)
            {
                gameObject.SendMessage("show_explosion");
                gameObject.SendMessage("Active");
            }
        }
    }

    public void define_damage()
    {
        int current_level = GameManager.level_no;
        // Integer division happens before the cast, then the result is held to 2–5: level 3 gives
        // 1, raised to 2; level 7 gives 3; level 12 gives 6, capped at 5.
        damage = Mathf.Clamp((float)(current_level / 2), 2f, 5f);
    }
}
