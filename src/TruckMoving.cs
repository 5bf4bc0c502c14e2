/*
 * Drives a truck forward every frame and blows it up when either thrown missile or a blast area
 * hits it, then hides it five seconds later. OnEnable restores the collider, shadow and speed, so
 * pooled trucks come back intact. While it overlaps an enemy with a lower z, its speed keeps
 * dropping and recovering.
 */
using UnityEngine;

public class TruckMoving : MonoBehaviour 
{
	private float speed;
	float otherz;
	float targetz;
	public Animator anime;
	public GameObject fire;
	BoxCollider box;
	public AudioClip blast;
	AudioSource audio;
	public GameObject blastarea;
	public GameObject shadow;
	
	void Awake()
	{
		audio = GetComponent<AudioSource>();
		box = GetComponent <BoxCollider> ();
		
	}
	
	void OnEnable()
	{
		shadow.SetActive(true);
		box.enabled = true;
		fire.SetActive(false);
		transform.rotation = Quaternion.identity;
		speed = 4;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "ThrowMisssle")
		{
			audio.PlayOneShot(blast,1);
			box.enabled = false;
			other.gameObject.SetActive(false);
			anime.SetTrigger("blast");
			speed = 0;
			fire.SetActive(true);
			shadow.SetActive(false);
			Invoke("Disable", 5);
		}
		
		else if(other.gameObject.tag == "ThrowMissile2")
		{
			// Only the second missile also activates blastarea.
			blastarea.SetActive(true);
			audio.PlayOneShot(blast,1);
			box.enabled = false;
			other.gameObject.SetActive(false);
			anime.SetTrigger("blast");
			speed = 0;
			shadow.SetActive(false);
			fire.SetActive(true);
			Invoke("Disable", 5);
		}
		
		else if(other.gameObject.tag == "Blastarea")
		{
			shadow.SetActive(false);
			box.enabled = false;
			anime.SetTrigger("blast");
			speed = 0;
			fire.SetActive(true);
			Invoke("Disable", 5);
		}
	}
	
	void OnTriggerStay(Collider other)
	{
		
		
		if(other.gameObject.tag == "Enemy" || other.gameObject.tag == "EnemyBike" || other.gameObject.tag == "EnemyMark")
		{
			targetz = gameObject.transform.position.z;
			otherz = other.gameObject.transform.position.z;
			
			if(targetz > otherz)
			{
				speeddown();
			}
		}
	}
	
	void speeddown()
	{
		// Speed steps through 4, 3.7, 3.4 and 3.1, then drops below 3 and snaps back to 4, so a
		// truck held in contact keeps cycling.
		speed -= 0.3f;
		if(speed<3)
		{
			speed = 4;
		}
		
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Destroyer")
		{
			Disable();
		}
	}
	
	void Disable()
	{
			anime.SetTrigger("reset");
			this.gameObject.SetActive(false);
	}
	
	void Update () 
	{
		// Moves speed units per frame scaled by timeScale rather than deltaTime, so the distance
		// covered per second follows the frame rate.
		transform.position = new Vector3(transform.position.x , transform.position.y , transform.position.z + speed* Time.timeScale);
	}

}
