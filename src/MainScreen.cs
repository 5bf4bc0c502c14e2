/*
 * Runs the main menu. Awake signs in to Google Play Games once per run and reports the stored
 * hiscore to leaderboard. OnEnable builds the share text from that hiscore for both share buttons,
 * which open a Twitter intent or a Facebook feed dialog URL in the browser. Start plays the intro
 * clip and later starts the AudioSource; the other buttons load scene 1 or show the leaderboard,
 * and Escape quits.
 */
using UnityEngine;
using System;

public class MainScreen : MonoBehaviour {
	
	private const string Address = "http://twitter.com/intent/tweet";
	
	public String leaderboard, leaderboard2;
	
	public AudioClip starty;
	private string linkParameter1 = "http://www.facebook.com";
	private string nameParameter1 = "Moto Rash 3D";
	private string captionParameter1 = "Hey Check this out";
	private string descriptionParameter1;
	private string pictureParameter1;
	private string redirectParameter1 = "http://www.facebook.com";
	private string scoreMessage;
	
	private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
	private const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";
	
	/// <summary>
	/// Static, so it survives scene loads and the sign-in in Awake happens only the first time.
	/// </summary>
	public static int login;
	
	void Awake() {
		
		if (login == 0) {
			GooglePlayGames.PlayGamesPlatform.Activate();
			Social.localUser.Authenticate((bool success) => {
				if (success) {
					Social.ReportScore (PlayerPrefs.GetInt ("hiscore"), leaderboard, (bool successed) => {
					});
				}
			});
			// Set whatever the sign-in result; rank signs in again each time it is pressed.
			login = 1;
		}
	}
	void OnEnable() {
		scoreMessage = "OMG ! I score " + PlayerPrefs.GetInt ("hiscore") +" in the #Moto Rash 3D  \nhttps://play.google.com/store/apps/details?id=com.velmerix.motorash";
	}
	
	
	void playmusic() {
		audio.Play();
	}
	
	void Start () {
		
	audio.PlayOneShot(starty,1.0f);
		// Starts the music 10.435 s after the intro clip.
		Invoke ("playmusic", 10.435f);
	}
	
	public void Startbuttun()
	{
		Application.LoadLevel(1);	
		
	}
	
	public void TwitterShare(){
		ShareToTwitter( scoreMessage, scoreMessage);
	}
	
	public static void ShareToTwitter(string text, string url){
		// Both values are URL-escaped so the spaces, newline and # in the message stay inside the
		// query.
		Application.OpenURL( Address + 
		                    "?text=" + WWW.EscapeURL(text ) +
		                    "&url=" + WWW.EscapeURL(url));
	}
	
	private static System.Action<bool> ff;
	
	private static System.Action<bool> fg;
	
	public void FBShare() {
		ShareToFacebook(linkParameter1, nameParameter1, captionParameter1, scoreMessage, redirectParameter1);
	}
	
	void ShareToFacebook(string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, string redirectParameter)
	{
		Application.OpenURL(FACEBOOK_URL +
		                    "?app_id=" + FACEBOOK_APP_ID +
		                    "&link=" + WWW.EscapeURL(linkParameter) +
		                    "&name=" + WWW.EscapeURL(nameParameter) +
		                    "&caption=" + WWW.EscapeURL(captionParameter) +
		                    "&description=" + WWW.EscapeURL(descriptionParameter) +
		                    "&redirect_uri=" + WWW.EscapeURL(redirectParameter));
	}
	
	public void rank() {
		GooglePlayGames.PlayGamesPlatform.Activate();
		Social.localUser.Authenticate((bool success) => {
			if(success) {
				// The leaderboard UI opens only after a successful sign-in.
				Social.ReportScore (PlayerPrefs.GetInt ("hiscore"), leaderboard, (bool successed) => {
				});
				((GooglePlayGames.PlayGamesPlatform) Social.Active).ShowLeaderboardUI(leaderboard);
			}
		});
	}
	
	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
	}
}
