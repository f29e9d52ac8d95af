/*
 * Drives the game from text commands. The constructor resets the engine and UI hosts, points the
 * save path at a data directory and registers a build delegate for each scene. Execute then turns
 * each line into input (keys, axes, touch sticks, typed text), physics messages, elapsed time or a
 * text report. Every command returns a string: empty when it did its work, otherwise an error or
 * the report asked for. Commands that change input step the engine afterwards so the scene sees
 * the change; stick and move leave that to the next command.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UIToolkitNameSpace;

// The host's part: registers the scenes, loads MenuScene and runs one typed command at a time.
public class Host
{
	/// <summary>
	/// The index here is the offset added to the joystick KeyCodes in Press. L2 and R2 sit at 12
	/// and 13, which Press also maps to the trigger axes.
	/// </summary>
	static readonly string[] buttonNames = { "O", "U", "Y", "A", "L1", "R1", "L3", "R3", "UP", "DOWN", "LEFT", "RIGHT", "L2", "R2" };
	/// <summary>
	/// Paired by index with axisNumbers: RX at index 2 becomes axis number 4, so pad 2 RX sets the
	/// axis named "Joy2 Axis 4".
	/// </summary>
	static readonly string[] axisNames = { "LX", "LY", "RX", "RY", "LT", "RT" };
	static readonly int[] axisNumbers = { 1, 2, 4, 5, 9, 10 };

	// MenuScene loads and runs its first frames at the first command other than pads: pads given
	// first are connected when the game starts, as on a console switched on with them
	bool started;

	/// <summary>
	/// EngineHost and UIHost are reset before anything else, so each Host starts from empty engine
	/// state. A mobile host reports IPhonePlayer as the platform, any other reports Android. The
	/// data directory is created if missing, and its full path becomes persistentDataPath, where
	/// Prefs later looks for CharacterMaps.
	/// </summary>
	public Host(string dataDir, bool mobile)
	{
		EngineHost.Reset();
		UIHost.Reset();
		Directory.CreateDirectory(dataDir);
		Application.persistentDataPath = Path.GetFullPath(dataDir);
		Application.platform = mobile ? RuntimePlatform.IPhonePlayer : RuntimePlatform.Android;
		Scenes.mobile = mobile;
		// MakePrefabs runs once per Host, before any scene is registered or can be loaded.
		Scenes.MakePrefabs();
		EngineHost.RegisterScene("MenuScene", MenuScene.Build);
		foreach (string river in Scenes.riverScenes)
		{
			// A fresh local per iteration gives each delegate its own scene name, so the River02
			// delegate always builds River02.
			string name = river;
			EngineHost.RegisterScene(name, delegate { RiverScene.Build(name); });
		}
	}

	/// <summary>
	/// Splits on spaces and tabs and drops empty pieces. Blank lines and lines starting with #
	/// return an empty string and never start the game. Missing words and unparsable numbers come
	/// back as messages instead of exceptions. A first word not in the switch gives "unknown
	/// command".
	/// </summary>
	public string Execute(string line)
	{
		string[] w = line.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return "";
		// This check runs before the switch, so even an unknown command or a bad number loads
		// MenuScene first.
		if (w[0] != "pads" && !started)
		{
			started = true;
			Application.LoadLevel("MenuScene");
			EngineHost.Run(1.5f);
		}
		try
		{
			switch (w[0])
			{
				case "pads": return Pads(int.Parse(w[1]));
				// The seconds argument is optional and defaults to 0.1, so "press 1 O" holds O on
				// pad 1 for a tenth of a second.
				case "press": return Press(int.Parse(w[1]), w[2], w.Length > 3 ? F(w[3]) : 0.1f);
				case "stick": return Stick(int.Parse(w[1]), w[2], F(w[3]));
				// Substring(4) drops the word "type" from the trimmed line, which keeps the text's
				// inner spacing. The two characters \b become a backspace and a newline is
				// appended. For example, "type Bob\b" sends Bob, a backspace and a newline, then
				// runs one step.
				case "type": EngineHost.SetInputString(line.Trim().Substring(4).Trim().Replace("\\b", "\b") + "\n"); EngineHost.Step(); return "";
				case "touch":
					// The step runs only after a tap that found a visible touchable with that
					// name.
					if (!UIHost.Tap(w[1])) return "no visible touchable " + w[1];
					EngineHost.Step();
					return "";
				case "joystick": return Joystick(w[1], F(w[2]), F(w[3]));
				case "wait": EngineHost.Run(F(w[1])); return "";
				// enter and exit send trigger messages and hit sends a collision, all between the
				// player kayak and the named object.
				case "enter": return Touching(w[1], "OnTriggerEnter");
				case "exit": return Touching(w[1], "OnTriggerExit");
				case "hit": return Touching(w[1], "OnCollisionEnter");
				case "move": return Move(F(w[1]), F(w[2]), F(w[3]));
				case "screen": return ScreenText();
				case "prefs": return Prefs();
				case "kayak": return Kayak();
				// Reports the loaded scene name without stepping the engine.
				case "scene": return "scene " + Application.loadedLevelName;
			}
		}
		catch (IndexOutOfRangeException)
		{
			return "missing argument: " + line.Trim();
		}
		catch (FormatException)
		{
			return "bad number: " + line.Trim();
		}
		return "unknown command: " + w[0];
	}

	/// <summary>
	/// Invariant culture makes "0.5" read as one half whatever the machine's locale is.
	/// </summary>
	static float F(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Replaces the joystick name list with n identical names; n of 0 leaves an empty list. No step
	/// runs, so the names take effect on the next step.
	/// </summary>
	string Pads(int n)
	{
		string[] names = new string[n];
		for (int i = 0; i < n; i++) names[i] = "OUYA Game Controller";
		EngineHost.SetJoystickNames(names);
		return "";
	}

	// pad P holds button K: JoystickButtonK (any pad) and JoystickPButtonK are down for S seconds
	string Press(int pad, string button, float seconds)
	{
		// Button names match in any case. The button is checked before the pad, so an unknown
		// button is reported even when the pad number is also wrong.
		int k = Array.IndexOf(buttonNames, button.ToUpperInvariant());
		if (k < 0) return "unknown button " + button + " (O U Y A L1 R1 L2 R2 L3 R3 UP DOWN LEFT RIGHT)";
		if (pad < 1 || pad > 8) return "pad must be 1 to 8";
		KeyCode any = KeyCode.JoystickButton0 + k;
		// Each pad owns 20 consecutive KeyCodes after Joystick1Button0. For pad 2 and button Y (k
		// 2) that is Joystick1Button0 + 20 + 2, which is Joystick2Button2. The 1 to 8 check keeps
		// the sum inside the per-pad codes.
		KeyCode own = KeyCode.Joystick1Button0 + (pad - 1) * 20 + k;
		// a trigger is an axis too (LT, RT), fully pressed while held
		string trigger = k == 12 ? "LT" : k == 13 ? "RT" : null;
		EngineHost.SetKey(any, true);
		EngineHost.SetKey(own, true);
		// A trigger axis goes to 1 together with the keys and back to 0 when they are released.
		if (trigger != null) Stick(pad, trigger, 1);
		EngineHost.Run(seconds);
		EngineHost.SetKey(any, false);
		EngineHost.SetKey(own, false);
		if (trigger != null) Stick(pad, trigger, 0);
		// One step after the release lets the scene see the buttons go up before the next command
		// runs.
		EngineHost.Step();
		return "";
	}

	/// <summary>
	/// Sets the axis and leaves it there without a step. The value holds until another stick
	/// command changes it, and the scene reads it on the next step or wait.
	/// </summary>
	string Stick(int pad, string axis, float value)
	{
		int i = Array.IndexOf(axisNames, axis.ToUpperInvariant());
		if (i < 0) return "unknown axis " + axis + " (LX LY RX RY LT RT)";
		if (pad < 1 || pad > 8) return "pad must be 1 to 8";
		EngineHost.SetAxis("Joy" + pad + " Axis " + axisNumbers[i], value);
		return "";
	}

	string Joystick(string side, float x, float y)
	{
		// Only the left stick is checked for presence. Any side other than L, in any case, selects
		// RToggle.
		GUI_HUD hud = (GUI_HUD)UnityEngine.Object.FindObjectOfType(typeof(GUI_HUD));
		if (hud == null || hud.LToggle == null) return "no touch sticks in this scene";
		UIJoystick stick = side.ToUpperInvariant() == "L" ? hud.LToggle : hud.RToggle;
		stick.joystickPosition = new Vector2(x, y);
		EngineHost.Step();
		return "";
	}

	/// <summary>
	/// Among objects tagged Player, the first whose KayakerController has isPlayer of 1 or less
	/// wins. Failing that it is the first tagged object, or null when none are tagged.
	/// </summary>
	static GameObject PlayerKayak()
	{
		GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		foreach (GameObject p in players)
		{
			KayakerController k = p.GetComponent<KayakerController>();
			if (k != null && k.isPlayer <= 1) return p;
		}
		return players.Length > 0 ? players[0] : null;
	}

	// NAME, or a path "parent/child/…" for objects whose names repeat (the spawned gates)
	static GameObject Find(string name)
	{
		string[] parts = name.Split('/');
		// For "GateSetup/GatePos2" this finds GateSetup first and then asks its transform for
		// GatePos2. A deeper path such as "a/b/c" passes "b/c" whole to FindChild.
		GameObject go = GameObject.Find(parts[0]);
		if (go == null || parts.Length == 1) return go;
		Transform t = go.transform.FindChild(name.Substring(parts[0].Length + 1));
		return t != null ? t.gameObject : null;
	}

	// the engine calls both sides of a trigger or a collision
	string Touching(string name, string message)
	{
		// Both sides get each message. Each side receives the other's collider, or, for a hit, a
		// Collision built from the other's collider.
		GameObject kayak = PlayerKayak();
		if (kayak == null) return "no player kayak in this scene";
		GameObject other = Find(name);
		if (other == null) return "no object named " + name;
		// A hit plays enter and stay on both sides, runs one step, then sends exit, so the
		// collision begins and ends inside this command. A trigger enter sends one message and one
		// step, so it stays open until an exit command.
		if (message == "OnCollisionEnter")
		{
			Collision toOther = new Collision(kayak.GetComponent<Collider>());
			Collision toKayak = new Collision(other.GetComponent<Collider>());
			// The other object hears each message before the kayak does.
			other.SendMessage("OnCollisionEnter", toOther, SendMessageOptions.DontRequireReceiver);
			kayak.SendMessage("OnCollisionEnter", toKayak, SendMessageOptions.DontRequireReceiver);
			other.SendMessage("OnCollisionStay", toOther, SendMessageOptions.DontRequireReceiver);
			kayak.SendMessage("OnCollisionStay", toKayak, SendMessageOptions.DontRequireReceiver);
			EngineHost.Step();
			other.SendMessage("OnCollisionExit", toOther, SendMessageOptions.DontRequireReceiver);
			kayak.SendMessage("OnCollisionExit", toKayak, SendMessageOptions.DontRequireReceiver);
			return "";
		}
		other.SendMessage(message, kayak.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
		kayak.SendMessage(message, other.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
		EngineHost.Step();
		return "";
	}

	/// <summary>
	/// Moves the kayak without stepping. The code does not touch its velocity.
	/// </summary>
	string Move(float x, float y, float z)
	{
		GameObject kayak = PlayerKayak();
		if (kayak == null) return "no player kayak in this scene";
		kayak.transform.position = new Vector3(x, y, z);
		return "";
	}

	/// <summary>
	/// The first line lists the visible sprite names after "sprites:". Each non-blank visible text
	/// follows on its own line, trimmed, with inner newlines shown as " | ". For example, "Player
	/// 1\nReady" becomes "text: Player 1 | Ready".
	/// </summary>
	string ScreenText()
	{
		StringBuilder s = new StringBuilder();
		s.Append("sprites:");
		foreach (string f in UIHost.VisibleSprites()) s.Append(' ').Append(f);
		foreach (string t in UIHost.VisibleTexts())
		{
			if (t.Trim().Length == 0) continue;
			s.Append("\ntext: ").Append(t.Trim().Replace("\n", " | "));
		}
		return s.ToString();
	}

	// the saved values: the keys DESIGN.md lists, each with the type its writer uses
	string Prefs()
	{
		List<string> ints = new List<string> { "NumberOfPlayers", "PracticeMode", "MultiMode", "RiverSetup", "LoadOnScreen",
			"HighScore", "GoldCoinCount", "MoonCoinCount", "dayMode", "audioOn", "StartCount", "unlockedRiverPack" };
		List<string> strings = new List<string> { "RiverSetupDirections", "unlockedKayaks", "unlockedHats", "unlockedHairs", "WW3DPurchased", "SavedCharacters" };
		// Each name in the comma list under SavedCharacters adds a key "Character_" plus the name.
		// Empty pieces, such as those from a trailing comma, are skipped.
		foreach (string name in PlayerPrefs.GetString("SavedCharacters").Split(',')) if (name != "") strings.Add("Character_" + name);
		List<string> floats = new List<string>();
		for (int p = 1; p <= 4; p++)
		{
			strings.Add("playerSetup" + p);
			strings.Add("kayakSetup" + p);
		}
		foreach (string level in Scenes.riverScenes)
		{
			// For River01 this adds River01Acheivement01 to River01Acheivement05, spelled exactly
			// as the keys are written.
			for (int a = 1; a <= 5; a++) ints.Add(level + "Acheivement0" + a);
			ints.Add(level + "AcheivementsUnlocked");
			ints.Add(level + "SubAcheivementUnlocked");
			floats.Add(level + "BestTime");
		}
		floats.Add("TimeRemaining");
		// Ordinal sorting orders the report by key alone, mixing ints, floats and strings. A key
		// present in two lists keeps the value from the loop that runs last.
		SortedDictionary<string, string> found = new SortedDictionary<string, string>(StringComparer.Ordinal);
		foreach (string k in ints) if (PlayerPrefs.HasKey(k)) found[k] = PlayerPrefs.GetInt(k).ToString(CultureInfo.InvariantCulture);
		// Floats show at most two decimals: 42.5 stays 42.5, 3.14159 becomes 3.14 and 7 becomes 7.
		foreach (string k in floats) if (PlayerPrefs.HasKey(k)) found[k] = PlayerPrefs.GetFloat(k).ToString("0.##", CultureInfo.InvariantCulture);
		// Strings are quoted so leading or trailing spaces stay visible.
		foreach (string k in strings) if (PlayerPrefs.HasKey(k)) found[k] = "\"" + PlayerPrefs.GetString(k) + "\"";
		StringBuilder s = new StringBuilder();
		foreach (KeyValuePair<string, string> kv in found) s.Append(kv.Key).Append(" = ").Append(kv.Value).Append('\n');
		// After the keys, the report lists by name each file found in CharacterMaps under the data
		// directory.
		string maps = Path.Combine(Application.persistentDataPath, "CharacterMaps");
		if (Directory.Exists(maps))
			foreach (string f in Directory.GetFiles(maps)) s.Append("file CharacterMaps/").Append(Path.GetFileName(f)).Append('\n');
		// "no saved values" is returned only when neither a key nor a file was found.
		return s.Length == 0 ? "no saved values" : s.ToString().TrimEnd('\n');
	}

	/// <summary>
	/// The kayak lines always appear. The course lines from StartScript are added only when the
	/// scene has one. Positions, speeds and timings use invariant culture with two decimals, while
	/// counts and flags print as they are.
	/// </summary>
	string Kayak()
	{
		GameObject kayak = PlayerKayak();
		if (kayak == null) return "no player kayak in this scene";
		KayakerController k = kayak.GetComponent<KayakerController>();
		StartScript start = (StartScript)UnityEngine.Object.FindObjectOfType(typeof(StartScript));
		Vector3 p = kayak.transform.position;
		Vector3 v = kayak.GetComponent<Rigidbody>().velocity;
		string s = string.Format(CultureInfo.InvariantCulture,
			"position {0:0.00} {1:0.00} {2:0.00}\nvelocity {3:0.00} {4:0.00} {5:0.00}\nSpeed {6:0.00} Direction {7:0.00}",
			p.x, p.y, p.z, v.x, v.y, v.z, k.Speed, k.Direction);
		if (start != null)
			s += string.Format(CultureInfo.InvariantCulture,
				"\nhealth {0:0.00} thrust {1:0.00}\ngates {2}/{3} stunts {4}/{5} gold {6} moon {7}\nstart {8} player {9} finish {10} paused {11} time {12:0.00}",
				start.healthPower, start.thrustPower, start.currentScore, start.totalFlags, start.stuntScore, start.totalStunts,
				start.gCoins, start.mCoins, start.startMode, start.playerMode, start.FinishMode, start.gamePaused, start.riverTime);
		return s;
	}
}
