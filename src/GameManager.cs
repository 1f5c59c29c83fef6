using UnityEngine;

/// <summary>
/// The start: the first scene's GameManager makes the one instance, keeps it across scenes and creates the
/// managers once; a GameManager in a later scene removes itself.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager Instance;

	public static GameObject mainSoundHolder;

	public static bool mainSoundOnScene;

	private GameStatus gameStatus;

	private SoundManager soundManager;

	private IMultilanguage textManager;

	private ILoader assetLoader;

	private IInput inputManager;

	private ITweenAnimation tweenAnimationManager;

	private AchievementManager achievementManager;

	private AudioClip mainSound;

	private void Awake()
	{
		if (GameManager.Instance)
		{
			Object.Destroy(base.gameObject);
			return;
		}
		GameManager.Instance = this;
		Object.DontDestroyOnLoad(base.gameObject);
		GameManager.mainSoundHolder = new GameObject("MainSoundHolder");
		GameManager.mainSoundHolder.AddComponent<AudioSource>();
		Object.DontDestroyOnLoad(GameManager.mainSoundHolder);
		this.mainSound = Resources.Load<AudioClip>("Sounds/MainTheme");
		this.gameStatus = new GameStatus();
		this.soundManager = new SoundManager();
		this.textManager = new TextManager();
		this.assetLoader = new AssetLoader();
		this.inputManager = base.gameObject.AddComponent<InputManager>();
		this.tweenAnimationManager = new TweenAnimationManager();
		this.achievementManager = new AchievementManager();
	}

	public GameStatus GetGameStatus()
	{
		return this.gameStatus;
	}

	public SoundManager GetSoundManager()
	{
		return this.soundManager;
	}

	public IMultilanguage GetTextmanager()
	{
		return this.textManager;
	}

	public ILoader GetAssetLoader()
	{
		return this.assetLoader;
	}

	public IInput GetInputManager()
	{
		return this.inputManager;
	}

	public ITweenAnimation GetTweenAnimationManager()
	{
		return this.tweenAnimationManager;
	}

	public AchievementManager GetAchievementManager()
	{
		return this.achievementManager;
	}

	public AudioClip GetMainSound()
	{
		return this.mainSound;
	}

	/// <summary>
	/// The UI canvas of the scene that is loaded.
	/// </summary>
	public GameObject GetCanvas()
	{
		return GameObject.Find("Canvas");
	}
}
