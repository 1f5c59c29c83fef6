using UnityEngine;

public class GarageController : MonoBehaviour
{
	public static int maxUpgradeLevel = 5;

	/// <summary>
	/// The max-level pack: every upgrade of the current car goes to its top level.
	/// </summary>
	public void OneKey()
	{
		GameStatus gameStatus = GameManager.Instance.GetGameStatus();
		int[] upgrades = gameStatus.savedProperties.carUpgrades[gameStatus.savedProperties.currentCar];
		for (int i = 0; i < upgrades.Length; i++)
		{
			upgrades[i] = GarageController.maxUpgradeLevel;
		}
		gameStatus.SaveGameStatus();
	}
}
