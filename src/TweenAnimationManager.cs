/*
 * Packs the move arguments into the Hashtable form that iTween reads and starts iTween.MoveTo on
 * the target. When the move ends, iTween sends the onComplete message to onCompleteTarget.
 */
using System.Collections;
using UnityEngine;

public interface ITweenAnimation
{
	void MakeTween(MoveTween tweenType, GameObject target, float x, float y, float z, float time, iTween.EaseType easeType, bool isLocal, string onComplete, GameObject onCompleteTarget);
}

public class TweenAnimationManager : ITweenAnimation
{
	public void MakeTween(MoveTween tweenType, GameObject target, float x, float y, float z, float time, iTween.EaseType easeType, bool isLocal, string onComplete, GameObject onCompleteTarget)
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("x", x);
		hashtable.Add("y", y);
		hashtable.Add("z", z);
		hashtable.Add("time", time);
		hashtable.Add("easetype", easeType);
		// When this is true, x, y and z are taken in the target's local space.
		hashtable.Add("islocal", isLocal);
		hashtable.Add("oncomplete", onComplete);
		hashtable.Add("oncompletetarget", onCompleteTarget);
		iTween.MoveTo(target, hashtable);
	}
}
