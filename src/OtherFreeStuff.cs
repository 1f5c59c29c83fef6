/*
 * Each free action opens its URL through GeneralFunctions.GoToURL and starts a coroutine. After
 * waitingTime seconds the coroutine calls ShopController.FreeActionReward with that action.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The shop's free actions: each opens its page, and the reward follows after waitingTime.
/// </summary>
public class OtherFreeStuff : MonoBehaviour
{
	public float waitingTime = 2f;

	public string followUrl;

	public string likeUrl;

	public string tweetUrl;

	public void FollowUs()
	{
		this.OpenAndReward(this.followUrl, ShopController.FreeStuff.follow);
	}

	public void LikeUs()
	{
		this.OpenAndReward(this.likeUrl, ShopController.FreeStuff.like);
	}

	public void TweetIt()
	{
		this.OpenAndReward(this.tweetUrl, ShopController.FreeStuff.tweet);
	}

	private void OpenAndReward(string url, ShopController.FreeStuff action)
	{
		GeneralFunctions.GoToURL(url);
		base.StartCoroutine(this.Reward(action));
	}

	private IEnumerator Reward(ShopController.FreeStuff action)
	{
		// WaitForSeconds counts scaled time, so the reward is delayed further while Time.timeScale
		// is 0.
		yield return new WaitForSeconds(this.waitingTime);
		ShopController.FreeActionReward(action);
	}
}
