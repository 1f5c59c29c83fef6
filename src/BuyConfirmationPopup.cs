/*
 * Shows a one-button confirmation of a reward or purchase, filling its message one frame after
 * Start from static fields that callers set before loading it. unlockedWorld picks the unlock text
 * or the coins text, and prize replaces the %X% placeholder in either.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BuyConfirmationPopup : GenericPopup
{
	public Text infoText;

	public Text okLabel;

	/// <summary>
	/// Set by callers before the popup loads; ShopController.FreeActionReward stores the coin
	/// reward here as text.
	/// </summary>
	public static string prize;

	public static bool unlockedWorld = false;

	public override void Start()
	{
		base.Start();
		base.StartCoroutine(this.Initialize());
	}

	private IEnumerator Initialize()
	{
		yield return new WaitForEndOfFrame();
		string infoString = string.Empty;
		if (BuyConfirmationPopup.unlockedWorld)
		{
			infoString = this.textManager.GetText("buyConfirmationUnlock");
			infoString = infoString.Replace("%X%", BuyConfirmationPopup.prize);
		}
		else
		{
			infoString = this.textManager.GetText("buyConfirmationCoins");
			infoString = infoString.Replace("%X%", BuyConfirmationPopup.prize);
		}
		this.infoText.text = infoString;
		this.okLabel.text = this.textManager.GetText("ok");
		yield break;
	}

	public override void PerformClickActions(GameObject button)
	{
		// A click reported as ScriptsHolder closes the popup the same way the OK button does.
		if (button.name == AllButtons.OkButton_BuyConfirmation.ToString() || button.name == "ScriptsHolder")
		{
			this.ClosePopup();
		}
	}
}
