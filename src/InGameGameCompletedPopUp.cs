/*
 * Shown when the game is finished: Start sets the congratulation and continue texts, and the menu
 * button loads the title screen through the loader with the default loading prefab.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameGameCompletedPopUp : GenericPopup
{
	public Text menuLabel;

	public Text infoText;

	public override void Start()
	{
		base.Start();
		this.infoText.text = this.textManager.GetText("congratulations");
		this.menuLabel.text = this.textManager.GetText("continue");
	}

	public override void PerformClickActions(GameObject button)
	{
		if (button.name == AllButtons.MenuButton_GameCompletedPopup.ToString())
		{
			this.loader.LoadNewScene(SceneNames.TitleScreen, true, LoadingDirection.Default, LoadingGraphics.LoadingPrefab.ToString());
		}
	}
}
