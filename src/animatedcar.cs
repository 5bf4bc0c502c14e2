using UnityEngine;

public class animatedcar : MonoBehaviour 
{
	private float speed;
	public Animator anime;
	public AudioClip blast;
	
	void OnEnable()
	{
		// Cars are pooled, so each enable restores the speed a hit took away.
		speed = 4;
	}
	
	public void explode()
	{
		audio.PlayOneShot(blast,1);
		anime.SetTrigger("blast");
		speed = 0;
	}
	
	public void explodesilently()
	{
		anime.SetTrigger("blast");
		speed = 0;
	}
	
	public void stop()
	{
		speed = 0;
	}
	
	public void speeddown()
	{
		speed -= 0.3f;
		if(speed<3)
		{
			speed = 4;
		}
	}
	
	void Update () 
	{
		transform.position = new Vector3(transform.position.x , transform.position.y , transform.position.z + speed* Time.timeScale);
	}

}
