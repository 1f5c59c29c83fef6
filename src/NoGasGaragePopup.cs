/*
 * Tells the player there is no gas, filling its labels one frame late in a coroutine; OK or a
 * ScriptsHolder click closes the popup, while the refill button calls GasManager.Refill and leaves
 * the popup open.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class NoGasGaragePopup : GenericPopup
{
	public Text infoText;

	public Text okLabel;

	public Text refill;

	public override void Start()
	{
		base.Start();
		base.StartCoroutine(this.Initialize());
	}

	private IEnumerator Initialize()
	{
		yield return new WaitForEndOfFrame();
		this.infoText.text = this.textManager.GetText("noGas");
		this.okLabel.text = this.textManager.GetText("ok");
		this.refill.text = this.textManager.GetText("refill");
		yield break;
	}

	public override void PerformClickActions(GameObject button)
	{
		if (button.name == AllButtons.OkButton_NoGasGarage_Popup.ToString() || button.name == "ScriptsHolder")
		{
			this.ClosePopup();
		}
		if (button.name == AllButtons.Refill_NoGasGarage_Popup.ToString())
		{
			GasManager.Refill();
		}
	}
}
