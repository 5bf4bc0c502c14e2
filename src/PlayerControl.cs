/*
 * Gives the rider one of four random textures on wake, then tracks which of seven power-up objects
 * is shown and drives the animator to match. Each pick method hides all entries and shows only its
 * own; melee picks fire the Pick trigger once, while missile picks clear it with reset. fire
 * passes the shown object to controlbox and hides it. checkpower and cancelanim work only on the
 * first six entries.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour 
{
	public GameObject[] PowerUp;
	public BikeandPlayerControl controller;
	public ControlBox controlbox;
	
	Animator animator;
	private float picked;
	private int rand;
	public GameObject[] Parts;
	public Texture red,green,blue,yellow;
	
	void Awake()
	{
		// Rounding a value from -0.5 to 3.5 gives 0 to 3 about equal odds, and the switch turns
		// that into a texture.
		rand = Mathf.RoundToInt(Random.Range(-0.5f, 3.5f));
		animator = GetComponent<Animator>();

		switch(rand)
		{
		case 0:
			// Parts must hold at least 13 renderers, and every one gets the same texture.
			for(int i=0; i<13; i++)
			{
				Parts[i].GetComponent<Renderer>().material.mainTexture = red;
			}
			break;
		case 1:
			for(int i=0; i<13; i++)
			{
				Parts[i].GetComponent<Renderer>().material.mainTexture = green;
			}
			break;
		case 2:
			for(int i=0; i<13; i++)
			{
				Parts[i].GetComponent<Renderer>().material.mainTexture = blue;
			}
			break;
		case 3:
			for(int i=0; i<13; i++)
			{
				Parts[i].GetComponent<Renderer>().material.mainTexture = yellow;
			}
			break;
		default:
			Debug.Log("breaking_bad");
			break;
		}
	}
	
	public void baseballbat()
	{
		// Picking the weapon that is already shown does nothing, so the Pick trigger and the
		// hide-all are not repeated.
		if(!PowerUp[0].activeSelf)
		{
					
			if(picked==0) Set();
			DisablePower();
			PowerUp[0].SetActive(true);
		}
	}
	
	public void chain()
	{
		if(!PowerUp[1].activeSelf)
		{	
			if(picked==0) Set();
			DisablePower();
			PowerUp[1].SetActive(true);
		}
	}
	
	public void axe()
	{
		if(!PowerUp[2].activeSelf)
		{
						
			if(picked==0) Set();
			DisablePower();
			PowerUp[2].SetActive(true);
		}
	}
	
	public void hockey()
	{
		if(!PowerUp[3].activeSelf)
		{
						
			if(picked==0) Set();
			DisablePower();
			PowerUp[3].SetActive(true);
		}
	}
	
	public void missile()
	{
		if(!PowerUp[4].activeSelf)
		{
			// Missiles clear a pending Pick with the reset trigger instead of firing Pick, so
			// picked stays 0 while a missile is shown.
			if(picked==1)
			{
				animator.SetTrigger("reset");
				picked=0;
			}
			DisablePower();
			PowerUp[4].SetActive(true);
		}
	}
	
	public void sword()
	{
		if(!PowerUp[5].activeSelf)
		{	
									
			if(picked==0) Set();
			DisablePower();
			PowerUp[5].SetActive(true);
		}
	}
	
	public void missile2()
	{	
		if(!PowerUp[6].activeSelf)
		{
			if(picked==1)
			{
				animator.SetTrigger("reset");
				picked=0;
			}
			DisablePower();
			PowerUp[6].SetActive(true);
		}
	}
	
	
	
	
	/// <summary>
	/// picked is 1 after Pick and 0 after Throw or reset. Melee picks only fire Pick when picked is 0, so
	/// swapping weapons does not replay it.
	/// </summary>
	void Set()
	{	
		animator.SetTrigger("Pick");
		picked = 1;
	}
	
	public void reset()
	{
		if(picked==1)
		{	
			animator.SetTrigger("Throw");
			picked = 0;
		}
	}
	
	public void fire()
	{
		// Only the first shown entry in index order is fired. DisablePower in the pick methods
		// normally keeps at most one entry shown.
		if(PowerUp[0].activeSelf)
		{
			controlbox.bat();
			PowerUp[0].SetActive(false);
		}
		else if(PowerUp[1].activeSelf)
		{
			controlbox.chain();
			PowerUp[1].SetActive(false);
		}
		else if(PowerUp[2].activeSelf)
		{
			controlbox.axe();
			PowerUp[2].SetActive(false);
		}
		else if(PowerUp[3].activeSelf)
		{
			controlbox.hockey();
			PowerUp[3].SetActive(false);
		}
		else if(PowerUp[4].activeSelf)
		{
			controlbox.missile();
			PowerUp[4].SetActive(false);
		}
		else if(PowerUp[5].activeSelf)
		{
			controlbox.sword();
			PowerUp[5].SetActive(false);
		}
		else if(PowerUp[6].activeSelf)
		{
			controlbox.missile2();
			PowerUp[6].SetActive(false);
		}
		
	}
	
	public void death()
	{
		animator.SetTrigger("Dead");
	}
	
	void DisablePower()
	{
		// Hides all seven entries, so PowerUp must hold at least seven objects.
		for(int i=0; i<7; i++)
		{
			PowerUp[i].SetActive(false);
		}
	}
	
	public void checkpower()
	{
		controller.markfalse();
		// Only indices 0 to 5 are checked. For a shown one, marktrue follows markfalse 0.1 s later
		// through Invoke.
		for(int i=0; i<6; i++)
		{
			if(PowerUp[i].activeSelf)
			{
				Invoke("calling",0.1f);
			}
		}
	}
	
	void calling()
	{
		controller.marktrue();
	}
	
	public void cancelanim()
	{
		for(int i=0; i<6; i++)
		{
			if(PowerUp[i].activeSelf)
			{
				PowerUp[i].SetActive(false);
				
				// Index 4 is a missile and never set picked, so it skips Throw.
				if(i!=4)
				{
					animator.SetTrigger("Throw");
					picked=0;
				}
				
			}
		}
	}
	
}
