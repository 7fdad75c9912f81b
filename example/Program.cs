// Does the engine's part: builds GameLevel, runs its frames and takes typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {

	static void Main () {
		Load();
		Console.WriteLine(Show());
		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine(Run(line));
		}
	}

	/// <summary>
	/// Only records the load request. The Step that follows clears GameObject.all, calls Build and
	/// sends Start, so Find works as soon as Load returns.
	/// </summary>
	public static void Load () {
		Application.levels["GameLevel"] = Build;
		Application.LoadLevel("GameLevel");
		Step();
	}

	/// <summary>
	/// Every object made here gets a Collider first, which lets touch and push target it by name.
	/// The Spotlight is built without Make and so cannot be a target.
	/// </summary>
	static GameObject Make (string name, string tag, float x, float y, float z, params Type[] parts) {
		GameObject g = new GameObject { name = name, tag = tag };
		g.transform.position = new Vector3(x, y, z);
		g.AddComponent(typeof(Collider));
		foreach (Type part in parts) {
			g.AddComponent(part);
		}
		return g;
	}

	static void Build () {
		Make("Player", "Player", 0.8f, 10, -11.5f, typeof(CharacterMotor), typeof(PlayerReset),
			typeof(PlaySound), typeof(AudioSource), typeof(TrailRenderer), typeof(ObjectPhysics));
		new GameObject { name = "Spotlight", tag = "Spotlight" }.transform.position = new Vector3(0, 15, 0);
		Make("Orb1", "", 0, 3, 0, typeof(OnCollectOrb), typeof(AutoRotate));
		Make("Orb2", "", 6, 9, 4, typeof(OnCollectOrb), typeof(AutoRotate));
		Make("Goal", "", 10, 14, 8, typeof(GameReset));
		Make("Disc", "", 3, 0, 2, typeof(RotateAndPause));
		Make("Box", "", -3, 0, 0, typeof(Rigidbody));
		Make("Crate", "", -6, 0, 0, typeof(Rigidbody)).GetComponent<Rigidbody>().isKinematic = true;
	}

	/// <summary>
	/// Update goes to a copy of the list, so objects made or flagged during it do not disturb the
	/// loop. Flagged objects leave only after all updates, and keys count as released for this one
	/// frame only. A requested level replaces every object, and Start reaches the new ones before
	/// their first Update.
	/// </summary>
	public static void Step () {
		GameObject.all.ToList().ForEach(g => g.SendMessage("Update"));
		Input.released.Clear();
		GameObject.all.RemoveAll(g => g.destroyed);
		if (Application.loading != null) {
			GameObject.all.Clear();
			Application.levels[Application.loading]();
			Application.loading = null;
			GameObject.all.ForEach(g => g.SendMessage("Start"));
		}
	}

	public static GameObject Find (string name) {
		return GameObject.all.FirstOrDefault(g => g.name == name);
	}

	public static string Run (string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = w.FirstOrDefault();
		GameObject player = Find("Player");
		bool named = command == "touch" || command == "push";
		Collider hit = named && w.Length > 1 ? Find(w[1])?.GetComponent<Collider>() : null;
		// Words after the command, and after the target name for touch and push, must all parse as
		// invariant-culture numbers. For push Box 1 0.2 -0.5 the target is Box's collider and v is
		// {1, 0.2, -0.5}.
		float[] v = w.Skip(named ? 2 : 1).Select(s => float.TryParse(s, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
		int frames = 1;
		if (!v.All(float.IsFinite) || named && hit == null) {
			return "cannot use: " + line;
		} else if (w.Length == 1 && Enum.IsDefined(typeof(KeyCode), command)) {
			Input.released.Add(Enum.Parse<KeyCode>(command));
		} else if (command == "touch" && w.Length == 2) {
			hit.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		} else if (command == "push" && w.Length == 5) {
			player.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = hit, moveDirection = new Vector3(v[0], v[1], v[2]) });
		} else if (command == "move" && w.Length == 4) {
			player.transform.position = new Vector3(v[0], v[1], v[2]);
		} else if (command == "wait" && w.Length == 2) {
			// wait 1 runs 50 Steps of 0.02 s and wait 0.02 runs one. Zero or negative times run
			// none and only reshow the state.
			frames = (int)Math.Round(v[0] / Time.deltaTime);
		} else {
			return "cannot use: " + line;
		}
		for (int i = 0; i < frames; i++) {
			Step();
		}
		return Show();
	}

	public static string Show () {
		GameObject player = Find("Player");
		AudioSource sound = player.GetComponent<AudioSource>();
		string shown = string.Join("\n", GameObject.all.Select(g => g.name + " " + g.transform.position + " " + g.transform.rotation + " " + g.GetComponent<Rigidbody>()?.velocity))
			+ $"\njump height {player.GetComponent<CharacterMotor>().jumping.baseHeight}, respawn {player.GetComponent<PlayerReset>().respawnPosition}, trail {player.GetComponent<TrailRenderer>().time}, sound {sound.isPlaying}";
		// Clearing the flag after reporting makes each sound True mean a Play since the previous
		// Show.
		sound.isPlaying = false;
		return shown;
	}
}
