/*
 * Each frame grows the sphere collider's radius by 10, starting from 2, and disables the object at
 * 300, about 30 frames later.
 */
using UnityEngine;

public class Expansion : MonoBehaviour {

	SphereCollider collider;
	
	void Awake() {
		collider = GetComponent<SphereCollider>();
	}
	
	void OnEnable() {
		
		collider.radius = 2;
		
	}
	
	void Update () {
	
		collider.radius = collider.radius + 10;
		if(collider.radius >= 300) {
			gameObject.SetActive(false);
		}
	}
}	
