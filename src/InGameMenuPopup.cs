/*
 * Pause menu during a level. Start shows the gas count on restart, enables it with gas left or a
 * youBa value matching today's date string, and fires TriggerEvent.TriggerObjectDestroyEvent. Menu
 * goes to the garage through the ad counter, restart fades the loop and reloads the game directly,
 * and resume closes the popup and waits for the loader's close event before play resumes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class InGameMenuPopup : GenericPopup
{
	public Button restartButton;

	public Text restartLabel;

	public Text resumeLabel;

	public Text menuLabel;

	private SceneNames nextScene;

	public override void Start()
	{
		base.Start();
		this.menuLabel.text = this.textManager.GetText("menu");
		this.resumeLabel.text = this.textManager.GetText("resume");
		this.restartLabel.text = this.textManager.GetText("restart") + " (" + this.savedProperties.gasPointsOwned + ")";
		this.restartButton.interactable = (this.savedProperties.gasPointsOwned > 0 || GameManager.Instance.GetGameStatus().savedProperties.youBa.Equals(string.Concat(new object[]
		{
			DateTime.Now.Year,
			string.Empty,
			DateTime.Now.Month,
			string.Empty,
			DateTime.Now.Day
		})));
		TriggerEvent.TriggerObjectDestroyEvent();
	}

	public override void PerformClickActions(GameObject button)
	{
		if (button.name == AllButtons.Menu_PausePopUp.ToString())
		{
			this.nextScene = SceneNames.Garage;
			this.ShowInterstitial();
		}
		if (button.name == AllButtons.Resume_PausePopUp.ToString() || button.name == "ScriptsHolder")
		{
			this.ClosePopup();
			// Each resume click adds one subscription that ResumeGameEvent removes when the loader
			// reports the popup closed, so a single resume runs once.
			this.loader.onPopupWasClosed += new PopupWasClosed(this.ResumeGameEvent);
		}
		if (button.name == AllButtons.Restart_PausePopUp.ToString())
		{
			GameManager.Instance.GetSoundManager().FadeOutLoop();
			this.nextScene = SceneNames.Game;
			// Restart skips ShowInterstitial, so it does not advance showAdsNumber.
			this.AdFinished("user hasBoughtSomething");
		}
	}

	/// <summary>
	/// Same ad counter rule as the level failed popup; at the threshold it resets the counter and
	/// goes on to AdFinished all the same.
	/// </summary>
	private void ShowInterstitial()
	{
		this.savedProperties.showAdsNumber++;
		int num = UnityEngine.Random.Range(2, 4);
		if (GameManager.Instance.GetGameStatus().savedProperties.hasBoughtSomething || Application.isEditor || num > this.savedProperties.showAdsNumber)
		{
			this.AdFinished("user hasBoughtSomething");
		}
		else
		{
			this.savedProperties.showAdsNumber = 0;
			this.AdFinished("user hasBoughtSomething");
		}
	}

	private void AdFinished(string response)
	{
		if (this.nextScene == SceneNames.Garage)
		{
			this.AddSound();
		}
		this.loader.LoadNewScene(this.nextScene, true, LoadingDirection.Default, LoadingGraphics.LoadingPrefab.ToString());
	}

	private void AddSound()
	{
		if (this.savedProperties.musicOn)
		{
			GameManager.Instance.GetSoundManager().AddLoopSound(GameManager.mainSoundHolder, GameManager.Instance.GetMainSound().name, true, true);
		}
		else
		{
			GameManager.Instance.GetSoundManager().AddLoopSound(GameManager.mainSoundHolder, GameManager.Instance.GetMainSound().name, false, true);
		}
	}

	private void ResumeGameEvent(GameObject obj)
	{
		this.loader.onPopupWasClosed -= new PopupWasClosed(this.ResumeGameEvent);
		// Resumes through the level's countdown, then clears the static paused flag.
		LevelController.Instance.ResumeGameWithCounter();
		LevelController.paused = false;
	}
}
