// Stand-in for the Unity engine (UnityEngine): the components the game's scripts use, each doing
// the plain part of its work (no rendering, physics or sound is made).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	// A child's position is its parent's plus its local position; parents' rotation and scale are not applied.
	public class Transform : Component {
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		public Transform parent { get; private set; }

		public void SetParent (Transform p) {
			parent = p;
			p.children.Add(this);
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 localEulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Transform FindChild (string name) { return children.FirstOrDefault(c => c.name == name); }
		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
		public void Translate (float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
	}

	public class Camera : Behaviour {
		// The enabled camera whose object is tagged MainCamera.
		public static Camera main {
			get { return Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
		}
	}

	public class Collider : Behaviour {
	}

	public class SphereCollider : Collider {
	}

	// The ground is y = 0: the controller never goes below it and is grounded on it.
	public class CharacterController : Collider {
		public bool isGrounded { get { return transform.position.y <= 0; } }

		public void Move (Vector3 motion) {
			var p = transform.position + motion;
			if (p.y < 0) p.y = 0;
			transform.position = p;
		}
	}

	public class Collision {
		public GameObject gameObject;
	}

	public struct RaycastHit {
	}

	public enum WrapMode { Once, Loop }

	public class AnimationClip : Object {
	}

	public class AnimationState {
		public string name;
		public float speed = 1, time, length;
		public WrapMode wrapMode;
		public bool enabled;
	}

	// A state per clip name, made on first use; the state played is the one enabled.
	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string clip] {
			get {
				if (!states.TryGetValue(clip, out var state)) states[clip] = state = new AnimationState { name = clip };
				return state;
			}
		}

		public void Play (string clip) {
			foreach (var state in states.Values) state.enabled = false;
			this[clip].enabled = true;
		}

		public void CrossFade (string clip) { Play(clip); }
		public bool IsPlaying (string clip) { return this[clip].enabled; }
		public override string ToString () { return base.ToString() + " " + states.Values.FirstOrDefault(s => s.enabled)?.name; }
	}

	public class AudioClip : Object {
		public float length;
	}

	// Plays for the clip's length, in scaled time.
	public class AudioSource : Behaviour {
		float end = -1;
		public AudioClip clip;
		public float pitch = 1;

		public void Play () { end = Host.clock + (clip == null ? 0 : clip.length); }
		public bool isPlaying { get { return Host.clock < end; } }
		public override string ToString () { return base.ToString() + (isPlaying ? " " + clip.name : ""); }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class Sprite : Object {
	}
}

namespace UnityEngine.UI {

	public class Button : Behaviour {
	}

	public class Image : Behaviour {
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
	}
}
