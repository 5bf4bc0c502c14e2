/*
 * Pulses x and y scale by one unit per second, shrinking from 1.5 and growing from 0.7. OnDisable
 * sets 0.5, so the next enable starts by growing.
 */
using UnityEngine;

public class Expand : MonoBehaviour {
	
	int grow;
	void Update () {
	
		if (transform.localScale.x >= 1.5f) {
			grow = 0;
		} else if (transform.localScale.x <= 0.7f) {
			grow = 1;
		}
		
		if (grow == 0) {
			transform.localScale -= new Vector3(Time.deltaTime, Time.deltaTime, 0);
		}
		else if (grow == 1) {
			transform.localScale += new Vector3(Time.deltaTime, Time.deltaTime, 0);
		}
		
	}
	
	void OnDisable() {
		
		transform.localScale = new Vector3(0.5f, 0.5f, 1);
		
	}
}
