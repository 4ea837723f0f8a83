// Stand-in for the iTween tween plug-in and its iTweenEvent component: each tween is a component on
// its target that steps once a frame over its time, then removes itself. Tweens given no "easetype" take
// the plug-in's default ease, easeOutExpo (1 - 2^(-10t)), and end on their target; the shake eases none.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Action<float> step;
	float time;
	float elapsed;
	bool eased;

	static void Launch(GameObject target, float time, Action<float> step, bool eased = true)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.time = time;
		tween.step = step;
		tween.eased = eased;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = time <= 0 ? 1 : Mathf.Clamp01(elapsed / time);
		step(eased && t < 1 ? 1 - Mathf.Pow(2, -10 * t) : t);
		if (t >= 1) Destroy(this);
	}

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	/// <summary>Moves the object to "position" over "time" seconds.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Vector3 from = t.position, to = (Vector3)args["position"];
		Launch(target, Number(args, "time", 1), p => t.position = Vector3.Lerp(from, to, p));
	}

	/// <summary>Puts the object at "position" and moves it back to where it was, at "speed" units a second.</summary>
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Vector3 to = t.position, from = (Vector3)args["position"];
		t.position = from;
		Launch(target, Vector3.Distance(from, to) / Number(args, "speed", 1), p => t.position = Vector3.Lerp(from, to, p));
	}

	/// <summary>Sends the "onupdate" message each frame with a value from "from" to "to", of the type of "from".</summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		object from = args["from"];
		float a = Convert.ToSingle(from), b = Number(args, "to", 0);
		string message = (string)args["onupdate"];
		Launch(target, Number(args, "time", 1), p =>
		{
			float v = Mathf.Lerp(a, b, p);
			target.SendMessage(message, from is int ? (object)(int)Math.Round(v) : v);
		});
	}

	/// <summary>Shakes the object by up to "amount", less as time goes, then puts it back in place.</summary>
	public static void ShakePosition(GameObject target, Vector3 amount, float time)
	{
		Transform t = target.transform;
		Vector3 home = t.localPosition;
		Launch(target, time, p =>
		{
			Vector3 shake = new Vector3(UnityEngine.Random.Range(-amount.x, amount.x), UnityEngine.Random.Range(-amount.y, amount.y), UnityEngine.Random.Range(-amount.z, amount.z));
			t.localPosition = p >= 1 ? home : home + shake * (1 - p);
		}, false);
	}

	internal static void RotateTo(GameObject target, Vector3 euler, float time)
	{
		Transform t = target.transform;
		Quaternion from = t.rotation, to = Quaternion.Euler(euler);
		Launch(target, time, p => t.rotation = Quaternion.Slerp(from, to, p));
	}
}

/// <summary>A named tween set up on an object: Play turns the object to "rotation" over "time" seconds.</summary>
public class iTweenEvent : MonoBehaviour
{
	public string tweenName;
	public Vector3 rotation;
	public float time = 1;

	public static iTweenEvent GetEvent(GameObject obj, string name)
	{
		return obj.components.OfType<iTweenEvent>().FirstOrDefault(e => e.tweenName == name);
	}

	public void Play() { iTween.RotateTo(gameObject, rotation, time); }
}
