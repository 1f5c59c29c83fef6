using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host example does, with its scene builders, each test on a fresh save folder.
/// </summary>
public abstract class GameTest
{
	private string saveFolder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

	// The game's static fields as the program first has them.
	private static Dictionary<FieldInfo, object> statics = new Dictionary<FieldInfo, object>();

	static GameTest()
	{
		Scenes.Register();
		foreach (Type type in typeof(GameManager).Assembly.GetTypes())
		{
			RuntimeHelpers.RunClassConstructor(type.TypeHandle);
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!field.IsLiteral && !field.IsInitOnly)
				{
					GameTest.statics[field] = field.GetValue(null);
				}
			}
		}
	}

	/// <summary>
	/// A new run of the program on the same save: objects and the game's statics are forgotten, as when the
	/// process ends; setup runs before the scene loads.
	/// </summary>
	protected void Start(string scene, Action setup = null)
	{
		Host.Reset();
		Host.saveFolder = this.saveFolder;
		Host.providerCode = 1;
		Host.packageName = "com.example.game";
		foreach (KeyValuePair<FieldInfo, object> field in GameTest.statics)
		{
			field.Key.SetValue(null, field.Value);
		}
		if (setup != null)
		{
			setup();
		}
		Host.LoadScene(scene);
		this.Frames(2);
	}

	/// <summary>
	/// Saves a change to the state, then runs the program again.
	/// </summary>
	protected void Restart(string scene, Action<SavedProperties> change)
	{
		this.Start(scene);
		change(this.Saved);
		GameManager.Instance.GetGameStatus().SaveGameStatus();
		this.Start(scene);
	}

	/// <summary>
	/// Setup for the YOUKU channel, whose SDK gives no carrier's provider code.
	/// </summary>
	protected void Youku()
	{
		Billing.YOUKU = true;
		Billing.CMCC = false;
		Host.providerCode = 0;
	}

	protected void Frames(int count, float seconds = 1f / 60f)
	{
		for (int i = 0; i < count; i++)
		{
			Host.Step(seconds);
		}
	}

	/// <summary>
	/// Clicks, then runs a second of frames.
	/// </summary>
	protected void Click(string name)
	{
		Host.Click(name);
		this.Frames(60);
	}

	protected void Back()
	{
		Host.Back();
		this.Frames(60);
	}

	protected void Popup(PopupNames popup, int seconds = 0)
	{
		Program.OpenPopup(popup, seconds);
		this.Frames(60);
	}

	protected SavedProperties Saved
	{
		get { return GameManager.Instance.GetGameStatus().savedProperties; }
	}

	protected SavedProperties OnDisk
	{
		get { return new GameStatus().savedProperties; }
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static bool Clickable(string name)
	{
		return GameObject.Find(name) != null && Host.Clickable(GameObject.Find(name));
	}

	protected static string Texts
	{
		get
		{
			List<string> texts = new List<string>();
			foreach (GameObject go in Host.Objects)
			{
				if (go.GetComponent<Text>())
				{
					texts.Add(go.GetComponent<Text>().text);
				}
			}
			return string.Join("|", texts);
		}
	}

	protected static bool Logged(string text)
	{
		return Debug.messages.Exists(m => m.Contains(text));
	}

	protected static string Today
	{
		get { return DateTime.Now.Year + string.Empty + DateTime.Now.Month + string.Empty + DateTime.Now.Day; }
	}
}
