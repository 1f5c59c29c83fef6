// Stand-in of iTween, the third-party tween script: MoveTo and ScaleTo move or scale the target evenly over
// "time" after "delay", across frames, then send "oncomplete" to "oncompletetarget". Eases are not shaped.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInCubic,
		easeOutCubic
	}

	private Hashtable args;

	private bool scale;

	private bool local;

	private Vector3 from;

	private Vector3 to;

	private float start;

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween.Launch(target, args, false);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		iTween.Launch(target, args, true);
	}

	private static void Launch(GameObject target, Hashtable args, bool scale)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.scale = scale;
		tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.from = scale ? target.transform.localScale : (tween.local ? target.transform.localPosition : target.transform.position);
		// Only x, y, z and islocal are read; a "position" argument, which iTween accepts, is
		// ignored.
		tween.to = scale ? (Vector3)args["scale"] : new Vector3(tween.Get("x", tween.from.x), tween.Get("y", tween.from.y), tween.Get("z", tween.from.z));
		tween.start = Time.time + tween.Get("delay", 0f);
	}

	private float Get(string key, float fallback)
	{
		return this.args.ContainsKey(key) ? Convert.ToSingle(this.args[key]) : fallback;
	}

	private void Update()
	{
		if (Time.time < this.start)
		{
			return;
		}
		float time = this.Get("time", 1f);
		float k = time <= 0f ? 1f : Math.Min(1f, (Time.time - this.start) / time);
		Vector3 v = Vector3.Lerp(this.from, this.to, k);
		if (this.scale)
		{
			this.transform.localScale = v;
		}
		else if (this.local)
		{
			this.transform.localPosition = v;
		}
		else
		{
			this.transform.position = v;
		}
		if (k >= 1f)
		{
			Destroy(this);
			if (this.args.ContainsKey("oncomplete"))
			{
				GameObject target = (GameObject)this.args["oncompletetarget"] ?? this.gameObject;
				target.SendMessage((string)this.args["oncomplete"]);
			}
		}
	}
}
