/*
 * At Start, turns off shadow casting and receiving on every active MeshRenderer and destroys
 * MeshColliders on those objects.
 */
using UnityEngine;

public class env_component_toner : MonoBehaviour
{
    void Start (){
		var meshRenderer = FindObjectsOfType(typeof(MeshRenderer)) as MeshRenderer[];
		foreach(var element in meshRenderer){
			element.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;		
			element.receiveShadows = false;	
			if(element.gameObject.GetComponent<MeshCollider>()!=null){
				Destroy(element.gameObject.GetComponent<MeshCollider>());
			}
		}		
		// This second search also finds colliders on objects with no MeshRenderer and destroys
		// them as well.
		var meshColliders = FindObjectsOfType(typeof(MeshCollider)) as MeshCollider[];
		foreach(var element in meshColliders){
			Destroy(element);		
		}	
	}
}
