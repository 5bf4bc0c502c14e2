/*
 * Handles hits on a car target. A missile or blast hides the shadow, turns off the box, makes the
 * car explode and shows fire; Disable then hides the car after five seconds and restores the
 * shadow and box. Each physics step spent touching enemies stops the car, and slows it too when
 * this trigger is ahead of them.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {
	public GameObject target;
	float otherz;
	float targetz;
	animatedcar car;
	public GameObject fire;
	BoxCollider box;
	public GameObject blastarea, shadow;
	
	void Awake () {
		box = GetComponent<BoxCollider>();
		car = target.GetComponent<animatedcar> ();
	}
	
	void OnTriggerEnter(Collider other){
	
		if (other.gameObject.tag == "ThrowMisssle") {
			shadow.SetActive(false);
			// The box stays off until Disable, so one car can't be blown up twice during the five
			// seconds.
			box.enabled = false;
			other.gameObject.SetActive(false);
			car.explode();
			fire.SetActive(true);
			Invoke("Disable", 5f);
		}
		
		else if (other.gameObject.tag == "ThrowMissile2") {
			shadow.SetActive(false);
			blastarea.SetActive(true);
			box.enabled = false;
			other.gameObject.SetActive(false);
			car.explode();
			fire.SetActive(true);
			Invoke("Disable", 5f);
		}
		
		else if (other.gameObject.tag == "Blastarea") {
			shadow.SetActive(false);
			box.enabled = false;
			car.explodesilently();
			fire.SetActive(true);
			Invoke("Disable", 5f);
		}
		
	}
	void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "Destroyer") {
			Disable();
		}
	}
	
	void OnTriggerStay(Collider other){
		if (other.gameObject.tag == "Enemy" || other.gameObject.tag == "EnemyBike" || other.gameObject.tag == "EnemyMark") {
			car.stop();
		targetz = transform.position.z;
		otherz = other.gameObject.transform.position.z;
		
		if (targetz > otherz) {
			car.speeddown();
		}
	}
	}
	void Disable() {
		shadow.SetActive(true);
		box.enabled = true;
		target.SetActive(false);
		fire.SetActive(false);
	}
}
