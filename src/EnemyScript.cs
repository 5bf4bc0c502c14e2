/*
 * Each physics step turns this object about z so its up axis faces player, then pushes its
 * rigidbody that way by speed.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour {

	public float speed;
	public Transform player;

	void FixedUpdate () {

		float angle =	Mathf.Atan2(player.transform.position.y - transform.position.y, player.transform.position.x - transform.position.x) * Mathf.Rad2Deg - 90;
		transform.eulerAngles = new Vector3 (0, 0, angle);
		rigidbody.AddForce(gameObject.transform.up * speed);
	}
}
