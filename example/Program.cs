// The host's part of the engine: it builds the scenes as the engine's scene files would, runs the
// frames and reads typed commands (see README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	/// <summary>
	/// Maps each name the click command accepts to the object whose activeInHierarchy decides
	/// whether it can be clicked, and to the action the click runs. Load empties it, so only the
	/// current scene's buttons answer.
	/// </summary>
	static readonly Dictionary<string, (GameObject shown, Action press)> buttons = new Dictionary<string, (GameObject, Action)>();
	/// <summary>
	/// The first six names become pickup tags in Game (Take(6) leaves out missile2, which gets a
	/// separate pool), and all seven become inactive children of the rider's body, in this order.
	/// </summary>
	static readonly string[] weapons = { "baseballbat", "chain", "axe", "hockey", "missile", "sword", "missile2" };

	public static void Main() {
		Load(0);
		string line;
		// Reading stops at the end of input or once a script calls Application.Quit.
		while (!Application.quitting && (line = Console.ReadLine()) != null) {
			Command(line);
		}
	}

	/// <summary>
	/// Clearing first drops the old scene's objects, pending invokes and contacts. Begin comes
	/// last, so Awake and OnEnable see every field already wired. Any level other than 0 builds the
	/// game. Setting the loader lets Application.LoadLevel from a script rebuild the scene at the
	/// end of the current Frame.
	/// </summary>
	public static void Load(int level) {
		Engine.Clear();
		buttons.Clear();
		Application.loader = Load;
		if (level == 0) {
			Menu();
		} else {
			Game();
		}
		Engine.Begin();
	}

	public static void Command(string line) {
		// Empty entries are dropped so repeated spaces are harmless. A line with one word gives
		// the empty string as its argument, and a blank line gives no first word, which falls
		// through to the default branch.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1] : "";
		switch (words.FirstOrDefault()) {
		// If the count is not a number the guard fails and the line is reported as unknown. The
		// loop also stops early once a frame quits the program.
		case "frames" when int.TryParse(arg, out int count):
			for (int i = 0; i < count && !Application.quitting; i++) {
				Engine.Frame();
			}
			break;
		// A press counts as down for only one frame because Frame clears that set at its end, so a
		// frame is run at once for GetKeyDown to see it. A release runs no frame.
		case "press" when Enum.TryParse(arg, out KeyCode key):
			Input.Press(key);
			Engine.Frame();
			break;
		case "release" when Enum.TryParse(arg, out KeyCode key):
			Input.Release(key);
			break;
		case "click":
			// The button must belong to the current scene and be shown. For example, fire stays
			// hidden until a script activates it, and playagain only shows once the game-over
			// panel does. The action runs directly, then one frame.
			if (buttons.TryGetValue(arg, out var button) && button.shown.activeInHierarchy) {
				button.press();
				Engine.Frame();
			} else {
				Console.WriteLine("no button " + arg + " is showing");
			}
			break;
		case "show":
			show();
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	static void show() {
		// Only the game scene has a rider, so the fire lookup below, which is registered in Game,
		// cannot miss here.
		BikeandPlayerControl ride = Engine.objects.Select(g => g.GetComponent<BikeandPlayerControl>()).FirstOrDefault(c => c != null);
		if (ride != null) {
			Console.WriteLine("score " + BikeandPlayerControl.score + ", kills " + BikeandPlayerControl.kills);
			Console.WriteLine("rider at " + ride.transform.position);
			Console.WriteLine("fire button " + (buttons["fire"].shown.activeInHierarchy ? "showing" : "hidden"));
		}
		// Instantiate appends (Clone), so this lists the active spawned copies and not the
		// inactive templates they come from.
		foreach (GameObject g in Engine.objects.Where(g => g.name.EndsWith("(Clone)") && g.activeInHierarchy)) {
			Console.WriteLine(g.name + " at " + g.transform.position);
		}
		// GUI.boxes holds what the last frame's OnGUI drew. This matches the texture name set on
		// the nitro bar, and prints the visible height that its group leaves.
		foreach (var box in GUI.boxes.Where(b => b.image.name == "nitro full")) {
			Console.WriteLine("nitro bar " + box.visible.height);
		}
		foreach (Text text in Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Text>()).Where(t => t != null)) {
			Console.WriteLine(text.text);
		}
	}

	/// <summary>
	/// The parent is set before the position, so the position given is in world space: the setter
	/// subtracts the parent's position. SetActive comes last, and before Begin it only sets the
	/// flag.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true, Vector3 position = default) {
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent?.transform;
		g.transform.position = position;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Scale doubles as the collider's size. centerz is in units of scale: the MARK box with z
	/// scale 800 and center 0.5 has its middle 400 ahead and a half-length of 400, so it covers the
	/// rider's z up to 800 ahead.
	/// </summary>
	static GameObject Box(GameObject g, float x, float y, float z, float centerz = 0) {
		g.transform.localScale = new Vector3(x, y, z);
		g.AddComponent<BoxCollider>().center = new Vector3(0, 0, centerz);
		return g;
	}

	/// <summary>
	/// A second button with the same name replaces the first.
	/// </summary>
	static GameObject Button(string name, Action press, GameObject parent = null, bool active = true) {
		GameObject g = Make(name, parent, active: active);
		buttons[name] = (g, press);
		return g;
	}

	/// <summary>
	/// Builds 13 children, Part0 to Part12, each with a MeshRenderer. Both the player's body and
	/// each enemy bike get a set.
	/// </summary>
	static GameObject[] Parts(GameObject parent) {
		return Enumerable.Range(0, 13).Select(i => Make("Part" + i, parent)).Select(g => { g.AddComponent<MeshRenderer>(); return g; }).ToArray();
	}

	/// <summary>
	/// The result carries only a name, which the sound and texture logs print.
	/// </summary>
	static T Named<T>(string name) where T : UnityEngine.Object, new() {
		return new T { name = name };
	}

	static void Menu() {
		GameObject camera = Make("Main Camera", null, "MainCamera", true, new Vector3(0, 1, -10));
		camera.AddComponent<AudioSource>().clip = Named<AudioClip>("music");
		MainScreen menu = camera.AddComponent<MainScreen>();
		menu.starty = Named<AudioClip>("intro");
		menu.leaderboard = "HISCORE_LEADERBOARD_ID";
		menu.leaderboard2 = "KILLS_LEADERBOARD_ID";
		GameObject splash = Make("Splash");
		splash.AddComponent<Image>();
		splash.AddComponent<SplashControl>();
		Button("start", menu.Startbuttun);
		Button("twitter", menu.TwitterShare);
		Button("facebook", menu.FBShare);
		Button("rank", menu.rank);
	}

	static void Game() {
		// The rider, tagged Player, is a child of a root tagged player. Its 3 by 3 by 4 box is
		// what touches pickups and enemies.
		GameObject rider = Box(Make("Rider", Make("Player", null, "player"), "Player"), 3, 3, 4);
		BikeandPlayerControl ride = rider.AddComponent<BikeandPlayerControl>();
		ControlBox boxy = rider.AddComponent<ControlBox>();
		GameObject body = Make("Body", rider);
		body.AddComponent<Animator>();
		PlayerControl pc = body.AddComponent<PlayerControl>();
		pc.PowerUp = weapons.Select(w => Make(w, body, active: false)).ToArray();
		pc.Parts = Parts(body);
		pc.red = Named<Texture>("red");
		pc.green = Named<Texture>("green");
		pc.blue = Named<Texture>("blue");
		pc.yellow = Named<Texture>("yellow");
		pc.controller = ride;
		pc.controlbox = boxy;
		// Both scripts share this one PlayerControl.
		ride.playercontrol = boxy.playercontrol = pc;

		GameObject area = Box(Make("ThrowArea", rider), 1, 1, 1, 0.5f);
		ThrowArea throwarea = area.AddComponent<ThrowArea>();
		throwarea.player = rider;
		throwarea.child = Make("AreaMesh", area);
		throwarea.child.AddComponent<MeshRenderer>();
		throwarea.smoothness = 400;
		throwarea.boxy = boxy;
		ride.throwarea = boxy.throwarea = throwarea;
		// The fire button has no parent and starts hidden, so only its own flag decides whether
		// click finds it.
		boxy.button = Button("fire", pc.fire, null, false);
		// The three thrown objects start inactive at the root, outside the rider, so moving them
		// does not move with the rider.
		boxy.weapon = Thrown("Weapon", "ThrowWeapon", rider);
		boxy.rocket = Thrown("Missile", "ThrowMisssle", rider);
		boxy.rocket2 = Thrown("BigMissile", "ThrowMissile2", rider);

		ProgressBar bar = Make("Nitro").AddComponent<ProgressBar>();
		bar.progressBarEmpty = Named<Texture2D>("nitro empty");
		// show finds the nitro bar by this exact name.
		bar.progressBarFull = Named<Texture2D>("nitro full");
		ride.progressbar = bar;
		GameObject image = Make("NitroImage");
		image.AddComponent<MeshRenderer>();
		image.AddComponent<Expand>();
		image.AddComponent<NItroimagecontrol>().particle = Make("Particle", image, active: false);

		// The followers start at these offsets from the rider, which starts at the origin.
		ride.cam = Follow("Main Camera", "MainCamera", rider, new Vector3(0, 8, -20)).AddComponent<Animator>();
		Follow("Background", "Background", rider, new Vector3(0, 0, 500));
		Box(Follow("Destroyer", "Destroyer", rider, new Vector3(0, 0, -60)), 40, 40, 10);
		Box(Follow("Check", "Check", rider, new Vector3(0, 0, 40)), 20, 10, 10).AddComponent<Detection>();
		// The MARK box reaches from the rider to 800 ahead, by the centerz example at Box.
		ride.mark = Box(Follow("MARK", "MARK", rider, new Vector3(0, 0, 0)), 3, 3, 800, 0.5f);
		Make("Shadow").AddComponent<ShadowFollow>().player = rider;
		Make("FrontTyre", rider).AddComponent<RotateTyre>();
		Make("BackTyre", rider, "Tyre2").AddComponent<RotateTyre>();

		MovingTrack track = Make("Track").AddComponent<MovingTrack>();
		track.player = rider.transform;
		track.road1 = Make("Road1");
		track.sand1 = Make("Sand1", active: false);
		track.trans = Make("Trans", active: false);
		// Road2 and Sand2 start 1075 ahead of the first road pieces.
		track.road2 = Make("Road2", position: new Vector3(0, 0, 1075));
		track.sand2 = Make("Sand2", active: false, position: new Vector3(0, 0, 1075));
		track.mountainroad = Make("MountainRoad");
		track.mountainroad2 = Make("MountainRoad2", active: false);
		foreach (float z in new[] { 0f, 600f }) {
			TrackMover hills = Make("Hills", position: new Vector3(0, 0, z)).AddComponent<TrackMover>();
			hills.player = rider.transform;
			hills.y = 600;
			hills.z = 1200;
		}

		PowerUps spawner = Make("Spawner", rider).AddComponent<PowerUps>();
		// Nine templates: six weapon pickups and three nitro ones. Each stays inactive, and its
		// tag is the one the rider's trigger switch tests.
		spawner.Powers = weapons.Take(6).Concat(new[] { "nitro", "nitro", "nitro" }).Select(Pickup).ToArray();
		spawner.PooledAmount = 2;
		spawner.Enemies = new[] { Truck(), Car() };
		spawner.PooledAmountEnemy = 7;
		spawner.EnemiesBike = new[] { Bike() };
		spawner.PooledAmountBike = 5;
		spawner.Missile2 = new[] { Pickup("missile2") };

		// The Rigidbody makes the engine move this object by its velocity each frame.
		EnemyScript chaser = Make("Chaser", position: new Vector3(-20, 10, 0)).AddComponent<EnemyScript>();
		chaser.gameObject.AddComponent<Rigidbody>();
		chaser.player = rider.transform;
		chaser.speed = 10;

		// The panel starts hidden and parents both buttons, so playagain and exit only answer
		// clicks after something activates the panel.
		GameObject panel = Make("GameOver", active: false);
		GameOver over = panel.AddComponent<GameOver>();
		over.score = Make("Score", panel).AddComponent<Text>();
		over.death = Make("Kills", panel).AddComponent<Text>();
		over.highscore = Make("HiScore", panel).AddComponent<Text>();
		over.highscore.gameObject.AddComponent<High_Score>();
		Button("playagain", over.play_again, panel);
		Button("exit", over.exit_game, panel);
		ride.gameover = panel;
	}

	static GameObject Follow(string name, string tag, GameObject rider, Vector3 position) {
		GameObject g = Make(name, null, tag, true, position);
		g.AddComponent<PlayerFollow>().player = rider;
		return g;
	}

	static GameObject Thrown(string name, string tag, GameObject rider) {
		// A 1 by 1 by 1 box centered half a unit ahead reaches from the object's z to one unit
		// ahead.
		GameObject g = Box(Make(name, null, tag, false), 1, 1, 1, 0.5f);
		ThrowArea2 flight = g.AddComponent<ThrowArea2>();
		flight.player = rider;
		flight.smoothness = 600;
		return g;
	}

	static GameObject Pickup(string tag) {
		GameObject g = Box(Make(tag + " pickup", null, tag, false), 3, 3, 3);
		g.AddComponent<RotateEquip>();
		g.AddComponent<PowerUpsDisable>();
		return g;
	}

	static GameObject Blast(GameObject parent) {
		GameObject g = Make("BlastArea", parent, "Blastarea", false);
		g.AddComponent<SphereCollider>();
		g.AddComponent<Expansion>();
		return g;
	}

	static GameObject Truck() {
		// The truck itself carries the Enemy tag, so touching it makes the rider crash.
		GameObject g = Box(Make("Truck", null, "Enemy", false), 6, 8, 20);
		g.AddComponent<AudioSource>();
		TruckMoving truck = g.AddComponent<TruckMoving>();
		truck.anime = g.AddComponent<Animator>();
		truck.blast = Named<AudioClip>("blast");
		truck.fire = Make("Fire", g, active: false);
		truck.shadow = Make("Shadow", g);
		truck.blastarea = Blast(g);
		return g;
	}

	static GameObject Car() {
		GameObject g = Make("Car", null, "Untagged", false);
		g.AddComponent<AudioSource>();
		animatedcar car = g.AddComponent<animatedcar>();
		car.anime = g.AddComponent<Animator>();
		car.blast = Named<AudioClip>("blast");
		// On the car only the child hit box is tagged Enemy, and its target points back to the
		// car. When the car is copied, the engine moves these references to the copied objects.
		Destroyer hit = Box(Make("HitBox", g, "Enemy"), 6, 6, 12).AddComponent<Destroyer>();
		hit.target = g;
		hit.fire = Make("Fire", g, active: false);
		hit.shadow = Make("Shadow", g);
		hit.blastarea = Blast(g);
		return g;
	}

	static GameObject Bike() {
		// A center of -0.5 on a length of 150 puts the box from 150 behind the bike up to the bike
		// itself.
		GameObject g = Box(Make("Bike", null, "Untagged", false), 6, 4, 150, -0.5f);
		EnemyMover mover = g.AddComponent<EnemyMover>();
		mover.child = Box(Make("BikeRider", g, "EnemyBike"), 3, 6, 5);
		mover.child.AddComponent<AudioSource>();
		mover.child.AddComponent<Animator>();
		EnemyBike enemy = mover.child.AddComponent<EnemyBike>();
		enemy.bike = g;
		enemy.bataudio = Named<AudioClip>("bat");
		enemy.swordclip = Named<AudioClip>("sword");
		enemy.missileclip = Named<AudioClip>("missile");
		enemy.blastarea = Blast(g);
		mover.findy = mover.child.AddComponent<FindTarget>();
		mover.findy.greenbox = Make("Marker", mover.child, active: false);
		// The same object serves as the finder's shadow and the mover's player shadow.
		mover.findy.shadow = mover.playershadow = Make("RiderShadow", g, active: false);
		mover.fire = Make("Fire", g, active: false);
		mover.shadow = Make("Shadow", g);
		mover.bikeshadow = Make("BikeShadow", g, active: false);
		mover.Parts = Parts(g);
		mover.red = Named<Texture>("red");
		mover.green = Named<Texture>("green");
		mover.blue = Named<Texture>("blue");
		mover.yellow = Named<Texture>("yellow");
		return g;
	}
}
