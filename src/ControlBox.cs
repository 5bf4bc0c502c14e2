using UnityEngine;

/// <summary>
/// The fire button and the throws. A thrown object flies ahead until a hit hides it or it is out
/// of the targeting range.
/// </summary>
public class ControlBox : MonoBehaviour 
{
	public GameObject button, weapon, rocket, rocket2;
	public PlayerControl playercontrol;
	public ThrowArea throwarea;
	GameObject thrown;
	
	public void enab()
	{
		button.SetActive(true);
	}
	
	public void bat()
	{
		playercontrol.reset();
		fly(weapon);
	}
	
	public void chain()
	{
		playercontrol.reset();
		fly(weapon);
	}
	
	public void axe()
	{
		playercontrol.reset();
		fly(weapon);
	}
	
	public void hockey()
	{
		playercontrol.reset();
		fly(weapon);
	}
	
	public void sword()
	{
		playercontrol.reset();
		fly(weapon);
	}
	
	public void missile()
	{
		fly(rocket);
	}
	
	public void missile2()
	{
		fly(rocket2);
	}
	
	void fly(GameObject obj)
	{
		button.SetActive(false);
		throwarea.reset();
		thrown = obj;
		thrown.SetActive(true);
	}
	
	void Update()
	{
		if(thrown == null)
		{
			return;
		}
		if(thrown.activeSelf && thrown.transform.position.z - transform.position.z < 800)
		{
			thrown.transform.position = thrown.transform.position + new Vector3(0, 0, 12 * Time.timeScale);
		}
		else
		{
			thrown.GetComponent<ThrowArea2>().stop();
			thrown.SetActive(false);
			thrown = null;
			throwarea.enable();
			playercontrol.checkpower();
		}
	}
}
