/*
 * Fades its image by 0.1 alpha each frame. After one second it hides the object and restores full
 * opacity, so the next activation starts visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class SplashControl : MonoBehaviour 
{
	public Image image;
	public Color color;
	
	
	void Awake()
	{
		image = GetComponent<Image>();
	}
	
	
	void OnEnable()
	{
		Invoke("disable",1);
	}
	
	void disable()
	{
		gameObject.SetActive(false);
		image.color = new Vector4 (1,1,1,1);
	}
	
	
	void Update()
	{
		image.color = new Vector4 (1,1,1,image.color.a-0.1f);
	}
	
}
