/*
 * Recycles track pieces ahead of the player. Each physics step, a road the player has passed by
 * more than 600 jumps 2150 forward along z with its sand (and trans for road1). A per-road counter
 * then decides which road, sand, trans and mountain pieces show, and mountainroad2 jumps 4300 once
 * it is 3000 behind.
 */
using UnityEngine;

public class MovingTrack : MonoBehaviour {

	public Transform player;
	public GameObject road1, road2, mountainroad, sand1, sand2, trans, mountainroad2;

	public int countroad1 = 0, countroad2 = 0;
	
	void Awake() {
		
	}
	
	void FixedUpdate () 
	{
		if (player.position.z - road1.transform.position.z > 600) {
			road1.transform.position = new Vector3 (road1.transform.position.x, road1.transform.position.y, road1.transform.position.z + 2150);
			sand1.transform.position = new Vector3 (sand1.transform.position.x, sand1.transform.position.y, sand1.transform.position.z + 2150);
			trans.transform.position = new Vector3 (trans.transform.position.x, trans.transform.position.y, trans.transform.position.z + 2150);
			// Trace for road1: moves 1 and 3–5 destroy mountainroad if it still exists, 2 shows
			// road1, and 6 hides it and sets -4. Then -3 shows sand1, and the next 1 finds road1
			// hidden and swaps sand1 for trans.
			countroad1 = countroad1 + 1;
			if (countroad1 == 6) {
				road1.SetActive(false);
				countroad1 = -4;
			} else if (countroad1 == 1 && !road1.activeSelf) {
				trans.SetActive(true);
				sand1.SetActive(false);
			} else if (countroad1 == -3) {
				sand1.SetActive(true);
			} else if (countroad1 == 2) {
				trans.SetActive(false);
				road1.SetActive(true);
			} else if (mountainroad != null) {
				Destroy(mountainroad);
			}
		}
		
		if (player.position.z - road2.transform.position.z > 600) {
			road2.transform.position = new Vector3 (road2.transform.position.x, road2.transform.position.y, road2.transform.position.z + 2150);
			sand2.transform.position = new Vector3 (sand2.transform.position.x, sand2.transform.position.y, sand2.transform.position.z + 2150);
			// road2 shows at count 1 and hides at 5, where mountainroad2 appears and the count
			// restarts from -5.
			countroad2 = countroad2 + 1;
			if (countroad2 == 5) {
				road2.SetActive(false);
				countroad2 = -5;
				mountainroad2.SetActive(true);
			} else if (countroad2 == 1){
				road2.SetActive(true);
				sand2.SetActive(false);
			}
		}
		
		if (player.position.z - mountainroad2.transform.position.z > 3000) {
			mountainroad2.transform.position = new Vector3 (mountainroad2.transform.position.x, mountainroad2.transform.position.y, mountainroad2.transform.position.z + 4300);
			if (mountainroad2.activeInHierarchy){
				mountainroad2.SetActive(false);
				sand2.SetActive(true);
			}
		}
		
	}
}
