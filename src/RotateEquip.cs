/*
 * Spins its object by angle degrees about y every 0.1 s. The default of 30 gives 300 degrees a
 * second.
 */
using UnityEngine;

public class RotateEquip : MonoBehaviour 
{
		
	public float angle = 30;
	
	void Start()
	{
		InvokeRepeating("Rotate",0.1f,0.1f);
	}
	
	void Rotate()
	{		
		transform.Rotate(0,angle,0);
	}
	
}
