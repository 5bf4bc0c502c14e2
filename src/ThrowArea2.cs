using UnityEngine;

public class ThrowArea2 : MonoBehaviour 
{
	public GameObject player;
	public float smoothness;
	private float z;
	float k;
	
	void OnEnable()
	{
		k = 0;
		transform.position = new Vector3(player.transform.position.x, 0 , player.transform.position.z);
		this.transform.localScale = new Vector3(1,1,1);
	}
		
	public void stop()
	{
		k = 1;
	}

	void Update()
	{
		z = this.transform.localScale.z;
		
		// Depth grows by smoothness per second until it reaches 50 or stop() is called. OnEnable
		// restarts it.
		if((z<50)&&(k==0))
		this.transform.localScale = this.transform.localScale + new Vector3(0,0,Time.deltaTime*smoothness);
	}

}
