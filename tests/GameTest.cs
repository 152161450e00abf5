using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty world and empty prefs in a temporary file; the log and the screen are kept.
public abstract class GameTest : IDisposable
{
	readonly string _prefs = Path.GetTempFileName();
	protected readonly StringWriter Log = new StringWriter();
	protected readonly StringWriter Out = new StringWriter();

	protected GameTest()
	{
		EngineHost.Reset();
		Ad_Manager.counter = 0;
		File.Delete(_prefs);
		EngineHost.PrefsPath = _prefs;
		Console.SetError(Log);
		Console.SetOut(Out);
	}

	public void Dispose() { File.Delete(_prefs); }

	protected static string Play(params string[] lines)
	{
		var screen = new StringWriter();
		foreach (string line in lines) Commands.Run(line, screen);
		return screen.ToString();
	}

	protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	protected static bool Shown(string name) { return GameObject.Find(name) != null; }

	protected static T[] All<T>() where T : UnityEngine.Object { return (T[])UnityEngine.Object.FindObjectsOfType(typeof(T)); }

	protected static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }

	protected static UISprite[] Blips { get { return Find<UIRadar>("Radar").GetComponentsInChildren<UISprite>(); } }

	protected static string Dialog { get { return string.Join("/", new[] { "Header", "ButtonOne", "ButtonTwo" }.Select(n => Find<UILabel>(n).text)); } }

	// From the menu with nothing done: PLAY loads level 0.
	protected static void StartLevel(params string[] before)
	{
		Commands.Begin();
		Play(before);
		Play("click PlayButton", "wait 3");
	}

	// A head shot on the enemy ahead, then one on the other at its cover.
	protected static void KillBoth()
	{
		Play("click ShootButton", "wait 8", "drag LeftInput 360 0", "wait 2", "click ShootButton", "wait 8");
	}

	protected static GameObject Make(string name, params Type[] components)
	{
		var go = new GameObject(name);
		foreach (Type type in components) go.AddComponent(type);
		return go;
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++) EngineHost.Step(Commands.Frame);
	}
}
