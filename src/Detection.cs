/*
 * Logs the tag and object of each collider entering this trigger.
 */
using UnityEngine;

public class Detection : MonoBehaviour {
	
	
	void OnTriggerEnter(Collider other){
		Debug.Log("other.gameobject.tag" + other.gameObject.tag);
		Debug.Log("other.gameobject" + other.gameObject);
	}
}
