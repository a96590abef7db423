// The console host: plays the engine's part. It adds the three scenes, loads the splash, then takes a
// player's taps, holds, waits, contacts and device input as typed lines (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Stops at end of input or at a line that is exactly quit once trimmed; quit followed by more
	/// words is sent on as an unknown verb.
	/// </summary>
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : null);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Command(line);
	}

	/// <summary>Adds the scenes, keeps the saved values in FILE (none: memory), loads Splash and runs a frame.</summary>
	public static void Start(string prefsFile)
	{
		// Chosen before the first load, so any saved value a splash script reads while waking
		// already comes from this file.
		PlayerPrefs.UseFile(prefsFile);
		Scenes.Register();
		// Register must run first: Engine.Load only logs an error and loads nothing for a scene
		// name that was never added.
		Engine.Load("Splash");
		// Load gives only Awake and OnEnable; this first frame is where Start and the first Update
		// run, as in every later command.
		Engine.Frame();
	}

	/// <summary>Runs one typed command, then one frame (but for show and prefs).</summary>
	public static void Command(string line)
	{
		// Spaces and tabs both separate words, and runs of them count once, so a blank line
		// returns here with no echo and no frame.
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		Console.WriteLine("> " + string.Join(" ", words));
		string problem = Do(words[0], words.Skip(1).ToArray());
		if (problem != null) Console.WriteLine(problem);
		// A failed command advances no time. After wait this frame is extra: wait 0.5 runs 30
		// frames of 1/60 s and then this one, 31 in all.
		if (problem == null && words[0] != "show" && words[0] != "prefs") Engine.Frame();
	}

	static string Do(string verb, string[] args)
	{
		// Every verb not named here, unknown ones included, needs one argument, so a lone unknown
		// word gets the usage line, not the list of commands.
		int needed = verb == "prefs" || verb == "release" ? 0 : verb == "enter" || verb == "exit" || verb == "hit" || verb == "tilt" || verb == "drag" ? 2 : 1;
		if (args.Length < needed) return "usage: " + verb + " needs " + needed + " argument(s)";
		switch (verb)
		{
			case "tap":
				return WithActive(args[0], typeof(Button), obj =>
				{
					Button button = obj.GetComponent<Button>();
					if (button == null || !button.enabled) return args[0] + " is not a button";
					if (!button.interactable) return args[0] + " is not interactable";
					button.onClick.Invoke();
					return null;
				});
			case "hold":
			case "lift":
				return WithActive(args[0], typeof(EventTrigger), obj =>
				{
					EventTrigger trigger = obj.GetComponent<EventTrigger>();
					// hold fires the pointer-down listeners and lift the pointer-up ones; nothing
					// pairs them, so a lift without a hold still runs its listeners.
					if (trigger == null) return args[0] + " is not a hold control";
					(verb == "hold" ? trigger.pointerDown : trigger.pointerUp).Invoke();
					return null;
				});
			case "wait":
				float seconds;
				if (!float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) return "not a number: " + args[0];
				Engine.Run(seconds);
				return null;
			case "enter":
			case "exit":
			case "hit":
				// Names are checked in order, so when both are wrong only the first is reported.
				return WithActive(args[0], typeof(Collider), a => WithActive(args[1], typeof(Collider), b =>
				{
					if (a.GetComponent<Collider>() == null) return args[0] + " has no collider";
					if (b.GetComponent<Collider>() == null) return args[1] + " has no collider";
					if (verb == "enter") Engine.BeginContact(a, b);
					else if (verb == "exit") Engine.EndContact(a, b);
					else Engine.Hit(a, b);
					return null;
				}));
			case "tilt":
			case "drag":
				float x, y;
				if (!float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
					|| !float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) return "not numbers: " + args[0] + " " + args[1];
				if (verb == "tilt") Input.acceleration = new Vector3(x, y, 0);
				else Input.SetTouch(new Vector2(x, y));
				return null;
			case "release":
				Input.ClearTouches();
				return null;
			case "show":
				GameObject shown = Engine.Find(args[0]);
				if (shown == null) return "no object named " + args[0];
				Show(shown, "");
				return null;
			case "prefs":
				foreach (string entry in PlayerPrefs.Lines()) Console.WriteLine(entry);
				return null;
		}
		return "unknown command: " + verb + " (tap, hold, lift, wait, enter, exit, hit, tilt, drag, release, show, prefs, quit)";
	}

	/// <summary>Runs `use` on the active object of that name (one with the `preferred` component first), or says why not.</summary>
	static string WithActive(string name, Type preferred, Func<GameObject, string> use)
	{
		GameObject obj = Engine.Find(name, g => g.GetComponent(preferred) != null);
		if (obj == null) return "no object named " + name;
		if (!obj.activeInHierarchy) return name + " is hidden";
		return use(obj);
	}

	/// <summary>
	/// Recursion stops at any object that is hidden itself, so its subtree is never listed.
	/// </summary>
	static void Show(GameObject obj, string indent)
	{
		string line = indent + obj.name + (obj.activeSelf ? "" : " (hidden)") + " at " + obj.transform.position;
		Text text = obj.GetComponent<Text>();
		if (text != null) line += " text \"" + text.text + "\"";
		Image image = obj.GetComponent<Image>();
		if (image != null) line += " fill " + image.fillAmount.ToString("0.00") + " alpha " + image.color.a.ToString("0.00");
		Button button = obj.GetComponent<Button>();
		if (button != null) line += button.interactable ? " button" : " button (not interactable)";
		Console.WriteLine(line);
		if (obj.activeSelf)
			for (int i = 0; i < obj.transform.childCount; i++) Show(obj.transform.GetChild(i).gameObject, indent + "  ");
	}
}
