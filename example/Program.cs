// The host's part that the engine does in the game: builds one scene with the scripts on its
// objects, then plays it from standard input, a command a line (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Holds every object Build makes, keyed by name. Make replaces an entry with the same name.
	/// Entries stay here after the engine destroys them, so "where" can still find an object and
	/// report it as gone.
	/// </summary>
	[System.NonSerialized]
	public static Dictionary<string, GameObject> scene = new Dictionary<string, GameObject>();

	public static void Main()
	{
		// The scene is built before any input is read. No script has started yet, because Start
		// runs only on the first "wait" step.
		Build();
		string line;
		// Reading stops at end of input. A blank line reaches Run and does nothing.
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>
	/// Registers the new object under its name, replacing any earlier entry, so commands and tests
	/// can reach it by name.
	/// </summary>
	static GameObject Make(string name, string tag = "Untagged")
	{
		GameObject made = new GameObject(name);
		made.tag = tag;
		return scene[name] = made;
	}

	/// <summary>A fresh scene: what an earlier call built leaves it first.</summary>
	public static void Build()
	{
		// Only objects made through Make are destroyed here. Clones made by Instantiate are not in
		// this dictionary.
		foreach (GameObject old in scene.Values)
			UnityEngine.Object.Destroy(old);
		scene.Clear();

		// SaveLoadScript first, so the stored settings are read before MusicManager looks at them.
		GameObject game = Make("Game");
		game.AddComponent<SaveLoadScript>();
		game.AddComponent<ShowAdOnStart>().gameId = "example";
		MusicManager music = game.AddComponent<MusicManager>();
		music.myAudio = game.AddComponent<AudioSource>();
		music.bmgMain = new AudioClip { name = "bmgMain" };
		music.bmgSaloon = new AudioClip { name = "bmgSaloon" };
		music.bmgMission = new AudioClip { name = "bmgMission" };
		music.bmgRace = new AudioClip { name = "bmgRace" };

		Make("Main Camera", "MainCamera").AddComponent<Camera>();

		GameObject player = Make("Player", "Player");
		player.AddComponent<CharacterController>();
		player.AddComponent<Collider>();
		player.AddComponent<FPSWalker>();

		GameObject train = Make("Train");
		train.AddComponent<Collider>();
		TrainManager manager = train.AddComponent<TrainManager>();
		manager.exitDoor = Make("ExitDoor");
		manager.DoorLocation = Make("DoorLocation");
		manager.DoorLocation.transform.position = new Vector3(200, 0, 50);
		manager.DoorLocation.transform.rotation = Quaternion.Euler(0, 180, 0);
		manager.tmpflag = Make("Flag");
		manager.enemySpawnerPos = new Vector3(200, 0, 80);
		manager.enemySpawner = Make("EnemySpawner");
		manager.fadeScreen = Make("FadeScreen");
		manager.RewardPref = Make("Reward");

		// Both chests share the same particle and open-chest objects.
		GameObject particle = Make("Particle"), openChest = Make("OpenChest");
		foreach (string name in new[] { "Chest", "Chest2" })
		{
			GameObject chest = Make(name);
			chest.AddComponent<Collider>();
			TreChestScript script = chest.AddComponent<TreChestScript>();
			script.particle = particle;
			script.OpenTresurePref = openChest;
		}
		// Only Chest2 is changed. Chest keeps the script's own giveCash.
		scene["Chest2"].GetComponent<TreChestScript>().giveCash = 250;

		Make("Tree").AddComponent<TreeScr>();
	}

	/// <summary>
	/// Throws instead of returning null, so an unknown name ends the command in Run's catch as one
	/// "cannot" line.
	/// </summary>
	static GameObject Find(string name) => scene.TryGetValue(name, out GameObject found) ? found : throw new ArgumentException("no object " + name);

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	static string Show(Vector3 v) => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", v.x, v.y, v.z);

	/// <summary>Runs one command line; what cannot be done prints one line saying so.</summary>
	public static void Run(string line)
	{
		// Empty entries are dropped, so repeated spaces don't shift the arguments. The arguments
		// are rejoined with single spaces, so a name with a space such as "Main Camera" survives.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = string.Join(" ", words.Skip(1));
		try
		{
			// A blank line has no first word, so FirstOrDefault gives null.
			switch (words.FirstOrDefault())
			{
			case null:
				break;
			case "wait":
				// PlayerLoop.Run rounds the time to 0.02 s steps. For example, "wait 0.3" runs 15
				// steps.
				PlayerLoop.Run(Number(rest));
				break;
			case "axis":
			case "button":
				// Both commands hold a value until it is changed. A button counts as pressed while
				// its value is not 0.
				Input.Hold(words[1], Number(words[2]));
				break;
			case "turn":
				// The name is every word between the command and the last word, and the last word
				// is the yaw in degrees. "turn Main Camera 90" sets Main Camera to (0, 90, 0),
				// replacing any other rotation.
				Find(string.Join(" ", words[1..^1])).transform.rotation = Quaternion.Euler(0, Number(words[^1]), 0);
				break;
			case "enter":
			case "stay":
				GameObject touched = Find(rest);
				if (touched.GetComponent<Collider>().enabled)
					touched.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerStay", scene["Player"].GetComponent<Collider>());
				break;
			case "set":
			case "get":
				string[] names = words[1].Split('.');
				// The plain name is looked up first among the game scripts, then in UnityEngine.
				// So "GameInit.Money" and "Time.timeScale" both resolve. Only public static fields
				// are found.
				Type type = typeof(GameInit).Assembly.GetType(names[0]) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + names[0]);
				FieldInfo field = type?.GetField(names[^1], BindingFlags.Public | BindingFlags.Static);
				if (field == null)
					Console.WriteLine("no field " + words[1]);
				else if (words[0] == "set")
					field.SetValue(null, Convert.ChangeType(string.Join(" ", words.Skip(2)), field.FieldType, CultureInfo.InvariantCulture));
				else
					Console.WriteLine(words[1] + " = " + Convert.ToString(field.GetValue(null), CultureInfo.InvariantCulture));
				break;
			case "where":
				GameObject seen = Find(rest);
				// GameObject.Find searches the engine's own list. A destroyed object is no longer
				// there, so a different result means "gone".
				string state = GameObject.Find(rest) != seen ? "gone" : seen.activeSelf ? "active" : "inactive";
				Console.WriteLine(rest + " at " + Show(seen.transform.position) + " angles " + Show(seen.transform.rotation.eulerAngles) + " " + state);
				break;
			default:
				Console.WriteLine("unknown command " + words[0]);
				break;
			}
		}
		catch (Exception e)
		{
			// Script methods run through reflection, which wraps their exceptions. The inner
			// exception carries the script's own message.
			Console.WriteLine("cannot " + line + ": " + (e.InnerException ?? e).Message);
		}
	}
}
