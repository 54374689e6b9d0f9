// Stand-in for Fader, the screen-fading asset: one queue of steps run one after another in scaled
// time. A fade takes its seconds and prints one line; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fader : MonoBehaviour {

	class Step {
		public Action start;
		public Func<bool> done;
		public bool started;
	}

	static Fader instance;
	readonly List<Step> steps = new List<Step>();
	float elapsed;
	Color color = Color.black;

	// Lives across scene loads.
	public static Fader Instance {
		get {
			if (instance == null) {
				var holder = new GameObject("Fader");
				DontDestroyOnLoad(holder);
				instance = holder.AddComponent<Fader>();
			}
			return instance;
		}
	}

	void Update () {
		elapsed += Time.deltaTime;
		while (steps.Count > 0) {
			var step = steps[0];
			if (!step.started) {
				step.started = true;
				elapsed = 0;
				step.start();
			}
			if (!step.done()) return;
			steps.Remove(step);
		}
	}

	Fader Add (Action start, Func<bool> done) {
		steps.Add(new Step { start = start, done = done });
		return this;
	}

	Fader Timed (float seconds, string line) { return Add(() => { if (line != null) Debug.Log(line); }, () => elapsed >= seconds); }

	public Fader FadeIn (float seconds) { return Timed(seconds, "Fader: screen fades to " + color + " over " + seconds + " s"); }
	public Fader FadeOut (float seconds) { return Timed(seconds, "Fader: screen fades back over " + seconds + " s"); }
	public Fader FadeIn (GameObject target, float seconds) { return Timed(seconds, "Fader: " + target.name + " fades in over " + seconds + " s"); }
	public Fader FadeOut (GameObject target, float seconds) { return Timed(seconds, "Fader: " + target.name + " fades out over " + seconds + " s"); }
	public Fader Pause (float seconds) { return Timed(seconds, null); }
	public Fader LoadLevel (int scene) { return Add(() => Application.LoadLevel(scene), () => true); }

	public Fader SetColor (Color c) {
		color = c;
		return this;
	}

	// The next step waits until the coroutine ends.
	public Fader StartCoroutine (MonoBehaviour behaviour, IEnumerator routine) {
		Coroutine coroutine = null;
		return Add(() => coroutine = behaviour.StartCoroutine(routine), () => coroutine.done);
	}

	public Fader StartCoroutine (MonoBehaviour behaviour, string method) {
		Coroutine coroutine = null;
		return Add(() => coroutine = behaviour.StartCoroutine(method), () => coroutine.done);
	}

	public void StopAllFadings () { steps.Clear(); }
}
