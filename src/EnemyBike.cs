/*
 * Reacts to triggers on an enemy rider. Other enemies make EnemyMover cancel any swerve and change
 * speed by relative z. Weapons, missiles and blasts play a death, count a kill on the player's
 * BikeandPlayerControl and hide the bike after a delay, while the Destroyer hides it at once.
 * OnEnable re-enables the collider that the death branches switch off, so a hidden bike can be
 * reused.
 */
using UnityEngine;

public class EnemyBike : MonoBehaviour {
	public GameObject bike;
	Animator animator;
	EnemyMover enemymover;
	Collider collider;
	BikeandPlayerControl controller;
	AudioSource audio;
	public AudioClip bataudio, swordclip, missileclip;
	public GameObject blastarea;
	
	void Awake() {
		audio = GetComponent<AudioSource>();
		// Needs an object tagged lowercase "player" with BikeandPlayerControl in its children when
		// this wakes.
		controller = GameObject.FindGameObjectWithTag("player").GetComponentInChildren<BikeandPlayerControl>();
		enemymover = bike.GetComponent<EnemyMover> ();
		animator = GetComponent<Animator> ();
		collider = GetComponent<Collider>();
	}
	
	void OnEnable() {
		collider.enabled = true;
	}
	
	void OnTriggerEnter(Collider other) {
		
		if (other.gameObject.tag == "Enemy" || other.gameObject.tag == "EnemyBike") {
			
			// delay sets vspeed to 0, ending any swerve before the speed change.
			enemymover.delay();
			float targetz = gameObject.transform.position.z;
			
			float otherz = other.gameObject.transform.position.z;
			
			// Example: this at z 120 and the other at 100, so this is ahead and slows by 0.3;
			// EnemyMover keeps the result between 3 and 5.
			if (targetz > otherz) {
				
				enemymover.speeddown();
				
			} else {
				
				enemymover.speedup();
				
			}
			
			
		} else if (other.gameObject.tag == "ThrowWeapon") {
		
			audio.PlayOneShot(bataudio, 1.0f);
			controller.countkill ();
			animator.SetTrigger ("dead");
			enemymover.die ();
			// With the collider off, a second projectile can't score another kill during the
			// four-second death.
			collider.enabled = false;
			other.gameObject.SetActive(false);
			Invoke ("Disable", 4.0f);
			
		} else if (other.gameObject.tag == "ThrowMisssle") {
		
			audio.PlayOneShot(missileclip, 1.0f);
			enemymover.firing ();
			controller.countkill ();
			controller.shake ();
			animator.SetTrigger ("dead");
			enemymover.die ();
			collider.enabled = false;
			other.gameObject.SetActive(false);
			Invoke ("Disable", 4.0f);
			
		} else if (other.gameObject.tag == "ThrowMissile2") {
			
			Debug.Log("yo1");
			// Only this branch activates blastarea.
			blastarea.SetActive(true);
			audio.PlayOneShot(missileclip, 1.0f);
			enemymover.firing ();
			controller.countkill ();
			controller.shake ();
			animator.SetTrigger ("dead");
			enemymover.die ();
			collider.enabled = false;
			other.gameObject.SetActive(false);
			Invoke ("Disable", 4.0f);
			
		} else if (other.gameObject.tag == "Blastarea") {
			
			// A blast hit leaves the other object active.
			enemymover.firing ();
			controller.countkill ();
			controller.shake ();
			animator.SetTrigger ("dead");
			enemymover.die ();
			collider.enabled = false;
			Invoke ("Disable", 4.0f);
			
		} else if (other.gameObject.tag == "Destroyer") {
			
			enemymover.stop ();
			Disable();
			
		} else if (other.gameObject.tag == "MainCamera") {
			
			enemymover.Target ();
			
		} else if (other.gameObject.tag == "Player") {
			
			// A crash with the player kills without calling countkill and hides the bike after 2 s
			// instead of 4.
			audio.PlayOneShot(bataudio, 1.0f);
			animator.SetTrigger ("dead");
			enemymover.die ();
			collider.enabled = false;
			Invoke ("Disable", 2.0f);
			
		}
		
		
	}
	void Disable() {
		bike.SetActive(false);
	}
}
