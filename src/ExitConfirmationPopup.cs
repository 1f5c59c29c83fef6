/*
 * Asks whether to quit, filling its three labels from the text manager in Start; the yes button
 * calls Application.Quit, while the no button or a ScriptsHolder click only closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitConfirmationPopup : GenericPopup
{
	public Text infoText;

	public Text yesLabel;

	public Text noLabel;

	public override void Start()
	{
		base.Start();
		this.infoText.text = this.textManager.GetText("confirmExit");
		this.yesLabel.text = this.textManager.GetText("yes");
		this.noLabel.text = this.textManager.GetText("no");
	}

	public override void PerformClickActions(GameObject button)
	{
		if (button.name == AllButtons.Yes_ExitPopup.ToString())
		{
			Application.Quit();
		}
		if (button.name == AllButtons.No_ExitPopup.ToString() || button.name == "ScriptsHolder")
		{
			this.ClosePopup();
		}
	}
}
