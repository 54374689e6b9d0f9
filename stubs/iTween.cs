// Stand-in for iTween, the tweening library: moves or scales an object over seconds of scaled
// time, linearly whatever the ease type; a time of 0 puts it there at once.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, easeOutBounce }
	public enum LoopType { pingPong }

	Vector3 from, to;
	float time, elapsed;
	bool scale, local, pingPong;

	public static Hashtable Hash (params object[] args) {
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	// To "position" (localPosition where "islocal" is true) over "time".
	public static void MoveTo (GameObject target, Hashtable args) { Tween(target, args, false); }

	// To "x", "y", "z" over "time"; with loopType pingPong back and forth for ever.
	public static void ScaleTo (GameObject target, Hashtable args) { Tween(target, args, true); }

	// A new tween on an object takes the place of the one it had.
	static void Tween (GameObject target, Hashtable args, bool scale) {
		var tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.scale = scale;
		tween.local = args["islocal"] is bool local && local;
		tween.pingPong = args["loopType"] is LoopType;
		tween.from = tween.value;
		tween.to = scale ? new Vector3(Convert.ToSingle(args["x"]), Convert.ToSingle(args["y"]), Convert.ToSingle(args["z"])) : (Vector3)args["position"];
		tween.time = Convert.ToSingle(args["time"]);
		tween.elapsed = 0;
		tween.enabled = true;
		tween.Apply();
	}

	void Update () {
		elapsed += Time.deltaTime;
		Apply();
	}

	void Apply () {
		float k = time <= 0 ? 1 : elapsed / time;
		if (pingPong) {
			k %= 2;
			if (k > 1) k = 2 - k;
		} else if (k >= 1) {
			k = 1;
			enabled = false;
		}
		value = from + (to - from) * k;
	}

	Vector3 value {
		get { return scale ? transform.localScale : local ? transform.localPosition : transform.position; }
		set {
			if (scale) transform.localScale = value;
			else if (local) transform.localPosition = value;
			else transform.position = value;
		}
	}
}
