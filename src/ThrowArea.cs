/*
 * Stretches a trigger box forward from the player until it touches an enemy bike. It then locks
 * that enemy as the target, retags it EnemyMark and notifies boxy. Once the target falls behind
 * the player in z, enable re-arms the box for another catch. reset stops the box without re-arming
 * it.
 */
using UnityEngine;

public class ThrowArea : MonoBehaviour 
{
	public GameObject player, child;
	public float smoothness;
	Renderer rend;
	private float depth;
	float stopped;
	BoxCollider collider;
	GameObject target;
	float targetz;
	float playerz;
	public ControlBox boxy;
	
	
	void Awake()
	{
		rend = child.GetComponent<MeshRenderer>();
		collider = GetComponent<BoxCollider>();
	}

	void OnEnable()
	{
		// Each activation restarts at the player's x and z at ground level, with unit scale.
		transform.position = new Vector3(player.transform.position.x, 0 , player.transform.position.z);
		collider.enabled = true;
		this.transform.localScale = new Vector3(1,1,1);
		rend.enabled = true;
		stopped = 0;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "EnemyBike" || other.gameObject.tag == "EnemyMark")
		{	
			target = other.gameObject;
			collider.enabled = false;
			stopped = 1;
			rend.enabled = false;
			// The check accepts both tags, so a retagged enemy still matches it on later hits.
			other.gameObject.tag = "EnemyMark";
			boxy.enab();
		}
	}
		
	public void enable()
	{
		// Acts only after a catch or a reset has turned the collider off.
		if(!collider.enabled)
		{
			target = null;
			collider.enabled = true;
			stopped = 0;
			rend.enabled = true;
			this.transform.localScale = new Vector3(1,1,1);
		}
	}

	public void reset()
	{
		stopped = 1;
		collider.enabled = false;
		target = null;
	}

	void Update()
	{
		depth = this.transform.localScale.z;
		
		if(target != null)
		{
			targetz = target.transform.position.z; 
			playerz = player.transform.position.z;
			
			if(targetz<playerz)
			{
				enable();
			}
		}
		
		// Grows while stopped is 0. Depth increases by smoothness per second, up to 800.
		if((depth<800)&&(stopped==0))
		this.transform.localScale = this.transform.localScale + new Vector3(0,0,Time.deltaTime*smoothness);
	}
	
	public void Disabled()
	{
		this.gameObject.SetActive(false);
	}

}
