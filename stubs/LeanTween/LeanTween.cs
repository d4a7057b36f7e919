// Stand-in for LeanTween: linear moves of a GameObject, advanced each frame by Time.deltaTime by the
// stand-in player, ending exactly on the target before the completion is called.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeSpring }

public class LTDescr
{
	internal GameObject go;
	internal bool local;
	internal int axis;
	internal Vector3 from, to;
	internal float time, passed;
	private Action onComplete;
	private Action<object> onCompleteObject;
	private object onCompleteParam;

	public LTDescr setEase(LeanTweenType easeType) { return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setOnComplete(Action<object> onComplete) { onCompleteObject = onComplete; return this; }
	public LTDescr setOnCompleteParam(object onCompleteParam) { this.onCompleteParam = onCompleteParam; return this; }

	/// <summary>
	/// Moves the chosen axis (0 x, 1 y, -1 all) one frame on; true once the target is reached.
	/// </summary>
	internal bool Step()
	{
		passed += Time.deltaTime;
		float t = time <= 0 ? 1 : Math.Min(passed / time, 1);
		Transform tf = go.transform;
		Vector3 pos = local ? tf.localPosition : tf.position;
		Vector3 now = from + (to - from) * t;
		if (axis == 0)
			pos.x = now.x;
		else if (axis == 1)
			pos.y = now.y;
		else
			pos = now;
		if (local)
			tf.localPosition = pos;
		else
			tf.position = pos;
		if (t < 1)
			return false;
		if (onComplete != null)
			onComplete();
		if (onCompleteObject != null)
			onCompleteObject(onCompleteParam);
		return true;
	}
}

public static class LeanTween
{
	internal static List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr moveLocalX(GameObject go, float to, float time) { return Add(go, true, 0, new Vector3(to, 0, 0), time); }
	public static LTDescr moveLocalY(GameObject go, float to, float time) { return Add(go, true, 1, new Vector3(0, to, 0), time); }
	public static LTDescr moveLocal(GameObject go, Vector3 to, float time) { return Add(go, true, -1, to, time); }
	public static LTDescr moveX(GameObject go, float to, float time) { return Add(go, false, 0, new Vector3(to, 0, 0), time); }
	public static LTDescr moveY(GameObject go, float to, float time) { return Add(go, false, 1, new Vector3(0, to, 0), time); }
	public static LTDescr move(GameObject go, Vector3 to, float time) { return Add(go, false, -1, to, time); }

	static LTDescr Add(GameObject go, bool local, int axis, Vector3 to, float time)
	{
		LTDescr d = new LTDescr { go = go, local = local, axis = axis, to = to, time = time };
		d.from = local ? go.transform.localPosition : go.transform.position;
		tweens.Add(d);
		return d;
	}

	/// <summary>
	/// A destroyed object's tween is dropped.
	/// </summary>
	internal static void Update()
	{
		foreach (LTDescr d in tweens.ToArray())
			if (!d.go || d.Step())
				tweens.Remove(d);
	}
}
