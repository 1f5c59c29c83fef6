using UnityEngine;

/// <summary>
/// Opens the share page; after waitingTime the shop rewards the share.
/// </summary>
public class FacebookPost : MonoBehaviour
{
	public static float waitingTime;

	public static string shareUrl = "https://www.facebook.com/sharer/sharer.php";

	public static void PostIt()
	{
		GeneralFunctions.GoToURL(FacebookPost.shareUrl);
		new GameObject("FacebookPost").AddComponent<FacebookPost>();
	}

	private void Start()
	{
		base.Invoke("Shared", FacebookPost.waitingTime);
	}

	private void Shared()
	{
		ShopController.UserHasShared();
		Object.Destroy(base.gameObject);
	}
}
