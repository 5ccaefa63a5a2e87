// The start: plays Unity's host part (scenes from Scenes.cs, the player loop through Host) and reads typed
// commands from standard input, printing the screen as text after each. Every answer ends with an empty line.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using iGUI;

public static class Program
{
	const int FramesAfterCommand = 5;
	const float OpeningSeconds = 6f;

	public static void Main()
	{
		Host.BuildScene = Scenes.Build;
		Host.LoadPrefab = Tracks.LoadPrefab;
		Host.SceneNames = Scenes.Names();
		Host.LoadLevel(0);
		for (int i = 0; i < 1000 && Application.loadedLevel != 1; i++)
			Host.Frame();
		Seconds(OpeningSeconds);
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] a = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0)
				continue;
			if (a[0] == "quit")
				break;
			string answer = Do(a);
			if (answer != null)
				Console.WriteLine(answer + "\n");
			else
			{
				Host.Run(FramesAfterCommand);
				Show();
			}
			if (Application.quitRequested)
				break;
		}
	}

	// Runs one command; returns a one-line answer when it can't be done.
	static string Do(string[] a)
	{
		string arg = a.Length > 1 ? a[1] : "";
		float n;
		float.TryParse(a[a.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out n);
		switch (a[0])
		{
			case "tap":
				return Fire(arg, "_ClickDown", "_ClickUp", "_Click");
			case "press":
				return Fire(arg, "_ClickDown");
			case "release":
				return Fire(arg, "_ClickUp");
			case "type":
				iGUITextfield t = Widget(arg) as iGUITextfield;
				if (t == null)
					return "no text field " + arg;
				t.value = a.Length > 2 ? a[2] : "";
				return Fire(arg, "_ValueChange");
			case "slide":
				iGUIIntHorizontalSlider s = Widget(arg) as iGUIIntHorizontalSlider;
				if (s == null)
					return "no slider " + arg;
				s.value = (int)n;
				return Fire(arg, "_ValueChange", "_DragEnd");
			case "pick":
				iGUIDropDownList d = Widget(arg) as iGUIDropDownList;
				if (d == null)
					return "no drop-down list " + arg;
				d.selectedIndex = (int)n;
				return Fire(arg, "_ValueChange");
			case "touch":
				float x;
				float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out x);
				Host.Touches.Clear();
				Host.Touches.Add(new Touch { position = new Vector2(x, n) });
				return null;
			case "untouch":
				Host.Touches.Clear();
				return null;
			case "key":
				KeyCode k;
				if (!Enum.TryParse(arg, out k))
					return "no key " + arg;
				Host.KeysDown.Add(k);
				Host.Frame();
				Host.KeysDown.Remove(k);
				return null;
			case "frames":
				Host.Run((int)n);
				return null;
			case "seconds":
				Seconds(n);
				return null;
			case "away":
				Host.PauseSeconds = n;
				return null;
			case "banner":
				return GoogleMobileAd.ClickBanner() ? null : "no banner on screen";
			case "show":
				return null;
		}
		return "unknown command " + a[0];
	}

	static void Seconds(float s)
	{
		Host.Run((int)Math.Round(s * 30f));
	}

	// A widget by its field name, from the screens whose root is on first.
	static iGUIElement Widget(string name)
	{
		iGUIElement e;
		foreach (KeyValuePair<iGUIRoot, Dictionary<string, iGUIElement>> s in Scenes.Screens)
			if (s.Key.enabled && s.Value.TryGetValue(name, out e))
				return e;
		foreach (KeyValuePair<iGUIRoot, Dictionary<string, iGUIElement>> s in Scenes.Screens)
			if (s.Value.TryGetValue(name, out e))
				return e;
		return null;
	}

	// Fires, in turn, the handlers the designer wires to the widget (<name>_ClickDown, _ClickUp, _Click, _ValueChange,
	// _DragEnd), while it is on screen and not passive.
	static string Fire(string name, params string[] suffixes)
	{
		iGUIElement e = Widget(name);
		if (e == null)
			return "no widget " + name;
		foreach (string suffix in suffixes)
			if (e.interactive)
				e.Fire(suffix);
		return null;
	}

	static int s_Opened;

	// The enabled containers of the roots that are on, with their enabled widgets, one line each; then the labels that OnGUI
	// drew in the last frame; then the links opened since.
	static void Show()
	{
		foreach (KeyValuePair<iGUIRoot, Dictionary<string, iGUIElement>> s in Scenes.Screens)
		{
			if (!s.Key.enabled)
				continue;
			Transform r = s.Key.transform;
			for (int i = 0; i < r.childCount; i++)
			{
				iGUIElement c = r.GetChild(i).GetComponent<iGUIElement>();
				if (c.GetType() == typeof(iGUIContainer))
					Print(c, 0);
			}
		}
		foreach (string label in Host.GuiLabels)
			Console.WriteLine("gui " + label);
		for (; s_Opened < Host.OpenedURLs.Count; s_Opened++)
			Console.WriteLine("opened " + Host.OpenedURLs[s_Opened]);
		Console.WriteLine();
	}

	static void Print(iGUIElement e, int depth)
	{
		if (!e.enabled)
			return;
		string text = null;
		if (e is iGUILabel || e is iGUIButton)
			text = e.label != null ? e.label.text : null;
		else if (e is iGUIImage && ((iGUIImage)e).image != null)
		{
			Texture image = ((iGUIImage)e).image;
			text = string.IsNullOrEmpty(image.name) ? image.width + "x" + image.height : image.name;
		}
		else if (e is iGUITextfield)
			text = ((iGUITextfield)e).value;
		else if (e is iGUIIntHorizontalSlider)
			text = ((iGUIIntHorizontalSlider)e).value.ToString();
		text = string.IsNullOrEmpty(text) ? "" : " " + text.Replace("\r", "").Replace('\n', ' ');
		Console.WriteLine(new string(' ', 2 * depth) + e.variableName + text + (e.passive ? " (passive)" : ""));
		Transform t = e.transform;
		for (int i = 0; i < t.childCount; i++)
			Print(t.GetChild(i).GetComponent<iGUIElement>(), depth + 1);
	}
}
