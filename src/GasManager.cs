/// <summary>
/// Fuel: a level costs a point, and the tank holds five.
/// </summary>
public class GasManager
{
	public static int maxGasPoints = 5;

	public static void Refill()
	{
		GameStatus gameStatus = GameManager.Instance.GetGameStatus();
		gameStatus.savedProperties.gasPointsOwned = GasManager.maxGasPoints;
		gameStatus.SaveGameStatus();
	}
}
