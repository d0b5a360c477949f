// The host: does the engine's part for the scripts. It lays out the scenes (Scenes.cs), runs the
// frames in game time, takes each typed line as a click on a button and prints what the screen
// would show that changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
	/// <summary>
	/// One record per button the host made: the object that receives the message, the handler name
	/// it is sent, and an optional input field whose text is filled in first.
	/// </summary>
	class Click
	{
		public Button button;
		public GameObject target;
		public string handler;
		public InputField input;
	}

	/// <summary>
	/// Entries for buttons of an unloaded scene stay here until Press prunes them; Describe skips
	/// them by testing the button's truthiness.
	/// </summary>
	readonly List<Click> clicks = new List<Click>();
	/// <summary>
	/// The last printed description of each object, keyed by name, so Show can print only what
	/// changed.
	/// </summary>
	Dictionary<string, string> shown = new Dictionary<string, string>();
	/// <summary>
	/// The scene name and the play line that were printed last.
	/// </summary>
	string scene, play;

	public Host(string prefsPath)
	{
		// This is set before Begin boots the engine, because Boot loads PlayerPrefs.
		Engine.prefsPath = prefsPath;
		Scenes.Register(this);
	}

	/// <summary>Starts at the splash scene and plays on until the menu is up.</summary>
	public void Begin()
	{
		Console.WriteLine("Type a button's name as shown in [brackets] (with the text to type for OnClick), wait SECONDS, or RESETDATA.");
		// Show runs before any frame, so the splash layout prints first; Run(3) then plays 180
		// frames at 60 per second.
		Engine.Boot("Splash");
		Show();
		Run(3);
	}

	/// <summary>
	/// Every call adds an entry, so one handler may sit on several buttons; Press takes the first
	/// of them that is active and interactable.
	/// </summary>
	public Button Button(string name, Transform parent, GameObject target, string handler, InputField input = null)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		Click click = new Click { button = go.AddComponent<Button>(), target = target, handler = handler, input = input };
		clicks.Add(click);
		return click.button;
	}

	public void Command(string line)
	{
		// The split is only at the first space, so "OnClick hi there" gives the handler "OnClick"
		// and the text "hi there".
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1] : "";
		if (words[0] == "wait")
		{
			// The invariant culture makes "1.5" parse the same on every locale.
			Run(float.Parse(rest, CultureInfo.InvariantCulture));
			return;
		}
		if (words[0] == "RESETDATA")
		{
			// Placed for one frame: the tool rewrites the saves in its Update, then is taken away.
			UnityEngine.Object.Destroy(Scenes.PlaceReset().gameObject);
			// Destroy above only queues the tool; this one step wakes it, runs its Update and
			// removes it at the end of the frame.
			Engine.Step();
			Console.WriteLine("saves reset");
		}
		else if (words[0] != "") Press(words[0], rest);
		// Every command except wait, an empty line included, then plays 0.25 s (15 frames), so the
		// effects of a click show.
		Run(0.25f);
	}

	void Press(string handler, string text)
	{
		// A destroyed button converts to false, so buttons from scenes that are gone drop out
		// here.
		clicks.RemoveAll(c => !c.button);
		Click click = clicks.FirstOrDefault(c => c.handler == handler && c.button.gameObject.activeInHierarchy && c.button.interactable);
		if (click == null)
		{
			Console.WriteLine("no " + handler + " button to press here");
			return;
		}
		// The text goes in before the message, so the handler reads the typed text.
		if (click.input) click.input.text = text;
		click.target.SendMessage(handler);
	}

	void Run(float seconds)
	{
		Engine.Run(seconds);
		Show();
	}

	void Show()
	{
		// Clearing the map on a scene change makes the new scene print in full instead of listing
		// the old objects as hidden.
		if (Application.loadedLevelName != scene)
		{
			Console.WriteLine("scene: " + (scene = Application.loadedLevelName));
			shown.Clear();
		}
		Dictionary<string, string> now = new Dictionary<string, string>();
		// Only objects under a root named Canvas count as screen.
		foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy && Root(o).name == "Canvas"))
		{
			string value = Describe(go);
			// Objects that share a name overwrite each other, so only the last in object order is
			// printed.
			if (value != null) now[go.name] = value;
		}
		string old;
		foreach (KeyValuePair<string, string> item in now)
			if (!shown.TryGetValue(item.Key, out old) || old != item.Value) Console.WriteLine(item.Key + ": " + item.Value);
		foreach (string key in shown.Keys.Where(k => !now.ContainsKey(k))) Console.WriteLine(key + ": hidden");
		shown = now;
		string field = PlayField();
		// With no player the field is null and nothing prints, but play is reset, so the line
		// prints again once a player exists.
		if (field != play && field != null) Console.WriteLine(field);
		play = field;
	}

	static GameObject Root(GameObject go)
	{
		Transform t = go.transform;
		while (t.parent) t = t.parent;
		return t.gameObject;
	}

	string Describe(GameObject go)
	{
		Animation anim = go.GetComponent<Animation>();
		// An object with an Animation reports only its clip, or is left out when it has none.
		if (anim) return anim.clip ? "animation " + anim.clip.name : null;
		List<string> parts = new List<string>();
		Text text = go.GetComponent<Text>();
		Image image = go.GetComponent<Image>();
		Click click = clicks.FirstOrDefault(c => c.button && c.button.gameObject == go);
		if (text && text.color.a > 0 && text.text != "") parts.Add(text.text + Alpha(text.color.a));
		if (image && image.color.a > 0) parts.Add((image.sprite ? image.sprite.name : "image") + Alpha(image.color.a));
		if (click != null) parts.Add("[" + click.handler + "]" + (click.button.interactable ? "" : " (off)"));
		// A text or image that is invisible or empty, and is not a button, is left out; an object
		// with neither prints "shown", as the MainMenu holder does.
		if (parts.Count == 0 && (text || image)) return null;
		return parts.Count == 0 ? "shown" : string.Join(" ", parts);
	}

	/// <summary>
	/// For example, 0.8 gives " (alpha 0.80)"; 1 gives nothing.
	/// </summary>
	static string Alpha(float a) { return a < 1 ? " (alpha " + F(a) + ")" : ""; }

	static string F(float value) { return value.ToString("0.00", CultureInfo.InvariantCulture); }

	/// <summary>The cube, and the floors, axes and crystals ahead of it, by z.</summary>
	static string PlayField()
	{
		GameObject player = GameObject.FindWithTag("Player");
		if (!player) return null;
		Vector3 cube = player.transform.position;
		GameObject[] all = Engine.Objects.ToArray();
		// Floors with z below the cube's, nearest first: a cube at z -6 with floors at -12 and
		// -8.5 gives "-8.50 -12.00".
		IEnumerable<string> floors = GameObject.FindGameObjectsWithTag("Floor").Select(f => f.transform.position.z).Where(z => z < cube.z).OrderByDescending(z => z).Select(F);
		IEnumerable<string> axes = all.Where(o => o.GetComponent<Axe>()).Select(o => F(o.transform.position.z) + " at " + o.transform.eulerAngles.z.ToString("0") + "°");
		// A crystal whose gem transform is gone is left out.
		IEnumerable<string> crystals = all.Where(o => o.GetComponent<MoneyServer>() && o.GetComponent<MoneyServer>().money).Select(o => F(o.transform.position.z));
		// Only TextMeshes with some alpha are listed, such as the crystal's "+1" once it shows.
		IEnumerable<string> texts = all.Select(o => o.GetComponent<TextMesh>()).Where(t => t && t.color.a > 0).Select(t => t.text);
		return "play: cube z " + F(cube.z) + " y " + F(cube.y) + " | floors ahead " + string.Join(" ", floors) + " | axes " + string.Join(", ", axes)
			+ " | crystals " + string.Join(" ", crystals) + " | camera y " + F(player.GetComponent<Server>().cameraPos.position.y) + " " + string.Join(" ", texts);
	}
}
