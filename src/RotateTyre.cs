/*
 * Turns its object by rotate degrees every 0.05 s, about x for objects tagged Tyre2 and about z
 * for all others.
 */
using UnityEngine;

public class RotateTyre : MonoBehaviour 
{
	
	public float rotate = 30;
	
	void Start()
	{
		InvokeRepeating("Rotate",0.05f,0.05f);
	}
	
	void Rotate()
	{
		if(gameObject.tag=="Tyre2")
		{
			transform.Rotate(rotate,0,0);
		}
		else
		{
			transform.Rotate(0,0,rotate);
		}
	}
	
}
