using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game as the console host does, with a fresh engine, saved values and statics.</summary>
public abstract class HostTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected HostTest()
	{
		Engine.Reset();
		UIController.SelectedMissionMode = 1;
		UIController.SelectedLevel = 1;
		UIController.LevelStar = 1;
		BaseUI.show = false;
		UIManager.isPlayerDieOnce = false;
		UnityEngine.Random.InitState(7);
		Console.SetOut(output);
	}

	public void Dispose() { Console.SetOut(console); }

	protected static void Launch(string prefsFile = null) { Program.Start(prefsFile); }

	/// <summary>Typed lines, as a player gives them to the host; returns what the game printed meanwhile.</summary>
	protected string Play(params string[] lines)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string line in lines) Program.Command(line);
		return output.ToString().Substring(start);
	}

	/// <summary>First launch: the splash sends the player straight into mission 1, level 1; the controls popup is closed.</summary>
	protected void FirstFlight()
	{
		Launch();
		Play("tap Play", "tap Buttons");
	}

	/// <summary>A later launch: the splash opens the main menu; the first vehicle is owned.</summary>
	protected void ToMenu()
	{
		Launch();
		PlayerPrefs.SetInt("FirstTime", 1);
		PlayerPrefs.SetInt("Vehicle_0", 1);
		Play("tap Play");
	}

	protected static GameObject Find(string name) { return Engine.Find(name); }
	protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }
	protected static bool Active(string name) { GameObject go = Find(name); return go != null && go.activeInHierarchy; }
	protected static string Text(string name) { return Get<Text>(name).text; }
	protected static Vector3 Position(string name) { return Find(name).transform.position; }
}
