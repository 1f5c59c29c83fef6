/*
 * Base class for popups that slide in over the canvas and take clicks from the input manager.
 * Start plays an appear sound and runs Initialize. Initialize waits frame by frame for the game
 * status, saved properties and text manager, sizes the popup to the canvas and tweens it down from
 * above. The tween is handed EnablePopup, which subscribes PerformClickActions to the input
 * manager. ClosePopup tweens the popup back up and hands over DestroyPopup, which removes the
 * object and tells the loader which interface to return to.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public abstract class GenericPopup : Interactable
{
    //instances
    private IInput inputManager; 
    protected ILoader loader; 
    protected GameStatus gameStatus;
    protected SavedProperties savedProperties;
    protected IMultilanguage textManager;

    private GameObject lastInterface;

    private ITweenAnimation tween;
    
    private RectTransform rectTransform;
    private RectTransform canvas;

    float timeForTween = 0.4f;
    public virtual void Start()
    {
        GameManager.Instance.GetSoundManager().AddFxSound(GameManager.mainSoundHolder, "interfata/UI Animate Clean Beeps Appear (stereo)", false);
        StartCoroutine(Initialize());
    }
    IEnumerator Initialize()
    {
        tween = GameManager.Instance.GetTweenAnimationManager();
        gameStatus = GameManager.Instance.GetGameStatus();
        savedProperties = gameStatus != null ? gameStatus.savedProperties : null;
        textManager = GameManager.Instance.GetTextmanager();
        rectTransform = transform as RectTransform;
        canvas = GameManager.Instance.GetCanvas().transform as RectTransform;

        rectTransform.localScale = new Vector3(1, 1, 1);
        // Each missing service is retried once per frame, so positioning and the tween wait until
        // all three exist.
        while (gameStatus == null)
        {
            gameStatus = GameManager.Instance.GetGameStatus();
            yield return null;
        }

        while (savedProperties == null)
        {
            savedProperties = gameStatus.savedProperties;
            yield return null;
        }
        while (textManager == null)
        {
            textManager = GameManager.Instance.GetTextmanager();
            yield return null;
        }
        SetPositionOfPopup();
        SetSize(new Vector2(canvas.rect.width, canvas.rect.height));

        // With a Vignette child, child index 1 must be the inner panel: the root sits at the
        // origin and fades in while only that panel slides down from canvas height.
        if (transform.FindChild("Vignette"))
        {
            GameObject vignette = transform.FindChild("Vignette").gameObject;
            vignette.GetComponent<Image>().canvasRenderer.SetAlpha(0.0f);
            vignette.GetComponent<Image>().CrossFadeAlpha(1f, timeForTween, true);

            GetComponent<Image>().canvasRenderer.SetAlpha(0.0f);
            GetComponent<Image>().CrossFadeAlpha(1.0f, timeForTween, true);

            rectTransform.localPosition = new Vector3(0, 0, 0);
            GameObject innerPannel = transform.GetChild(1).gameObject;//for the outer vignette

            innerPannel.GetComponent<RectTransform>().localPosition = new Vector3(0, canvas.rect.height, 0);
            tween.MakeTween(MoveTween.MoveTo, innerPannel, 0f, 0f, 0, timeForTween, iTween.EaseType.easeOutCubic, true, "EnablePopup", gameObject);
        }
        else
            tween.MakeTween(MoveTween.MoveTo, gameObject, 0f, 0f, 0, timeForTween, iTween.EaseType.easeOutCubic, true, "EnablePopup", gameObject);

        // Assigned right after the tween starts and before this coroutine yields again;
        // EnablePopup dereferences inputManager.
        inputManager = GameManager.Instance.GetInputManager();
        loader = GameManager.Instance.GetAssetLoader();
        inputManager.SetCamera(CameraManager.loadingCanvas);
    }

    void SetSize(Vector2 newSize)
    {
        // Grows or shrinks the rect around its pivot; e.g. going from 800x600 to 1024x768 with
        // pivot 0.5 moves offsetMin by (-112, -84) and offsetMax by (+112, +84).
        Vector2 oldSize = rectTransform.rect.size;
        Vector2 deltaSize = newSize - oldSize;
        rectTransform.offsetMin = rectTransform.offsetMin - new Vector2(deltaSize.x * rectTransform.pivot.x, deltaSize.y * rectTransform.pivot.y);
        rectTransform.offsetMax = rectTransform.offsetMax + new Vector2(deltaSize.x * (1f - rectTransform.pivot.x), deltaSize.y * (1f - rectTransform.pivot.y));
    }

    /// <summary>
    /// The default start position is one canvas height above centre; overrides can choose another
    /// start.
    /// </summary>
    public virtual void SetPositionOfPopup()
    {
        rectTransform.localPosition = new Vector3(0, canvas.rect.height, 0);
    }

    void UpdatePivot(Vector2 newPos)
    {
        rectTransform.pivot = newPos;
    }

    public void SetLastInterf(GameObject _parent)
    {
        lastInterface = _parent;
    }

    public override void Enable()
    {
        EnablePopup();
    }
    
    public virtual void EnablePopup()
    {
        inputManager.onButtonDown += PerformClickActions;
        transform.GetComponent<CanvasGroup>().interactable = true;
    }

    public override void Disable()
    {
        DisablePopup();
    }

    public virtual void DisablePopup()
    {
        inputManager.onButtonDown -= PerformClickActions;
        transform.GetComponent<CanvasGroup>().interactable = false;
    }

    /// <summary>
    /// Unsubscribes on destruction so the input manager keeps no handler bound to a destroyed
    /// popup.
    /// </summary>
    void OnDestroy()
    {
        DisablePopup();
    }

    public virtual void PerformClickActions(GameObject button)
    {
        Debug.Log(button.name);
    }

    /// <summary>
    /// Reverses the opening: without a vignette the whole popup moves up, and with one both images
    /// fade out while only the inner panel moves.
    /// </summary>
    public virtual void ClosePopup()
    {
        if(!transform.FindChild("Vignette"))
            tween.MakeTween(MoveTween.MoveTo, rectTransform.gameObject, 0f, canvas.rect.height, 0, timeForTween, iTween.EaseType.easeInCubic, true, "DestroyPopup", gameObject);
        else
        {
            GameObject vignette = transform.FindChild("Vignette").gameObject;
            vignette.GetComponent<Image>().CrossFadeAlpha(0f, timeForTween, false);

            GetComponent<Image>().CrossFadeAlpha(0.0f, timeForTween, false);

            GameObject innerPannel = transform.GetChild(1).gameObject;//for the outer vignette
            tween.MakeTween(MoveTween.MoveTo, innerPannel, 1f, canvas.rect.height, 0, timeForTween, iTween.EaseType.easeInCubic, true, "DestroyPopup", gameObject);
        }
    }
    /// <summary>
    /// Unity destroys the object at the end of the frame, so the loader call still runs with
    /// lastInterface, which is null unless SetLastInterf was called.
    /// </summary>
    void DestroyPopup()
    {
        Destroy(gameObject);
        loader.TriggerPopupWasClosedEvent(lastInterface);
    }

}
