// The host example: plays Unity's part and starts the game through its GameManager. It reads lines from
// standard input: an object's name (or a GUI button's label) clicks it, "back" presses the back key, and
// "popup NAME [seconds]" opens that popup as the level would, with the level time. After each line it runs
// a second of frames and prints the screen. The first argument, if any, names the starting scene.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Host.LoadScene(args.Length > 0 ? args[0] : "TitleScreen");
		Program.Run();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			PopupNames popup;
			int seconds = 0;
			if (words.Length > 1 && words[0] == "popup" && Enum.TryParse(words[1], out popup) && (words.Length < 3 || int.TryParse(words[2], out seconds)))
			{
				Program.OpenPopup(popup, seconds);
			}
			else if (line.Trim() == "back")
			{
				Host.Back();
			}
			else if (line.Trim() != string.Empty)
			{
				Host.Click(line.Trim());
			}
			Program.Run();
		}
	}

	/// <summary>
	/// As the absent level would: hands on the level's time, then opens the popup over the screen, the level or else the canvas.
	/// </summary>
	public static void OpenPopup(PopupNames popup, int seconds)
	{
		InGameLevelCompletedPopUp.secondsThiLevel = seconds;
		InGameLevelCompletedPopUp.formatedTime = InGameLevelCompletedPopUp.GetFormatedTime(seconds);
		GameObject screen = Host.Objects.Find(o => o.GetComponent<Interactable>() || o.GetComponent<LevelController>());
		GameManager.Instance.GetAssetLoader().LoadPopup(popup, screen ?? GameManager.Instance.GetCanvas());
	}

	private static void Run()
	{
		for (int i = 0; i < 60 && !Host.quit; i++)
		{
			Host.Step();
		}
		SavedProperties saved = GameManager.Instance.GetGameStatus().savedProperties;
		List<string> texts = new List<string>();
		List<string> clickable = new List<string>(Host.guiLabels);
		foreach (GameObject go in Host.Objects)
		{
			Text text = go.GetComponent<Text>();
			if (text && text.text != string.Empty)
			{
				texts.Add(text.text);
			}
			if (Host.Clickable(go))
			{
				clickable.Add(go.name);
			}
		}
		Console.WriteLine("== " + Application.loadedLevelName + " | coins " + saved.coins + " | fuel " + saved.gasPointsOwned);
		Console.WriteLine("   texts: " + string.Join(" | ", texts));
		Console.WriteLine("   click: " + string.Join(", ", clickable));
	}
}
