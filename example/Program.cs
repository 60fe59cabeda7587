// The start. It plays the engine's part, as Unity would: it builds a scene's objects from the real scripts
// on the engine stand-in (stubs/), wires their fields as the scene file would, runs one second of frames,
// then reads events from standard input, one a line: "wait S", "click M" (the button whose handler is M),
// and "OnTriggerEnter A B", "OnTriggerStay A B", "OnTriggerExit A B" or "OnCollisionEnter A B" (the
// physics message to object A about object B). What happens is what the stand-in writes.
// Usage: dotnet run --project example -- Splash|FirstPerson|GamePlayss [KEY=VALUE ...]
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	static readonly string[] messages = { "OnTriggerEnter", "OnTriggerStay", "OnTriggerExit", "OnCollisionEnter" };

	public static void Main (string[] args)
	{
		if (!Start (args)) {
			Console.Error.WriteLine ("usage: dotnet run --project example -- Splash|FirstPerson|GamePlayss [KEY=VALUE ...]");
			return;
		}
		Engine.Step (60);
		for (string line; (line = Console.ReadLine ()) != null;)
			if (!Handle (line))
				Console.Error.WriteLine ("can't read: " + line);
	}

	/// <summary>A fresh app start: stores what the game saved earlier (charactorname is the garage's choice), then builds the scene.</summary>
	public static bool Start (params string[] args)
	{
		Engine.Reset ();
		foreach (var pair in args.Skip (1).Select (a => a.Split ('='))) {
			if (pair[0] == "charactorname")
				UIManager.charactorname = pair[1];
			else
				PlayerPrefs.SetInt (pair[0], int.Parse (pair[1]));
		}
		return args.Length > 0 && Load (args[0]);
	}

	public static bool Handle (string line)
	{
		var word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 2 && word[0] == "wait" && float.TryParse (word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
			Engine.Step ((int)Math.Round (seconds * 60));
		else if (word.Length == 2 && word[0] == "click")
			foreach (var g in Engine.Live ().ToList ())
				g.SendMessage (word[1]);
		else if (word.Length == 3 && messages.Contains (word[0]) && GameObject.Find (word[1]) is GameObject a && GameObject.Find (word[2]) is GameObject b)
			a.SendMessage (word[0], word[0] == "OnCollisionEnter" ? new Collision { transform = b.transform } : b.GetComponent<Collider> ());
		else
			return false;
		return true;
	}

	static bool Load (string scene)
	{
		// Prefabs lie in an inactive holder: they are not in play, but can be copied.
		var prefabs = Make ("Prefabs");
		prefabs.SetActive (false);
		switch (scene) {
		case "Splash":
			var loader = Make ("Splash");
			loader.AddComponent<splash> ().bar = loader.AddComponent<Image> ();
			return true;
		case "FirstPerson":
			var player = Make ("Player", "Player");
			player.AddComponent<Collider> ();
			Make ("Follow", "Follow", player).AddComponent<Collider> ();
			var camera = Make ("Camera", parent: player);
			camera.AddComponent<raycasthitt> ();
			var gun = Make ("Gun", parent: camera).AddComponent<Gun> ();
			gun.gameObject.AddComponent<Animation> ();
			gun.gameObject.AddComponent<AudioSource> ();
			gun.dust = gun.gameObject.AddComponent<ParticleSystem> ();
			gun.Shot = new AudioClip { name = "Shot" };
			gun.Reload = new AudioClip { name = "Reload" };
			gun.BulletHol = new AudioClip { name = "BulletHol" };
			gun.BuitHol = Make ("BuitHol", parent: prefabs);
			Make ("BulletHoles", z: 10);
			var enemy = Make ("Enemy", "Enemy", Make ("EnemyGroup", z: 10), z: 10);
			enemy.AddComponent<Collider> ();
			enemy.AddComponent<Animation> ();
			enemy.AddComponent<AudioSource> ().enabled = false;
			enemy.AddComponent<EnemyController> ();
			Make ("Adds").AddComponent<Adds> ();
			var levels = Make ("VehicleHandler").AddComponent<VehicleHandler> ();
			levels.Levels = Enumerable.Range (1, 20).Select (n => Make ("Level" + n, parent: prefabs)).ToArray ();
			Wire (levels);
			var canvas = Make ("Canvas");
			canvas.AddComponent<AudioSource> ();
			var screen = canvas.AddComponent<Uimanager> ();
			// On the line the camera looks along, so the enemy is ahead from each.
			screen.posisiton = Enumerable.Range (0, 6).Select (n => Make ("Position" + n, z: -n)).ToArray ();
			screen.Playerss = player;
			Wire (screen, "DeadBlood", "Pauaudialog", "LoadingDialog", "CompleteDialog", "shotgun", "shotgunshotBTN", "pistolbtn");
			return true;
		case "GamePlayss":
			var ui = Make ("Canvas", "CanvasUI");
			ui.AddComponent<RCCDashboardInputs> ();
			ui.AddComponent<AudioSource> ();
			Wire (ui.AddComponent<UIManager> (), "CompleteDialog", "PauseDialog", "Loading", "GameOver", "ScoreAnimation", "GameOverDialog");
			foreach (var n in "1234")
				GameObject.Find ("Charactor" + n).transform.parent = prefabs.transform;
			Make ("Healthbar").AddComponent<Image> ();
			Make ("TraficSpawner", "TraficSpawner");
			var car = Make ("Car");
			car.AddComponent<RCCCarControllerV2> ();
			car.AddComponent<PlayerContoler> ();
			car.AddComponent<Collider> ();
			Make ("Charactor", "Charactor");
			Make ("Passenger", "Passenger", x: 2);
			Make ("Spot1", "ParkingPos", z: 20).AddComponent<Collider> ();
			Make ("Spot2", "ParkingPos", z: 40).AddComponent<Collider> ();
			Make ("TrafficCar", "TrafficCar", x: 5).AddComponent<Collider> ();
			var nodes = new[] { Make ("Node1", "Node", x: 10), Make ("Node2", "Node", x: 16), Make ("Node3", "Node", x: 13, z: 5) };
			foreach (var node in nodes)
				node.AddComponent<Waypoint> ().possibleNodes = nodes.Where (other => other != node).ToArray ();
			nodes[1].GetComponent<Waypoint> ().actionNode = true;
			var light = nodes[2].GetComponent<Waypoint> ();
			light.trafficNode = light.redLight = true;
			var walker = Make ("Pedestrian", x: 10, z: -4);
			walker.AddComponent<Animation> ();
			var ai = walker.AddComponent<AI> ();
			ai.speed = 2;
			ai.doesActions = ai.dontBackTrack = true;
			return true;
		}
		return false;
	}

	static GameObject Make (string name, string tag = "Untagged", GameObject parent = null, float x = 0, float z = 0)
	{
		var g = new GameObject (name) { tag = tag };
		g.transform.position = new Vector3 (x, 0, z);
		g.transform.parent = parent?.transform;
		return g;
	}

	/// <summary>Gives each empty GameObject or Text field of the script a blank object named after the field, hidden where named.</summary>
	static void Wire (MonoBehaviour script, params string[] hidden)
	{
		foreach (var field in script.GetType ().GetFields ())
			if (field.GetValue (script) == null && (field.FieldType == typeof (GameObject) || field.FieldType == typeof (Text))) {
				var g = Make (field.Name);
				field.SetValue (script, field.FieldType == typeof (Text) ? g.AddComponent<Text> () : g);
				g.SetActive (!hidden.Contains (field.Name));
			}
	}
}
