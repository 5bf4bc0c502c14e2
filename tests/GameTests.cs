/*
 * Drives the game scene through the command runner inherited from Play. Each test loads a level,
 * takes pooled inactive objects and puts them in lanes at distances ahead of the rider with Place,
 * then advances frames. It asserts on positions, the static BikeandPlayerControl counters and the
 * text the game prints. Child and At are name lookups over Engine.objects, and a missing name
 * makes First throw, which fails the test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play {
	/// <summary>
	/// Matches the name only among direct children of the given parent, so equally named objects
	/// elsewhere in the scene are skipped.
	/// </summary>
	static GameObject Child(GameObject parent, string name) {
		return Engine.objects.First(g => g.name == name && g.transform.parent == parent.transform);
	}

	static Vector3 At(string name) {
		return Find(name).transform.position;
	}

	[Fact]
	public void RiderRidesAndSteersInsideTheRoad() {
		// These counters are static and outlive earlier tests, so they are seeded with non-zero
		// values to show that loading resets kills.
		BikeandPlayerControl.score = 5;
		BikeandPlayerControl.kills = 3;
		Load(2);
		Assert.Equal(0, BikeandPlayerControl.kills);
		// After 59 frames of RightArrow, x sits at 13, so steering stops at the road edge instead
		// of drifting further.
		Run("press RightArrow", "frames 59");
		Assert.Equal(13, At("Rider").x);
		Assert.Equal(360, At("Rider").z, 1);
		Assert.Equal(60, BikeandPlayerControl.score);
		// RightArrow is released first, so only LeftArrow acts. Ninety-nine frames bring x to -13,
		// the mirror of the right-hand limit.
		Run("release RightArrow", "press LeftArrow", "frames 99");
		Assert.Equal(-13, At("Rider").x);
	}

	[Fact]
	public void FollowersKeepUp() {
		Load(1);
		Run("frames 105");
		Vector3 rider = At("Rider");
		// The vectors are compared as formatted text, not as exact float components.
		Assert.Equal((rider + new Vector3(0, 8, -20)).ToString(), At("Main Camera").ToString());
		Assert.Equal(new Vector3(0.2f, 0, rider.z + 500).ToString(), At("Background").ToString());
		// Road1 is expected at z 2150 with no MountainRoad object, and two Hills objects at 1200
		// and 600, in Engine.objects order.
		Assert.Equal(2150, At("Road1").z);
		Assert.DoesNotContain(Engine.objects, g => g.name == "MountainRoad");
		Assert.Equal(new[] { 1200f, 600f }, Engine.objects.Where(g => g.name == "Hills").Select(g => g.transform.position.z));
		// Each tyre must have turned, the front one about z and the back one about x.
		Assert.NotEqual(0, Find("FrontTyre").transform.eulerAngles.z);
		Assert.NotEqual(0, Find("BackTyre").transform.eulerAngles.x);
	}

	[Fact]
	public void SpawnerPlacesPickupsAndEnemiesAhead() {
		Load(1);
		// The pickup starts 100 units behind the rider. Until returning false means it is still
		// active after all 899 frames, and it must be gone two frames later.
		GameObject pickup = Place("sword pickup(Clone)", 0, -1, -100);
		var seen = new HashSet<string>();
		Assert.False(Until(() => {
			// The placed pickup is excluded, and every other pickup kind is counted under one key.
			foreach (GameObject g in Engine.objects.Where(g => g.name.EndsWith("(Clone)") && g.activeSelf && g != pickup)) {
				seen.Add(g.name.EndsWith("pickup(Clone)") ? "pickup" : g.name);
				// Each active truck and car must sit in one of the lanes at x -10, 0 or 10. Other
				// clones are not checked.
				Assert.True(g.name != "Truck(Clone)" && g.name != "Car(Clone)" || new[] { -10f, 0, 10 }.Contains(g.transform.position.x));
			}
			return !pickup.activeSelf;
		}, 899));
		// Ordinal ordering puts the capitalised clone names before "pickup".
		Assert.Equal(new[] { "Bike(Clone)", "Car(Clone)", "Truck(Clone)", "pickup" }, seen.OrderBy(n => n, System.StringComparer.Ordinal));
		Run("frames 2");
		Assert.False(pickup.activeSelf);
	}

	[Fact]
	public void EnemyBikesRideAndDieOnCrash() {
		Load(1);
		// far rides alone in lane 10. near is 40 units ahead in the rider's lane, so it crashes
		// into him. ahead and behind share lane -10, two units apart.
		GameObject far = Place("Bike(Clone)", 10, -2.9459f, 300);
		GameObject near = Place("Bike(Clone)", 0, -2.9459f, 40);
		GameObject ahead = Place("Bike(Clone)", -10, -2.9459f, 302);
		GameObject behind = Place("Bike(Clone)", -10, -2.9459f, 300);
		float z = far.transform.position.z;
		string crash = Run("frames 30");
		// far gains 120 units of z in 30 frames, which is 4 units per frame.
		Assert.Equal(z + 120, far.transform.position.z, 1);
		// The bike that started behind must finish more than 10 units in front of the one that
		// started 2 units ahead of it.
		Assert.True(behind.transform.position.z - ahead.transform.position.z > 10);
		Assert.Contains("BikeRider: sound bat", crash);
		Assert.Contains("BikeRider: animation dead", crash);
		// The crashed bike keeps its shadow at first and is deactivated within 120 frames. A crash
		// does not count as a kill.
		Assert.True(Child(near, "RiderShadow").activeSelf);
		Assert.True(Until(() => !near.activeSelf, 120));
		Assert.Equal(0, BikeandPlayerControl.kills);
	}

	[Fact]
	public void TrucksAndCarsSlowBehindOthersAndVanishBehind() {
		Load(1);
		// Two trucks 10 units apart in lane -10, and a car level with the rider in lane 10.
		GameObject ahead = Place("Truck(Clone)", -10, 0, 310);
		GameObject behind = Place("Truck(Clone)", -10, 0, 300);
		GameObject car = Place("Car(Clone)", 10, 0, 0);
		float z = ahead.transform.position.z;
		Run("frames 2");
		// The lead truck moves 7.7 units in 2 frames, 3.85 per frame, checked to three decimals.
		Assert.Equal(z + 7.7f, ahead.transform.position.z, 3);
		Run("frames 38");
		// Within 40 frames the car, which fell behind the rider, is gone, while the truck ahead
		// stays active.
		Assert.False(car.activeSelf);
		Assert.True(ahead.activeSelf);
	}

	[Fact]
	public void ChaserIsPushedTowardTheRider() {
		Load(1);
		Run("frames 30");
		Vector3 chaser = At("Chaser");
		// A precision of 0 compares the angle after rounding to whole degrees.
		Assert.Equal(-116.57f, Find("Chaser").transform.eulerAngles.z, 0);
		Assert.True(chaser.x > -20 && chaser.y < 10);
	}

	[Fact]
	public void CheckAreaLogsWhatEntersIt() {
		Load(1);
		// The truck 60 units ahead in lane 10 must reach the area within 5 frames. The asserted
		// lines are the printed text exactly.
		Place("Truck(Clone)", 10, 0, 60);
		string log = Run("frames 5");
		Assert.Contains("other.gameobject.tagEnemy", log);
		Assert.Contains("other.gameobjectTruck(Clone) (UnityEngine.GameObject)", log);
	}

	[Fact]
	public void PickupShowsTheWeaponOnTheRider() {
		Load(1);
		// The pickup is in the rider's lane 20 units ahead. Within 4 frames it is taken and the
		// axe shows. MARK appears only after 6 more frames.
		GameObject pickup = Place("axe pickup(Clone)", 0, -1, 20);
		string pick = Run("frames 4");
		Assert.Contains("Body: animation Pick", pick);
		Assert.False(pickup.activeSelf);
		Assert.True(Find("axe").activeSelf);
		Assert.False(Find("MARK").activeSelf);
		Run("frames 6");
		Assert.True(Find("MARK").activeSelf);
	}

	[Fact]
	public void NitroFillsTheBarThatTheMouseDrains() {
		Load(1);
		// Holding Mouse0 for 150 frames leaves the bar at 42.1, and a nitro pickup raises it to
		// 60.
		Run("press Mouse0", "frames 150");
		Assert.Contains("nitro bar 42.1", Run("show"));
		Place("nitro pickup(Clone)", 0, -1, 20);
		Assert.Contains("nitro bar 60", Run("frames 4", "show"));
	}

	[Fact]
	public void CrashEndsInTheGameOverPanelAndSavesTheHiScore() {
		Load(1);
		// Sixty frames pass before a truck placed 40 units ahead in the rider's lane causes the
		// crash.
		Run("frames 60");
		Place("Truck(Clone)", 0, 0, 40);
		string crash = Run("frames 30");
		Assert.Contains("Body: animation Dead", crash);
		Assert.False(Find("ThrowArea").activeSelf);
		// The score is read right after the crash. It must not change over the next 120 frames and
		// must show as both score and hi score.
		int score = BikeandPlayerControl.score;
		string panel = Run("frames 120", "show");
		Assert.Equal(score, BikeandPlayerControl.score);
		Assert.Contains("SCORE : " + score + "\nKILLS : 0\nHI SCORE : " + score, panel);
		// The prefs file stores the key and value separated by a tab.
		Assert.Contains("hiscore\t" + score, File.ReadAllText(prefs));
		// The menu share text carries the saved score, with its spaces escaped as '+'.
		Load(0);
		Assert.Contains("score+" + score + "+in", Run("click twitter"));
	}

	[Fact]
	public void PlayAgainAndExit() {
		Load(1);
		Place("Truck(Clone)", 0, 0, 40);
		// A crash, then 150 frames for the panel, then play again restores ThrowArea and zeroes
		// the score.
		Run("frames 150", "click playagain");
		Assert.True(Find("ThrowArea").activeSelf);
		Assert.Equal(0, BikeandPlayerControl.score);
		Place("Truck(Clone)", 0, 0, 40);
		// Exit fails with a message until the second crash panel is showing. After it works, the
		// menu's MainScreen is on the camera.
		Assert.Contains("no button exit is showing", Run("click exit"));
		Run("frames 150", "click exit");
		Assert.NotNull(Find("Main Camera").GetComponent<MainScreen>());
	}

	[Fact]
	public void ThrownWeaponKillsTheLockedBike() {
		Load(1);
		Place("chain pickup(Clone)", 0, -1, 20);
		GameObject bike = Place("Bike(Clone)", 0, -2.9459f, 300);
		// Fire is not offered 20 frames in. After 40 more frames the bike's rider carries the
		// EnemyMark tag.
		Assert.Contains("no button fire is showing", Run("frames 20", "click fire"));
		Run("frames 40");
		Assert.Equal("EnemyMark", Child(bike, "BikeRider").tag);
		Assert.Contains("Body: animation Throw", Run("click fire"));
		Assert.Contains("BikeRider: animation dead", Run("frames 40"));
		// The throw counts one kill and hides Weapon. The bike vanishes within 240 frames, and a
		// final crash shows KILLS : 1 on the panel.
		Assert.Equal(1, BikeandPlayerControl.kills);
		Assert.False(Find("Weapon").activeSelf);
		Assert.True(Until(() => !bike.activeSelf, 240));
		Place("Truck(Clone)", 0, 0, 40);
		Assert.Contains("KILLS : 1", Run("frames 150", "show"));
	}

	[Fact]
	public void MissileBlowsUpACar() {
		Load(1);
		Place("missile pickup(Clone)", 0, -1, 20);
		GameObject car = Place("Car(Clone)", 0, 0, 150);
		Place("Bike(Clone)", 0, -2.9459f, 350);
		// Fire after 55 frames; the car in the rider's lane 150 units ahead must blow up within 20
		// frames.
		Run("frames 55", "click fire");
		string blast = Run("frames 20");
		Assert.Contains("Car(Clone): sound blast", blast);
		Assert.Contains("Car(Clone): animation blast", blast);
		Assert.True(Child(car, "Fire").activeSelf);
		Assert.True(Until(() => !car.activeSelf, 300));
	}

	[Fact]
	public void BigMissileBlastSpreadsToTheEnemiesNearIt() {
		Load(1);
		Place("missile2 pickup(Clone)", 0, -1, 20);
		GameObject hit = Place("Truck(Clone)", 0, 0, 150);
		GameObject near = Place("Truck(Clone)", 10, 0, 150);
		GameObject car = Place("Car(Clone)", -10, 0, 200);
		Place("Bike(Clone)", 0, -2.9459f, 350);
		// Only hit is in the rider's lane. near shares its z in lane 10, and car is 50 units
		// further on in lane -10, yet all three must show Fire.
		Run("frames 55", "click fire", "frames 40");
		Assert.All(new[] { hit, near, car }, g => Assert.True(Child(g, "Fire").activeSelf));
	}
}
