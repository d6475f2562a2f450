using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the host's part for the game: loads the scenes, runs the frames and hands the player's taps
/// and input axes to the game, then prints what a player would notice.
/// </summary>
public static class Host
{
	static void Main(string[] words)
	{
		Launch();
		Run(words);
	}

	/// <summary>A fresh launch, as a new process has it: no objects, prefs, time or statics left; scene 0 loads at the first frame.</summary>
	public static void Launch()
	{
		Engine.Reset();
		Engine.ResetStatics(typeof(GameController).Assembly);
		Scenes.Register();
		SceneManager.LoadScene(0);
	}

	public static void Run(params string[] words)
	{
		if (SceneManager.GetActiveScene().buildIndex < 0)
			Word("1");
		foreach (var word in words.TakeWhile(w => !Engine.quit))
			Word(word);
	}

	/// <summary>Frames (a number), an axis (Name=value), an inspection (?Name) or a tap (Name or Name:arg).</summary>
	public static void Word(string word)
	{
		Console.WriteLine("> " + word);
		int loads = Engine.loads;
		var shown = Shown();
		var texts = Texts();
		var parts = word.Split('=', ':');
		if (int.TryParse(word, out int frames))
			for (int i = 0; i < frames && !Engine.quit; i++)
				Engine.Frame();
		else if (word.StartsWith("?"))
			Inspect(word.Substring(1));
		else if (parts.Length == 2 && word.Contains('='))
			Input.SetAxis(parts[0], float.Parse(parts[1], CultureInfo.InvariantCulture));
		else
		{
			Tap(parts[0], parts.Length > 1 ? int.Parse(parts[1]) : null);
			Engine.Frame();
		}
		if (Engine.loads != loads)
		{
			Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex);
			return;
		}
		var now = Shown();
		foreach (var g in now.Except(shown))
			Console.WriteLine("+ " + g.name);
		foreach (var g in shown.Except(now))
			Console.WriteLine("- " + g.name);
		foreach (var (text, value) in Texts())
			if (!texts.TryGetValue(text, out var old) || old != value)
				Console.WriteLine($"{text.name}: \"{value}\"");
	}

	/// <summary>Clicks the Button of the active object called name, or sends the message name to every active object.</summary>
	static void Tap(string name, int? arg)
	{
		var button = GameObject.Find(name)?.GetComponent<Button>();
		if (button != null)
		{
			if (button.interactable)
				button.onClick.Invoke();
			return;
		}
		if (Shown().Sum(g => Engine.Send(g, name, arg)) == 0)
			Console.WriteLine("nothing answers " + name);
	}

	static List<GameObject> Shown() => Engine.Objects.Where(g => g.activeInHierarchy).ToList();

	static Dictionary<Text, string> Texts() =>
		Shown().Select(g => g.GetComponent<Text>()).Where(t => t != null).ToDictionary(t => t, t => t.text);

	/// <summary>Prints the object as the inspector shows it: active, transform, and each component's public fields.</summary>
	static void Inspect(string name)
	{
		foreach (var g in Engine.Objects.Where(g => g.name == name))
		{
			var t = g.transform;
			Console.WriteLine($"{g.name} active {g.activeSelf} position {t.position} rotation {t.rotation} scale {t.localScale}");
			foreach (var c in g.GetComponents<Component>().Skip(1))
				Console.WriteLine($"  {c.GetType().Name}" + (c is Behaviour b ? $" enabled {b.enabled}" : "") + ": "
					+ string.Join(", ", c.GetType().GetFields().Select(f => f.Name + " " + Show(f.GetValue(c)))));
		}
	}

	static string Show(object value) =>
		value == null ? "null" : value is string s ? s : value is IEnumerable e ? "[" + string.Join(", ", e.Cast<object>().Select(Show)) + "]" : value.ToString();
}
