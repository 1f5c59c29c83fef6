/*
 * Loads scenes by name and places popups over the current screen. LoadPopup disables the screen's
 * Interactable and hands that screen to the popup as its last interface.
 * TriggerPopupWasClosedEvent turns the same object back on and then passes it to the
 * onPopupWasClosed listeners. The two calls work as a pair around each popup's life.
 */
using UnityEngine;

public interface ILoader
{
	event PopupWasClosed onPopupWasClosed;

	void LoadNewScene(SceneNames scene, bool showLoading, LoadingDirection direction, string loadingGraphics);

	void LoadPopup(PopupNames popupName, GameObject lastInterface);

	void TriggerPopupWasClosedEvent(GameObject lastInterface);
}

public class AssetLoader : ILoader
{
	public event PopupWasClosed onPopupWasClosed;

	public void LoadNewScene(SceneNames scene, bool showLoading, LoadingDirection direction, string loadingGraphics)
	{
		// The enum member's name is the scene name, so SceneNames.Garage loads "Garage".
		Application.LoadLevel(scene.ToString());
	}

	/// <summary>
	/// Puts the popup on the canvas and disables the interface under it until the popup closes.
	/// </summary>
	public void LoadPopup(PopupNames popupName, GameObject lastInterface)
	{
		// The path is "Popups/" plus the member name, for example "Popups/Settings_Popup", which
		// is the path Scenes.AddPopup registers.
		GameObject popup = (GameObject)Object.Instantiate(Resources.Load("Popups/" + popupName));
		popup.transform.SetParent(GameManager.Instance.GetCanvas().transform);
		// A last interface with no Interactable, such as the bare canvas, stays live under the
		// popup.
		Interactable interf = lastInterface.GetComponent<Interactable>();
		if (interf)
		{
			interf.Disable();
		}
		popup.GetComponent<GenericPopup>().SetLastInterf(lastInterface);
	}

	public void TriggerPopupWasClosedEvent(GameObject lastInterface)
	{
		// Re-enabling comes before the event, so listeners see the screen already taking input.
		Interactable interf = lastInterface.GetComponent<Interactable>();
		if (interf)
		{
			interf.Enable();
		}
		if (this.onPopupWasClosed != null)
		{
			this.onPopupWasClosed(lastInterface);
		}
	}
}
