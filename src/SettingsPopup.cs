/*
 * Shows the music state and the close label from the text manager. A click on the music button
 * flips musicOn, sets the main sound's volume to 1 or 0, saves, and refreshes the label. The close
 * button or the back key closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns the music on and off, and saves the choice.
/// </summary>
public class SettingsPopup : GenericPopup
{
	public Text musicLabel;

	public Text closeLabel;

	public override void Start()
	{
		base.Start();
		this.ShowMusicLabel();
		this.closeLabel.text = this.textManager.GetText("close");
	}

	private void ShowMusicLabel()
	{
		this.musicLabel.text = this.textManager.GetText(this.savedProperties.musicOn ? "musicOn" : "musicOff");
	}

	public override void PerformClickActions(GameObject button)
	{
		if (button.name == AllButtons.Music_SettingsPopup.ToString())
		{
			this.savedProperties.musicOn = !this.savedProperties.musicOn;
			GameManager.mainSoundHolder.audio.volume = this.savedProperties.musicOn ? 1f : 0f;
			this.gameStatus.SaveGameStatus();
			this.ShowMusicLabel();
		}
		// "ScriptsHolder" is the object InputManager sends when the back key is pressed.
		if (button.name == AllButtons.Close_SettingsPopup.ToString() || button.name == "ScriptsHolder")
		{
			this.ClosePopup();
		}
	}
}
