/*
 * Drives an enemy bike. Each frame it moves speed along z and vspeed along x, both times
 * Time.timeScale, with speed held between 3 and 5 while the bike is alive. OnEnable resets it for
 * reuse with a random colour, forward speed 4 and a snapshot of the score. EnemyBike then nudges
 * the speed, and a player contact can start one timed swerve. die shows a growing shadow, and stop
 * zeroes speed half a second later.
 */
using UnityEngine;

public class EnemyMover : MonoBehaviour {
	
	public GameObject fire, child;
	public GameObject shadow, playershadow, bikeshadow;
	public FindTarget findy;
	float speed;
	float vspeed;
	Animator animator;
	float turn;
	float swerved;
	int spawnscore;
	float posx;
	float swerveroll;
	public GameObject[] Parts;
	public Texture red, green, blue, yellow;
	int rand;
	
	void OnEnable() {
		
		// The roll rounds to 0–3. Only exactly 3.5 rounds to 4, which falls to default and leaves
		// the textures as they were.
		rand = Mathf.RoundToInt(Random.Range(-0.5f, 3.5f));
		
		switch(rand) {
		case 0:
			// Parts must hold at least 13 objects.
			for (int i = 0; i < 13; i++) {
				Parts[i].renderer.material.mainTexture = red;
			}
			break;
		case 1:
			for (int i = 0; i < 13; i++) {
				Parts[i].renderer.material.mainTexture = green;
			}
			break;
		case 2:
			for (int i = 0; i < 13; i++) {
				Parts[i].renderer.material.mainTexture = blue;
			}
			break;
		case 3:
			for (int i = 0; i < 13; i++) {
				Parts[i].renderer.material.mainTexture = yellow;
			}
			break;
		default:
			Debug.Log("breaking_bad");
			break;
		}
		
		// Rolled once per spawn. Only swerveroll > 5 (about half) lets this bike swerve.
		swerveroll = Random.Range(0f, 10f);
		
		fire.SetActive(false);
		shadow.SetActive(true);
		playershadow.SetActive(false);
		bikeshadow.SetActive(false);
		transform.rotation = Quaternion.identity;
		restart();
		vspeed = 0;
		// The score is read once here, so the 2000 gate uses the score at spawn.
		spawnscore = BikeandPlayerControl.score;
		swerved = 0;
		posx = gameObject.transform.position.x;
		
	}
	
	void Start() {
		animator = child.GetComponent<Animator>();
	}
	
	public void Target() {
		
	}
	
	public void firing() {
		fire.SetActive(true);
	}
	
	public void speedup() {
		speed = speed + 0.3f;
	}
	
	public void speeddown() {
		speed = speed - 0.3f;
	}
	
	void OnTriggerEnter(Collider other) {
		
		// Setting swerved to 1 limits the swerve to once per spawn.
		if ((spawnscore > 2000) && other.gameObject.tag == "Player" && swerved == 0 && swerveroll > 5) {
			
			swerved = 1;
			// From an outer lane (x = ±10) the bike always swerves inward. Otherwise turn > 1 needs a
			// roll of 1.5 or more, so about 35% go right.
			if (posx == -10) {
				right();
			} else if (posx == 10) {
				left();
			} else {
				turn = Mathf.RoundToInt(Random.Range(-5f, 5f));
				if (turn > 1) {
					right();
				} else {
					left();
				}
			}
			
		}
		
	}
	
	void right() {
		
		animator.SetTrigger("right");
		vspeed = 0.12f;
		// At 0.12 per frame, the bike drifts sideways until delay zeroes vspeed 1.666 seconds
		// later.
		Invoke("delay",1.666f);
		
	}
	
	void left() {
		
		animator.SetTrigger("left");
		vspeed = -0.12f;
		Invoke("delay",1.666f);
		
	}
	
	public void delay() {
		
		vspeed = 0;
		
	}
	
	public void die() {
		
		findy.boxfalse();
		shadow.SetActive(false);
		playershadow.SetActive(true);
		bikeshadow.SetActive(true);
		// The shadow width goes 3, then 7 at 0.1 s via big, then 11 at 0.2 s via bigger.
		bikeshadow.transform.localScale = new Vector3(3f, 11.74921f, 4.589266f);
		
		Invoke("big", 0.1f);
		Invoke("stop", 0.5f);
	}
	
	public void stop() {
		speed = 0;
	}
	
	public void restart() {
		speed = 4;
	}
	
	void Update () {
		// die hides shadow, which lifts the clamp so stop can bring speed to 0.
		if(shadow.activeSelf)
		{
		// While the shadow is active, what speedup and speeddown give stays between 3 and 5.
		speed = Mathf.Clamp (speed, 3, 5);
		}
		transform.position = new Vector3(transform.position.x + vspeed * Time.timeScale, transform.position.y, transform.position.z + speed * Time.timeScale);
	}
	
	void big() {
	
		bikeshadow.transform.localScale = new Vector3(7f, 11.74921f, 4.589266f);
		Invoke("bigger", 0.1f);
	}
	
	void bigger() {
		
		bikeshadow.transform.localScale = new Vector3(11f, 11.74921f, 4.589266f);
	}
	
	void OnDisable() {
		if (bikeshadow.activeSelf || swerved == 1) {
			animator.SetTrigger("reset");
		}
	}
}
