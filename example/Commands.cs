// The start's commands: each is what the engine would do for a touch, a drag, a slider, a key or a look at the screen.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Commands
{
	public const float Frame = 1f / 30;

	// The menu scene loaded and its first frame run, as the player first sees it.
	public static void Begin()
	{
		Scenes.Register();
		EngineHost.LoadScene(0);
		Wait(Frame);
	}

	public static void Run(string line, TextWriter output)
	{
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		try
		{
			switch (words[0])
			{
				case "click": Target(words[1]).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver); Wait(Frame); break;
				case "drag": Target(words[1]).SendMessage("OnDrag", new Vector2(Number(words[2]), Number(words[3])), SendMessageOptions.DontRequireReceiver); Wait(Frame); break;
				case "slide": Target(words[1]).GetComponent<UISlider>().value = Number(words[2]); Wait(Frame); break;
				case "key": EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); Wait(2 * Frame); break;
				case "wait": Wait(Number(words[1])); break;
				case "show": Show(output); break;
				case "quit": Application.Quit(); break;
				default: output.WriteLine("commands: click NAME, drag NAME DX DY, slide NAME V, key NAME, wait S, show, quit"); break;
			}
		}
		catch (System.Reflection.TargetInvocationException e)
		{
			Debug.LogException(e.InnerException);
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is NullReferenceException)
		{
			output.WriteLine("cannot do '" + line + "': " + e.Message);
		}
	}

	static GameObject Target(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) throw new ArgumentException("no active object is named " + name);
		return go;
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	public static void Wait(float seconds)
	{
		for (int i = Math.Max(1, (int)Math.Round(seconds / Frame)); i > 0; i--) EngineHost.Step(Frame);
	}

	// The active UI objects under Windows, indented, then each enabled camera and the time scale.
	static void Show(TextWriter output)
	{
		GameObject root = GameObject.Find("Windows");
		if (root != null) Print(root.transform, "", output);
		foreach (Camera camera in (Camera[])UnityEngine.Object.FindObjectsOfType(typeof(Camera)))
			if (camera.enabled) output.WriteLine("camera " + camera.name + " at " + camera.transform.position + " rotation " + camera.transform.rotation.eulerAngles + " fov " + camera.fieldOfView.ToString(CultureInfo.InvariantCulture));
		output.WriteLine("time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
	}

	static void Print(Transform t, string indent, TextWriter output)
	{
		if (!t.gameObject.activeSelf) return;
		string line = indent + t.name;
		UILabel label = t.GetComponent<UILabel>();
		if (label != null) line += " \"" + label.text + "\"";
		UISlider slider = t.GetComponent<UISlider>();
		if (slider != null) line += " value " + slider.value.ToString(CultureInfo.InvariantCulture);
		UIToggle toggle = t.GetComponent<UIToggle>();
		if (toggle != null) line += toggle.value ? " on" : " off";
		UISprite sprite = t.GetComponent<UISprite>();
		if (sprite != null) line += " sprite " + sprite.spriteName + " " + sprite.color + " at " + t.localPosition;
		output.WriteLine(line);
		foreach (Transform child in t) Print(child, indent + "  ", output);
	}
}
