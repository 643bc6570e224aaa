// The console player: does the engine's part of running the game. It loads a scene, runs its frames
// at a fixed deltaTime, takes clicks and hovers as typed commands, and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Player
{
	public const float Frame = 0.02f;
	static readonly List<object> clickables = new List<object>();

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "Main");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				Command(words);
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("Commands: show, click N, hover [N], wait SECONDS, quit (N from the last show)");
			}
		}
	}

	static void Command(string[] words)
	{
		switch (words.FirstOrDefault())
		{
			case null: break;
			case "show": Console.Write(Show()); break;
			case "click": Click(int.Parse(words[1])); break;
			case "hover": Hover(words.Length > 1 ? int.Parse(words[1]) : -1); break;
			case "wait":
				float seconds = float.Parse(words[1], CultureInfo.InvariantCulture);
				Thread.Sleep((int)(seconds * 1000));
				Engine.Run(seconds, Frame);
				break;
			case "quit": Environment.Exit(0); break;
			default: throw new FormatException();
		}
	}

	// loads the scene and runs its first frame
	public static void Start(string scene)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("en-US");
		UICamera.hoveredObject = null;
		Scenes.Load(scene);
		Engine.Step(Frame);
		Show();
	}

	// a click on item N of the last show, then a frame
	public static void Click(int item)
	{
		if (clickables[item] is Rect r) GUI.click = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
		else if (((GameObject)clickables[item]).GetComponent<Collider2D>() is Collider2D collider)
		{
			if (collider.enabled) collider.SendMessage("OnMouseUp");
		}
		else ((GameObject)clickables[item]).SendMessage("OnClick");
		Engine.Step(Frame);
	}

	public static void Hover(int item)
	{
		UICamera.hoveredObject = item < 0 ? null : clickables[item] as GameObject;
		Engine.Step(Frame);
	}

	public static string Show()
	{
		clickables.Clear();
		var screen = new StringBuilder();
		foreach (GameObject g in Engine.Roots.Where(g => g.activeSelf).ToList()) Print(g.transform, 0, screen);
		foreach (var (kind, rect, text, enabled) in GUI.drawn)
		{
			string number = kind == "button" ? Number(rect) + " " : "";
			screen.AppendLine($"{number}GUI {kind} \"{Flat(text)}\" ({rect.x:0.##}, {rect.y:0.##}, {rect.width:0.##}, {rect.height:0.##}){(enabled || kind != "button" ? "" : " off")}");
		}
		return screen.ToString();
	}

	// an object's line holds its own parts and those of its leaf children; other children get lines of their own
	static void Print(Transform t, int depth, StringBuilder screen)
	{
		List<Transform> children = Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.gameObject.activeSelf).ToList();
		List<string> parts = Parts(t.gameObject);
		foreach (Transform leaf in children.Where(c => c.childCount == 0))
		{
			List<string> leafParts = Parts(leaf.gameObject);
			if (leafParts.Count > 0) parts.Add(leaf.gameObject.name + " " + string.Join(" ", leafParts));
		}
		if (parts.Count > 0) screen.AppendLine(new string(' ', depth * 2) + t.gameObject.name + ": " + string.Join(" | ", parts));
		foreach (Transform child in children.Where(c => c.childCount > 0)) Print(child, depth + 1, screen);
	}

	static List<string> Parts(GameObject g)
	{
		var parts = new List<string>();
		if (g.GetComponent<UILabel>() is UILabel label) parts.Add($"\"{Flat(label.text)}\"");
		if (g.GetComponent<UISprite>() is UISprite sprite && sprite.enabled) parts.Add("sprite " + sprite.spriteName + (sprite.color == Color.yellow ? " yellow" : ""));
		if (g.GetComponent<UIButton>() is UIButton button) parts.Add(Number(g) + " button " + (button.isEnabled ? "on" : "off"));
		if (g.GetComponent<UIToggle>() is UIToggle toggle) parts.Add(Number(g) + " toggle " + (toggle.value ? "on" : "off"));
		if (g.GetComponent<UISlider>() is UISlider slider) parts.Add(slider.alpha == 0 ? "slider hidden" : $"slider {slider.value:0.00}");
		if (g.GetComponent<SpriteRenderer>() is SpriteRenderer renderer && renderer.enabled)
			parts.Add("sprite " + renderer.sprite?.name + (renderer.color.a < 1 ? " faded" : "") + (g.transform.localScale.x != 1 ? $" scale {g.transform.localScale.x:0.00}" : "") + (renderer.sortingOrder != 0 ? " order " + renderer.sortingOrder : ""));
		if (g.GetComponent<TextMesh>() is TextMesh text) parts.Add($"\"{Flat(text.text)}\"" + (text.color.a < 1 ? " faded" : ""));
		if (g.GetComponent<Collider2D>() is Collider2D collider) parts.Add(Number(g) + " click " + (collider.enabled ? "on" : "off"));
		if (g.GetComponent<Camera>() is Camera camera) parts.Add($"camera rect ({camera.rect.x:0.##}, {camera.rect.y:0.##}, {camera.rect.width:0.##}, {camera.rect.height:0.##}) size {camera.orthographicSize:0.##}");
		return parts;
	}

	static string Number(object item)
	{
		clickables.Add(item);
		return "[" + (clickables.Count - 1) + "]";
	}

	static string Flat(string text) => (text ?? "").Replace("\r", "").Replace("\n", " / ");
}
