using UnityEngine;

/// <summary>
/// The rider: rides ahead, steers inside the road, takes pickups and crashes into trucks and cars.
/// score and kills are static so GameOver and the enemies read them.
/// </summary>
public class BikeandPlayerControl : MonoBehaviour 
{
	public static int score, kills;
	public PlayerControl playercontrol;
	public ProgressBar progressbar;
	public ThrowArea throwarea;
	public GameObject mark, gameover;
	public Animator cam;
	float startz;
	
	void Awake()
	{
		score = 0;
		kills = 0;
		startz = transform.position.z;
	}
	
	void Update()
	{
		float x = transform.position.x;
		if(Input.GetKey(KeyCode.LeftArrow))
		{
			x -= 0.5f * Time.timeScale;
		}
		if(Input.GetKey(KeyCode.RightArrow))
		{
			x += 0.5f * Time.timeScale;
		}
		// Six a frame is faster than the trucks and bikes, so the rider catches up with them.
		transform.position = new Vector3(Mathf.Clamp(x, -13, 13), transform.position.y, transform.position.z + 6 * Time.timeScale);
		score = Mathf.RoundToInt((transform.position.z - startz) / 6);
	}
	
	void OnTriggerEnter(Collider other)
	{
		switch(other.gameObject.tag)
		{
		case "baseballbat":
			playercontrol.baseballbat();
			break;
		case "chain":
			playercontrol.chain();
			break;
		case "axe":
			playercontrol.axe();
			break;
		case "hockey":
			playercontrol.hockey();
			break;
		case "missile":
			playercontrol.missile();
			break;
		case "sword":
			playercontrol.sword();
			break;
		case "missile2":
			playercontrol.missile2();
			break;
		case "nitro":
			progressbar.nitrobar();
			break;
		case "Enemy":
			crash();
			return;
		default:
			return;
		}
		other.gameObject.SetActive(false);
		playercontrol.checkpower();
	}
	
	void crash()
	{
		if(enabled)
		{
			enabled = false;
			playercontrol.cancelanim();
			playercontrol.death();
			throwarea.Disabled();
			Invoke("over", 2f);
		}
	}
	
	void over()
	{
		gameover.SetActive(true);
	}
	
	public void countkill()
	{
		kills++;
	}
	
	public void shake()
	{
		cam.SetTrigger("shake");
	}
	
	public void markfalse()
	{
		mark.SetActive(false);
	}
	
	public void marktrue()
	{
		mark.SetActive(true);
	}
}
