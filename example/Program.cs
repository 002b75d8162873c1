using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host example: builds the scenes in code, loads the first one and runs frames on the
/// commands typed on standard input, one a line, until the input ends or the game quits.
/// </summary>
public static class Program
{
	// The object that the pointer is on.
	static GameObject hovered;

	public static void Main(string[] args)
	{
		Scenes.Register();
		Load(args.Length > 0 ? args[0] : "Title");
		string line;
		while (!Application.HasQuit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	// Builds the scene at the end of a frame, then runs its first frame, where its behaviours start.
	public static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Application.RunFrame();
		Application.RunFrame();
	}

	/// <summary>
	/// Runs one command and at least one frame; an unknown command or name prints one line and
	/// runs none.
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string command = words.FirstOrDefault(), name = words.Length > 1 ? words[1] : "";
		int frames = 1;
		switch (command)
		{
		case "key":
			Input.PressKey(name);
			break;
		case "button":
			Input.PressButton(name);
			break;
		case "axis":
			string[] axis = name.Split(' ');
			if (axis.Length != 2 || !float.TryParse(axis[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
			{
				Console.WriteLine($"axis wants a name and a number: {name}");
				return;
			}
			Input.SetAxis(axis[0], value);
			break;
		case "hover":
		case "select":
		case "click":
			GameObject target = GameObject.Find(name);
			if (target == null)
			{
				Console.WriteLine($"no active object named {name}");
				return;
			}
			if (command == "hover")
			{
				PointerEventData data = new PointerEventData(null);
				ExecuteEvents.Execute<IPointerExitHandler>(hovered, data, (h, d) => h.OnPointerExit(data));
				ExecuteEvents.Execute<IPointerEnterHandler>(hovered = target, data, (h, d) => h.OnPointerEnter(data));
			}
			else if (command == "select")
				UnityEngine.Object.FindObjectsOfType<EventSystem>().First().SetSelectedGameObject(target);
			else if (!Scenes.clicks.TryGetValue(target, out Action click))
			{
				Console.WriteLine($"{name} is not a button");
				return;
			}
			else
			{
				// The press runs the button's tween, then its click.
				foreach (MonoBehaviour tween in target.GetComponents<MonoBehaviour>())
					tween.GetType().GetMethod("ClickingDown")?.Invoke(tween, null);
				click();
			}
			break;
		case "wait":
			if (!float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
			{
				Console.WriteLine($"wait wants seconds: {name}");
				return;
			}
			frames = Math.Max(1, (int)Math.Ceiling(seconds / Time.deltaTime - 1e-3));
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine($"unknown command: {line}");
			return;
		}
		string scene = SceneManager.GetActiveScene().name;
		for (int i = 0; i < frames && !Application.HasQuit; i++)
			Application.RunFrame();
		// A scene loaded at the end of the last frame starts before the next command.
		if (SceneManager.GetActiveScene().name != scene)
			Application.RunFrame();
	}

	// One line an active object: name, position, then text, sprite, alpha and animator parameters.
	static void Show()
	{
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
		{
			string line = $"{t.gameObject.name} {t.position}";
			if (t.GetComponent<Text>() is Text text)
				line += $" text=\"{text.text}\"";
			if (t.GetComponent<Image>() is Image image)
				line += FormattableString.Invariant($" sprite={image.sprite?.name ?? "none"} alpha={image.color.a:0.##}");
			if (t.GetComponent<Animator>() is Animator animator && animator.parameters.Count > 0)
				line += " " + string.Join(" ", animator.parameters.Select(p => FormattableString.Invariant($"{p.Key}={p.Value}")));
			Console.WriteLine(line);
		}
	}
}
