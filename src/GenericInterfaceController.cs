/*
 * Base class for screens that react to clicks. Start takes the managers from GameManager, points
 * input at the UI camera and subscribes PerformClickActions to onButtonDown. Disable unsubscribes
 * and makes the CanvasGroup non-interactable, and Enable subscribes again; AssetLoader calls these
 * around a popup. Subclasses put their click handling in PerformClickActions.
 */
using UnityEngine;

/// <summary>
/// Base of the full screens: takes the managers and listens to the input while it is enabled.
/// </summary>
public class GenericInterfaceController : Interactable
{
	protected GameStatus gameStatus;

	protected IMultilanguage textManager;

	private ILoader loader;

	private IInput inputManager;

	public virtual void Start()
	{
		this.gameStatus = GameManager.Instance.GetGameStatus();
		this.textManager = GameManager.Instance.GetTextmanager();
		this.loader = GameManager.Instance.GetAssetLoader();
		this.inputManager = GameManager.Instance.GetInputManager();
		// This relies on CameraManager's Awake having already set loadingCanvas.
		this.inputManager.SetCamera(CameraManager.loadingCanvas);
		this.EnableButtons();
	}

	public void LoadNewScene(SceneNames scene, bool showLoading, LoadingDirection direction, string loadingGraphics)
	{
		this.loader.LoadNewScene(scene, showLoading, direction, loadingGraphics);
	}

	public void LoadPopup(PopupNames popupName)
	{
		this.loader.LoadPopup(popupName, base.gameObject);
	}

	public void EnableButtons()
	{
		// Removing the handler before adding it keeps repeated Enable calls from subscribing it
		// twice.
		this.inputManager.onButtonDown -= this.PerformClickActions;
		this.inputManager.onButtonDown += this.PerformClickActions;
		base.GetComponent<CanvasGroup>().interactable = true;
	}

	public virtual void PerformClickActions(GameObject button)
	{
	}

	public override void Enable()
	{
		this.EnableButtons();
	}

	public override void Disable()
	{
		this.inputManager.onButtonDown -= this.PerformClickActions;
		base.GetComponent<CanvasGroup>().interactable = false;
	}

	private void OnDestroy()
	{
		// inputManager is still null if the object is destroyed before Start ran.
		if (this.inputManager != null)
		{
			this.inputManager.onButtonDown -= this.PerformClickActions;
		}
	}
}
