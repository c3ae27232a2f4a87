/*
 * Drives the game from the console. Main builds the scenes, applies each field=value argument to
 * the manager components, then reads lines until input ends or Host.quit is set, and passes each
 * line's words to Command. Commands set Host's input state and step its frames: wait runs frames,
 * click presses and releases over two frames, and hold and release only change the held state
 * until the next step. A failing argument or command prints its message after "?" and the loop
 * goes on.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs the game on the engine stand-in and takes the player's input as typed commands:
/// wait S, click NAME, click X Y, hold KEY|NAME, release KEY|NAME, network on|off, show.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Start();
		foreach (string arg in args)
		{
			// The first scene is built and awake but no frame has run yet, so values set here
			// reach the managers before their Start, though after their Awake.
			try { SetField(arg); }
			catch (Exception e) { Console.WriteLine("? " + arg + ": " + e.Message); }
		}
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			try { Command(words); }
			catch (Exception e) { Console.WriteLine("? " + e.Message); }
		}
	}

	// field=value sets an inspector field of the GameManager, or else of the AdvertisementManager.
	public static void SetField(string arg)
	{
		// The limit of 2 keeps any later '=' inside the value. An argument with no '=' has no
		// parts[1], and Main prints the exception.
		string[] parts = arg.Split('=', 2);
		GameObject manager = GameObject.Find("GameManager");
		// GameManager is tried first, so a field that both components declare is set only on
		// GameManager.
		foreach (Component target in new Component[] { manager.GetComponent<GameManager>(), manager.GetComponent<AdvertisementManager>() })
		{
			FieldInfo field = target.GetType().GetField(parts[0]);
			if (field == null) continue;
			object value = field.FieldType.IsEnum ? Enum.Parse(field.FieldType, parts[1]) : Convert.ChangeType(parts[1], field.FieldType, CultureInfo.InvariantCulture);
			field.SetValue(target, value);
			return;
		}
		Console.WriteLine("? no field " + parts[0]);
	}

	public static void Command(string[] words)
	{
		switch (words[0])
		{
			case "wait":
				// For example, wait 1 runs Math.Round(1 / (1/60)) = 60 frames.
				Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "click":
				if (words.Length == 3) Host.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
				else Point(words[1]);
				// The first step sees Fire1 go down (held now, not held before) and the second
				// sees it go up. Without the second step the button would stay held.
				Host.fire1 = true;
				Host.Step();
				Host.fire1 = false;
				Host.Step();
				break;
			case "hold":
			case "release":
				KeyCode key;
				bool down = words[0] == "hold";
				// Key names are tried first, so an object named like a KeyCode member can only be
				// held as a key. Neither branch steps a frame: the change takes effect on the next
				// wait or click.
				if (Enum.TryParse(words[1], out key))
				{
					if (down) Host.keys.Add(key); else Host.keys.Remove(key);
				}
				else
				{
					Point(words[1]);
					Host.fire1 = down;
				}
				break;
			case "network":
				if (words[1] != "on" && words[1] != "off") throw new ArgumentException("network on|off");
				Application.internetReachability = words[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("? commands: wait S, click NAME, click X Y, hold KEY|NAME, release KEY|NAME, network on|off, show");
				break;
		}
	}

	// Puts the pointer where the input camera sees the active button of that name.
	static void Point(string name)
	{
		GameObject button = GameObject.Find(name);
		// Find returns only active objects, and among the builders only Button and Box give an
		// object a collider.
		if (button == null || button.collider == null) throw new ArgumentException("no active button " + name);
		InputManager input = (InputManager)UnityEngine.Object.FindObjectOfType(typeof(InputManager));
		// The pointer is placed at the screen point of the collider's centre, as seen by the
		// InputManager's active camera.
		Host.mousePosition = input.activeCamera.WorldToScreenPoint(button.collider.bounds.center);
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		foreach (GameObject root in Host.Roots()) Print(root.transform, 1);
		foreach (string label in Host.labels) Console.WriteLine("label: " + label);
		foreach (string texture in Host.textures) Console.WriteLine("texture: " + texture);
		foreach (GameObject root in Host.Roots())
			foreach (AudioSource source in root.GetComponentsInChildren<AudioSource>().Where(s => s.isPlaying))
				Console.WriteLine("sound: " + source.clip.name + ", volume " + source.volume.ToString("0.##", CultureInfo.InvariantCulture) + (source.loop ? ", loop" : ""));
	}

	static void Print(Transform t, int depth)
	{
		// An inactive object is skipped together with all its children. Roots start at depth 1, so
		// they are indented by two spaces and each level below by two more.
		if (!t.gameObject.activeSelf) return;
		string line = new string(' ', depth * 2) + t.name;
		TextMesh text = t.GetComponent<TextMesh>();
		if (text != null) line += " \"" + text.text.Replace("\n", "\\n") + "\"";
		SpriteRenderer sprite = t.GetComponent<SpriteRenderer>();
		if (sprite != null && sprite.sprite != null) line += " [" + sprite.sprite.name + "]";
		if (t.renderer != null && !t.renderer.enabled) line += " (hidden)";
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), depth + 1);
	}
}
