/*
 * Sets a health bar to 70, then 35, then 0, with two, three and five seconds of scaled time
 * between steps.
 */
using UnityEngine;
using System.Collections;

public class tester : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        StartCoroutine("first_time");
    }

    IEnumerator first_time()
    {
        yield return new WaitForSeconds(2);
        health = 70;
        // SendMessage calls change_health by name on health_bar_obj's components; a value of 70
        // gives change_health a scale of 0.7.
        health_bar_obj.SendMessage("change_health", health);
        yield return new WaitForSeconds(3);
        health = 35;
        health_bar_obj.SendMessage("change_health", health);
        yield return new WaitForSeconds(5);
        health = 0;
        health_bar_obj.SendMessage("change_health", health);
    }
    int health;
    public GameObject health_bar_obj;
}
