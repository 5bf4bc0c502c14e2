/*
 * Draws a vertical meter that drains while the left mouse button is held and is topped up through
 * nitrobar.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour {
	

	public Texture2D progressBarEmpty;
	public Texture2D progressBarFull;
	
	public Vector2 pos = new Vector2(20, 40);
	public Vector2 size = new Vector2(20, 60);
	float held;
	private float nitro = 0.002f;
	private float barDisplay = 1; //between 0 and 1
	
	
	void OnGUI() 
	{
		GUI.BeginGroup(new Rect(pos.x, pos.y, size.x, size.y));
		GUI.Box(new Rect(0, 0, size.x, size.y), progressBarEmpty);
		
		//draw the filled-in part:
		GUI.BeginGroup(new Rect(0, size.y - size.y * barDisplay, size.x, size.y * barDisplay));
		// The inner group clips to the bottom barDisplay share, and the box is shifted up to
		// match. With size.y 60 and barDisplay 0.5, the group starts at y 30 and the box at -30,
		// which shows its lower half.
		GUI.Box(new Rect(0, -size.y + size.y * barDisplay, size.x, size.y), progressBarFull);
		GUI.EndGroup();
		
		GUI.EndGroup();
	}
	
	public void nitrobar()
	{
		barDisplay += 0.5f;
	}
	
	void Update() 
	{
	    // Uses held from the previous frame. At 0.002 per frame, a full bar empties in 500 held
	    // frames.
	    barDisplay -= (nitro*held);
		if (Input.GetMouseButton (0)) 
		{
			held = 1;
			
		}
		else
		{
			held = 0;
		}
		
		
		if(barDisplay>=1)
		{
			barDisplay=1;
			// The sign of nitro flips on every frame the bar is clamped at 1.
			nitro*=-1;
		}
		if(barDisplay<0)
		{
			barDisplay=0;
		}
		
						
	}
	
}
