using UnityEngine;

/// <summary>
/// The player's car, named "MainCar" and the car's number.
/// </summary>
public class GenericCar : MonoBehaviour
{
	public float health = 100f;

	/// <summary>
	/// Revived after a paid revive: full health, and the level goes on.
	/// </summary>
	public void Relive()
	{
		this.health = 100f;
		LevelController.paused = false;
	}

	public void Dead()
	{
		this.health = 0f;
		LevelController.paused = true;
		GameManager.Instance.GetAssetLoader().LoadPopup(PopupNames.LevelFailed_Popup, LevelController.Instance.gameObject);
	}
}
