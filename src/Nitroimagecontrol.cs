/*
 * Every 0.3 s while enabled, swaps between showing particle and this mesh. OnDisable cancels the
 * repeat so each enable starts only one.
 */
using UnityEngine;

public class NItroimagecontrol : MonoBehaviour {

	public GameObject particle;
	MeshRenderer rend;
	
	void Awake() {
		rend = GetComponent<MeshRenderer>();
	}
	
	void OnEnable() {
		InvokeRepeating("onoff", 0.3f, 0.3f);
	}
	
	void onoff() {
	
		if (particle.activeSelf) {
			particle.SetActive(false);
			rend.enabled = true;
		} else {
			particle.SetActive(true);
			rend.enabled = false;
		}
	}
	
	void OnDisable() {
		CancelInvoke("onoff");
	}
}
