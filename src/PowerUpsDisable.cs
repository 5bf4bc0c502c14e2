/*
 * Deactivates its object 15 s after each activation, and cancels the timer if the object is turned
 * off sooner.
 */
using UnityEngine;

public class PowerUpsDisable : MonoBehaviour 
{
	
	void OnEnable()
	{
			Invoke ("Destroy", 15);
	}
	
	void Destroy()
	{
		this.gameObject.SetActive(false);
	}
	
	void OnDisable()
	{
		CancelInvoke( );
	}
	
}
