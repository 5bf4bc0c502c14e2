/*
 * After each activation, grows its z scale from 1 at smoothness per second, starting from the
 * player's ground position. It stops at 50 or when stop is called.
 */
using UnityEngine;

public class ThrowArea2 : MonoBehaviour 
{
	public GameObject player;
	public float smoothness;
	private float depth;
	float stopped;
	
	void OnEnable()
	{
		stopped = 0;
		transform.position = new Vector3(player.transform.position.x, 0 , player.transform.position.z);
		this.transform.localScale = new Vector3(1,1,1);
	}
		
	public void stop()
	{
		stopped = 1;
	}

	void Update()
	{
		depth = this.transform.localScale.z;
		
		if((depth<50)&&(stopped==0))
		this.transform.localScale = this.transform.localScale + new Vector3(0,0,Time.deltaTime*smoothness);
	}

}
