/*
 * Tests the menu scene, level 0. Menu writes a hi score into the prefs file as a tab-separated
 * line, loads the menu and returns what loading printed. The tests then check the sign-in report,
 * intro and music order, the splash fade, starting the game, the share URLs, the leaderboard and
 * quitting.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play {
	string Menu(int hiscore) {
		File.WriteAllText(prefs, "hiscore\t" + hiscore + "\n");
		return Load(0);
	}

	[Fact]
	public void SignInReportsTheHiScoreOnceAndTheMusicFollowsTheIntro() {
		// The intro plays during the first 626 frames, and music must start only within the next
		// 2.
		string load = Menu(4321) + Run("frames 626");
		Assert.Contains("score 4321 reported to HISCORE_LEADERBOARD_ID", load);
		Assert.Contains("Main Camera: sound intro", load);
		Assert.DoesNotContain("plays music", load);
		Assert.Contains("Main Camera: plays music", Run("frames 2"));
		// MainScreen.login is zeroed only per test by Play's constructor, so a second load in the
		// same test reports nothing.
		Assert.DoesNotContain("reported", Menu(4321));
	}

	[Fact]
	public void SplashFadesAndHidesAfterOneSecond() {
		Menu(0);
		Run("frames 3");
		// Alpha is 0.7 to three decimals after 3 frames. After 60 frames in all, the splash is
		// hidden with alpha back at 1.
		Assert.Equal(0.7f, Find("Splash").GetComponent<Image>().color.a, 3);
		Run("frames 57");
		Assert.False(Find("Splash").activeSelf);
		Assert.Equal(1, Find("Splash").GetComponent<Image>().color.a);
	}

	[Fact]
	public void StartLoadsTheGame() {
		Menu(0);
		Run("click start");
		Assert.True(Find("Rider").activeInHierarchy);
	}

	[Fact]
	public void TwitterShareOpensTheEscapedTweet() {
		Menu(77);
		string url = Run("click twitter");
		// The text is URL-escaped: spaces become '+', '#' becomes %23, and escapes use lowercase
		// hex.
		Assert.StartsWith("open http://twitter.com/intent/tweet?text=OMG+!+I+score+77+in+the+%23", url);
		Assert.Contains("%0ahttps%3a%2f%2fplay.google.com%2fstore%2fapps%2fdetails%3fid%3d", url);
		Assert.Contains("&url=OMG+!+I+score+77", url);
	}

	[Fact]
	public void FacebookShareOpensTheFeedDialog() {
		Menu(78);
		string url = Run("click facebook");
		Assert.StartsWith("open http://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=http%3a%2f%2fwww.facebook.com&name=", url);
		Assert.Contains("&caption=Hey+Check+this+out&description=OMG+!+I+score+78", url);
		Assert.Contains("&redirect_uri=http%3a%2f%2fwww.facebook.com", url);
	}

	[Fact]
	public void RankShowsTheLeaderboardOnlyWhenSignedIn() {
		Menu(987654);
		Assert.Contains("leaderboard HISCORE_LEADERBOARD_ID: best 987654", Run("click rank"));
		// With this variable set, sign-in declines and rank shows no leaderboard. Play's
		// constructor clears it for the next test.
		System.Environment.SetEnvironmentVariable("PLAYGAMES_DECLINE", "1");
		Assert.DoesNotContain("leaderboard", Run("click rank"));
	}

	[Fact]
	public void EscapeQuits() {
		Menu(0);
		Assert.Contains("the program quits", Run("press Escape"));
		Assert.True(Application.quitting);
	}
}
