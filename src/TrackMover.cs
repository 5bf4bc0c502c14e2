/*
 * Moves the piece forward by z whenever the player is more than y past it, one step per frame.
 */
using UnityEngine;

public class TrackMover : MonoBehaviour {

	public Transform player;
	public float y,z;

	// Update is called once per frame
	void Update () 
	{
		if(player.position.z - transform.position.z > y)
		{
			gameObject.transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z + z);
		}
	}
}
