using UnityEngine;

public class Countdown : MonoBehaviour {

	public bool animComplete;
	
	/// <summary>
	/// Sets the flag that other code reads; whatever invokes this by name must use exactly this
	/// method name.
	/// </summary>
	void AnimationCompleteComplete()
	{
        Debug.Log("casASA");
		// place we've sent the event
		animComplete = true;

	}
}
