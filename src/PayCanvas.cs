using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the ScriptsHolder: asks the player to confirm a payment before it goes to the billing SDK.
/// </summary>
public class PayCanvas : MonoBehaviour
{
	public static PayCanvas payCanvas;

	public GameObject panel;

	public Text info;

	private int ind;

	private void Awake()
	{
		PayCanvas.payCanvas = this;
	}

	public void setPayCanvasShow(int ind)
	{
		this.ind = ind;
		this.info.text = GameManager.Instance.GetTextmanager().GetText("payConfirm").Replace("%X%", ind.ToString());
		this.panel.SetActive(true);
	}

	public void confirm()
	{
		this.panel.SetActive(false);
		base.GetComponent<Billing>().payAndroid(this.ind);
	}

	public void cancel()
	{
		this.panel.SetActive(false);
	}
}
