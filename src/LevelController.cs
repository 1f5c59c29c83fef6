/*
 * Keeps the running level in a static Instance, set in Awake. ResumeGameWithCounter starts a
 * coroutine that shows the countdown, shrinks it to zero over three seconds with iTween, and waits
 * for its animComplete flag before setting Time.timeScale back to 1.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The running level. Resuming plays the count-down, then the game's time runs again.
/// </summary>
public class LevelController : MonoBehaviour
{
	public static LevelController Instance;

	public static bool paused;

	public Countdown countdown;

	private void Awake()
	{
		LevelController.Instance = this;
	}

	public void ResumeGameWithCounter()
	{
		base.StartCoroutine(this.CountDown());
	}

	private IEnumerator CountDown()
	{
		// The flag is cleared first so an earlier completion cannot end the wait at once.
		this.countdown.animComplete = false;
		this.countdown.gameObject.SetActive(true);
		this.countdown.transform.localScale = Vector3.one;
		Hashtable hashtable = new Hashtable();
		hashtable.Add("time", 3f);
		hashtable.Add("scale", Vector3.zero);
		hashtable.Add("oncomplete", "AnimationCompleteComplete");
		hashtable.Add("oncompletetarget", this.countdown.gameObject);
		iTween.ScaleTo(this.countdown.gameObject, hashtable);
		while (!this.countdown.animComplete)
		{
			yield return null;
		}
		this.countdown.gameObject.SetActive(false);
		Time.timeScale = 1f;
	}
}
