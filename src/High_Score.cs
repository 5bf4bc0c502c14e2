using UnityEngine;

public class High_Score : MonoBehaviour {
	
	int stage;
	
	
	/// <summary>
	/// One-shot pop: grows 0.03 per frame past 1.2, shrinks below 1, then stage 2 stops it.
	/// </summary>
	void Update () {
	
	if (stage == 0)
		{
			transform.localScale = transform.localScale + new Vector3(0.03f, 0.03f, 0.03f);
			
			if (transform.localScale.x > 1.2f)
			{
				stage = 1;
			}
		} else if (stage == 1)
		{
			transform.localScale = transform.localScale - new Vector3(0.03f, 0.03f, 0.03f);
			if (transform.localScale.x < 1f)
			{
				stage = 2;
			}
		}
	}
}
