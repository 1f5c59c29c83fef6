using System.IO;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// The saved state: loaded from the save file under Application.persistentDataPath when there is one.
/// </summary>
public class GameStatus
{
	private static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

	public SavedProperties savedProperties;

	private string path = Path.Combine(Application.persistentDataPath, "savedProperties.json");

	public GameStatus()
	{
		this.savedProperties = File.Exists(this.path) ? JsonSerializer.Deserialize<SavedProperties>(File.ReadAllText(this.path), GameStatus.options) : new SavedProperties();
	}

	public void SaveGameStatus()
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(this.path, JsonSerializer.Serialize(this.savedProperties, GameStatus.options));
	}
}

public class SavedProperties
{
	public int coins;

	public int gasPointsOwned = 5;

	public bool world2Unlocked;

	public bool world3Unlocked;

	/// <summary>
	/// The day the youBa pack was last bought, as year, month and day with no separators.
	/// </summary>
	public string youBa = string.Empty;

	/// <summary>
	/// How often each billing product was bought, by product id.
	/// </summary>
	public int[] billBuyed = new int[12];

	public bool hasBoughtSomething;

	public bool showAD = true;

	public int showAdsNumber;

	public int currentCar;

	public int currentLevel = 1;

	public int levelsDone;

	public byte[] starsOnEachLevel = new byte[30];

	/// <summary>
	/// Each car's upgrade levels.
	/// </summary>
	public int[][] carUpgrades = new int[][] { new int[3], new int[3], new int[3] };

	/// <summary>
	/// Health and shield the car had left at the end of the last level, out of 100.
	/// </summary>
	public float health;

	public float shield;

	public bool musicOn = true;

	public bool storyWasShowed;

	public bool qualityHigh = true;

	public bool qualityOverwritten;
}
