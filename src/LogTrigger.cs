/*
 * Logs the name of each object whose collider enters or leaves this object's trigger volume,
 * through Unity's trigger callbacks.
 */
using UnityEngine;

public class LogTrigger : MonoBehaviour
{

    public void OnTriggerEnter(Collider Other)
    {
        string str = Other.gameObject.name;

        Debug.Log(str + " Enter in the Volume Trigger.");
    }

    public void OnTriggerExit(Collider Other)
    {
        string str = Other.gameObject.name;

        Debug.Log(str + " Exit from the Volume Trigger. ");
    }
}
