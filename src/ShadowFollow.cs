/*
 * Tracks the player's x and z at a fixed offset taken in Awake, and ignores the player's height so
 * the shadow stays at one level.
 */
using UnityEngine;

public class ShadowFollow : MonoBehaviour 
{
	
	public GameObject player;
	Vector3 offset;
	Vector3 follow;
	
	void Awake()
	{
		offset = transform.position - player.transform.position;
	}
	
	void LateUpdate()
	{
		follow = new Vector3(player.transform.position.x, 0, player.transform.position.z);
		transform.position = follow + offset;
	}
}
