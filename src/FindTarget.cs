/*
 * Shows greenbox when a MARK trigger enters while shadow is inactive in the hierarchy. It is
 * hidden on enable, when the player leaves, or through boxfalse.
 */
using UnityEngine;

public class FindTarget : MonoBehaviour 
{
	public GameObject greenbox, shadow;
		
	void OnEnable() {
	greenbox.SetActive(false);
	}
	
	void OnTriggerEnter(Collider other) {
		
		if (other.gameObject.tag == "MARK" && !shadow.activeInHierarchy) {
			greenbox.SetActive(true);
		}
	}
	
	public void boxfalse() {
		greenbox.SetActive(false);
	}
	
	void OnTriggerExit(Collider other) {
		
		if (other.gameObject.tag == "Player") {
			boxfalse();
		}
	}
}
