/*
 * Start must come first: it makes Scenes.Build the scene builder, loads scene 1 and runs one frame
 * so that scene's scripts have started. Command acts on a line's first word. The wait and key
 * commands advance time through Wait. Other commands reach objects through Active, which sees only
 * objects active in the hierarchy, or through Named, which sees every loaded object.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's host part: loads scene 1, then takes one command a line from standard input and
/// runs frames of 0.02 s. At the end of the input, or on quit, PlayerPrefs are saved.
/// </summary>
public static class Program {

	/// <summary>
	/// Wait turns seconds into whole frames of this length: 1 s gives 50 frames, and 0 or a
	/// negative time gives none.
	/// </summary>
	const float Frame = 0.02f;

	public static void Main () {
		Start();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) Run(line);
		PlayerPrefs.Save();
	}

	public static void Start () {
		Host.BuildScene = Scenes.Build;
		Host.Load(1);
		Host.Frame(Frame);
	}

	public static void Run (string line) {
		// Repeated spaces give no empty words; rest rejoins the words after the first with single
		// spaces, so show can name an object such as Main Camera.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		try {
			Command(words, string.Join(" ", words.Skip(1)));
		} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is InvalidCastException) {
			Console.WriteLine("Cannot read: " + line);
		}
	}

	static void Command (string[] words, string rest) {
		switch (words[0]) {
		case "wait":
			Wait(Number(words[1]));
			break;
		case "send":
			Active(words[1])?.SendMessage(words[2], words.Length > 3 ? Argument(words[3]) : null);
			break;
		case "key":
			var key = Enum.Parse<KeyCode>(words[1]);
			Host.keys.Add(key);
			Wait(Number(words[2]));
			Host.keys.Remove(key);
			break;
		case "stick":
			var joystick = Active("Joystick")?.GetComponent<JoystickCircle>();
			if (joystick == null) return;
			joystick.outputAngleRad = Number(words[1]) / Mathf.Rad2Deg;
			joystick.outputForce = Number(words[2]);
			break;
		case "touch":
			var target = Active(words[1]);
			var player = Active("Player");
			// A target without a collider is still touched; only a disabled collider stops it.
			// Both messages are sent, so a script reacting to either the trigger or the collision
			// responds.
			if (target == null || player == null || target.GetComponent<Collider>() is Collider c && !c.enabled) return;
			target.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
			target.SendMessage("OnCollisionEnter", new Collision { gameObject = player });
			break;
		case "set":
		case "get":
			var field = typeof(GameManager).GetField(words[1]);
			if (field == null) {
				Console.WriteLine("No GameManager field " + words[1]);
			} else if (words[0] == "set") {
				field.SetValue(GameManager.Instance, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
			} else {
				Console.WriteLine(words[1] + " = " + field.GetValue(GameManager.Instance));
			}
			break;
		case "show":
			var o = Named(rest);
			if (o == null) return;
			var t = o.transform;
			// Skip(1) leaves out the Transform, which the GameObject constructor adds first.
			Console.WriteLine(o.name + ": active " + o.activeSelf + ", position " + t.position + ", local " + t.localPosition + ", scale " + t.localScale
				+ ", rotation " + t.localEulerAngles + "; " + string.Join(", ", o.GetComponents<Component>().Skip(1)));
			break;
		default:
			Console.WriteLine("Unknown command: " + words[0]);
			break;
		}
	}

	static void Wait (float seconds) {
		for (int i = (int)Math.Round(seconds / Frame); i > 0 && !Host.quit; i--) Host.Frame(Frame);
	}

	static float Number (string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	// A number, true or false, or the name of an object.
	static object Argument (string word) {
		// Order matters: 5 becomes an int, 5.5 a float, true a bool, and anything else an object
		// name.
		if (int.TryParse(word, out var i)) return i;
		if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) return f;
		if (bool.TryParse(word, out var b)) return b;
		return Named(word);
	}

	static GameObject Active (string name) { return GameObject.Find(name) ?? Missing(name, "active "); }
	static GameObject Named (string name) { return Host.objects.FirstOrDefault(o => o.name == name) ?? Missing(name, ""); }

	static GameObject Missing (string name, string kind) {
		Console.WriteLine("No " + kind + "object " + name);
		return null;
	}
}
