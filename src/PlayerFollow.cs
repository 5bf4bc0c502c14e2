/*
 * Keeps this object at a fixed offset from the player, recorded at Start. Its tag decides whether
 * it follows all three axes or stays at x 0.2 while following height and depth.
 */
using UnityEngine;

public class PlayerFollow : MonoBehaviour 
{
	
	public GameObject player;
	Vector3 offset;
	Vector3 follow;
	
	// Use this for initialization
	void Start () 
	{
		offset = this.gameObject.transform.position - player.transform.position;
	}
	
	/// <summary>
	/// LateUpdate runs after every Update, so the player's move for this frame has already been
	/// applied.
	/// </summary>
	void LateUpdate()
	{
		if(this.gameObject.tag == "MainCamera")
		{
			follow = player.transform.position;
		}
		
		else if(this.gameObject.tag == "Background")
		{
			follow = new Vector3(0.2f, player.transform.position.y, player.transform.position.z);
		}
		
		else if(this.gameObject.tag == "Destroyer")
		{
			follow = new Vector3(0.2f, player.transform.position.y, player.transform.position.z);
		}
		
		else if(this.gameObject.tag == "Check")
		{
			follow = player.transform.position;
		}
		
		else if(this.gameObject.tag == "MARK")
		{
			follow = player.transform.position;
		}
		
		
		transform.position = follow + offset;
	}
}
