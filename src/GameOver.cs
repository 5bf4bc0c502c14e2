using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour {
	
	public Text score, death, highscore;
	int totalkills;
	
	void OnEnable() {
		// Each enable adds this run's kills to the stored total, so this must run once per game over.
		// A missing key reads 0.
		totalkills = PlayerPrefs.GetInt("killing");
		
		totalkills = totalkills + BikeandPlayerControl.kills;
		
		score.text = "SCORE : " + BikeandPlayerControl.score;
		
		death.text = "KILLS : " + totalkills;

		
		// Strictly greater, so a tie keeps the stored high score.
		if (BikeandPlayerControl.score > PlayerPrefs.GetInt("hiscore")) {
			
			PlayerPrefs.SetInt("hiscore", BikeandPlayerControl.score);
			highscore.text = "HI SCORE : " + PlayerPrefs.GetInt("hiscore");
			
		} else {
			highscore.text = "HI SCORE : " + PlayerPrefs.GetInt("hiscore");
		}
		
		PlayerPrefs.SetInt("killing", totalkills);
		PlayerPrefs.Save();
		
	}
	
	
	public void play_again()
	{
		
		// Scene indices follow build order: 2 restarts and 0 is the menu.
		Application.LoadLevel(2);
	}
	
	public void exit_game() {
	Application.LoadLevel(0);
	}
	
}
