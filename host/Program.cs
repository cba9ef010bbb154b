// The start: a console program standing in for the Unity player. It builds the scenes (Scenes.cs),
// runs the frame loop and reads one command a line from standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	// Time run after each command, so delayed window switches (0.1-0.5 s) show.
	const float SettleSeconds = 0.6f;

	static bool held;
	static Vector2 heldPos;

	// The backend's user table file (kept across starts); null keeps it in memory only.
	public static string BackendUsers;

	public static int Main(string[] args)
	{
		int scene = 0;
		string prefs = null;
		bool backend = true;
		BackendUsers = "backend-users.txt";
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--scene" && i + 1 < args.Length) scene = int.Parse(args[++i]);
			else if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[++i];
			else if (args[i] == "--offline") backend = false;
			else if (args[i] == "--users" && i + 1 < args.Length) BackendUsers = args[++i];
			else { Console.Error.WriteLine("usage: Host [--scene N] [--prefs FILE] [--users FILE] [--offline]   (commands on stdin; see README)"); return 2; }
		}
		Start(scene, prefs, backend);
		Show();

		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
			if (!Command(line)) break;
		}
		return 0;
	}

	// Sets up the player as Main does and loads the first scene (the tests start here too).
	public static void Start(int scene, string prefs, bool backend)
	{
		held = false;
		if (prefs != null) PlayerPrefs.Use(prefs);
		// The web backend answers the menu's server requests in process; --offline leaves it out.
		if (backend) Backend.Start(new BackendSettings { UsersFile = BackendUsers });
		else Backend.Stop();

		Engine.ExecutionOrder.Clear();
		Engine.ExecutionOrder.AddRange(Scenes.ExecutionOrder);
		Engine.SceneBuilder = Scenes.Build;
		if (scene == 2) Scenes.SeedBattlePrefs();
		Engine.LoadScene(scene);
		Settle();
	}

	// One typed line; false ends the program.
	public static bool Command(string line)
	{
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#")) return true;
		int sp = line.IndexOf(' ');
		string cmd = (sp < 0 ? line : line.Substring(0, sp)).ToLowerInvariant();
		string arg = sp < 0 ? string.Empty : line.Substring(sp + 1).Trim();
		Console.WriteLine("> " + line);
		try {
			return Run(cmd, arg);
		} catch (Exception e) {
			Console.WriteLine("! " + e.Message);
			return true;
		}
	}

	// Runs one command; false ends the program.
	static bool Run(string cmd, string arg)
	{
		switch (cmd) {
			case "quit":
				return false;
			case "show":
				Show();
				return true;
			case "look":
				Look();
				return true;
			case "click":
				GUI.Press(arg);
				Frames(1);
				if (!GUI.PressResult) Console.WriteLine("! no button \"" + arg + "\"");
				break;
			case "hold":
				GUI.Hold(arg);
				Frames(1);
				if (!GUI.PressResult) Console.WriteLine("! no button \"" + arg + "\"");
				Show();
				return !Engine.QuitRequested;
			case "release":
				GUI.Hold(null);
				break;
			case "type":
				GUI.Type(arg);
				break;
			case "tilt":
				string[] v = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				Input.SetAcceleration(new Vector3(F(v[0]), F(v[1]), F(v[2])));
				break;
			case "key":
				Input.PressKey(arg);
				break;
			case "wait":
				Run(F(arg));
				Show();
				return !Engine.QuitRequested;
			case "touch":
				Touch(arg);
				break;
			default:
				Console.WriteLine("! commands: click <text>, hold <text>, release, type <text>, touch <object> [began|held|ended], tilt <x> <y> <z>, key <name>, wait <seconds>, show, look, quit");
				return true;
		}
		Settle();
		Show();
		return !Engine.QuitRequested;
	}

	// touch <object name> [began|held|ended]: the centre of the named GUITexture; with no phase, a tap (began, then ended).
	static void Touch(string arg)
	{
		string phase = "tap";
		int sp = arg.LastIndexOf(' ');
		if (sp > 0) {
			string last = arg.Substring(sp + 1).ToLowerInvariant();
			if (last == "began" || last == "held" || last == "ended") { phase = last; arg = arg.Substring(0, sp); }
		}
		GameObject go = GameObject.Find(arg);
		if (go == null || go.guiTexture == null) throw new Exception("no GUITexture object \"" + arg + "\"");
		Rect r = go.guiTexture.pixelInset;
		Vector3 p = go.transform.position;
		Vector2 pos = new Vector2(p.x * Screen.width + r.x + r.width / 2f, p.y * Screen.height + r.y + r.height / 2f);
		if (phase == "ended") {
			held = false;
			Input.SetTouch(pos, TouchPhase.Ended);
			Frames(1);
			Input.ClearTouches();
			return;
		}
		Input.SetTouch(pos, TouchPhase.Began);
		Frames(1);
		held = phase == "held";
		heldPos = pos;
		if (phase == "tap") {
			Input.SetTouch(pos, TouchPhase.Ended);
			Frames(1);
		}
		if (!held) Input.ClearTouches();
	}

	// look: what the rendered view would show of the aircraft, the local one and the other players':
	// where each is, its model, its shield and whether its gun fires.
	static void Look()
	{
		GameObject soldier = GameObject.FindWithTag("Player");
		if (soldier != null) {
			_PlayerMainClass pmc = soldier.GetComponent<_PlayerMainClass>();
			Aircraft("you", soldier.transform.position, PlayerPrefs.GetInt("settAircraftModel"), pmc.dm.life, pmc.ma.fire, pmc.dm.dead);
		}
		GameObject photon = GameObject.FindWithTag("UsePhoton");
		usePhoton up = photon != null ? photon.GetComponentInChildren<usePhoton>() : null;
		if (up == null || up.GameInstance.CurrentRoom == null) return;
		foreach (ExitGames.Client.Photon.LoadBalancing.Player player in up.GameInstance.CurrentRoom.Players.Values) {
			PlayerRemote remote = (PlayerRemote)player.playerRemote;
			if (remote != null) Aircraft(remote.PlayerNick + (remote.gameObject.active ? "" : " (hidden)"), player.playerTransform.position, remote.rmsa.sett_AircraftModel, remote.Health, remote.Fire, remote.Dead);
		}
	}

	static void Aircraft(string name, Vector3 p, int model, float shield, bool firing, bool dead)
	{
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} at ({1:0}, {2:0}, {3:0}), model {4}, shield {5:0}", name, p.x, p.y, p.z, model, shield)
			+ (firing ? ", firing" : "") + (dead ? ", dead" : ""));
	}

	static void Settle() { Run(SettleSeconds); }

	static void Run(float seconds)
	{
		int n = Mathf.RoundToInt(seconds / 0.02f);
		Frames(n < 1 ? 1 : n);
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n && !Engine.QuitRequested; i++) {
			if (held) Input.SetTouch(heldPos, TouchPhase.Stationary);
			Engine.Frame();
		}
	}

	static void Show()
	{
		Console.WriteLine("---- scene " + Engine.LoadedLevel + ", t=" + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s ----");
		Console.WriteLine(Engine.DescribeScreen());
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
}
