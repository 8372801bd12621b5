// Stand-in for the engine (UnityEngine): time, input, scene loads, coroutine waits and 2D overlaps.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		internal static double clock;

		/// <summary>A fixed frame of 1/60 s, times timeScale.</summary>
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public enum KeyCode { Return, KeypadEnter, Space, Escape, UpArrow, DownArrow, LeftArrow, RightArrow, C, X, Z }

	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !before.Contains(key); }

		/// <summary>From the arrow keys: -1, 0 or 1.</summary>
		public static float GetAxis(string axisName) {
			// The raw -1, 0 or 1 with no easing, unlike Unity's GetAxis, which ramps toward the
			// value over a few frames.
			bool horizontal = axisName == "Horizontal";
			return (GetKey(horizontal ? KeyCode.RightArrow : KeyCode.UpArrow) ? 1 : 0) - (GetKey(horizontal ? KeyCode.LeftArrow : KeyCode.DownArrow) ? 1 : 0);
		}
	}

	public static class Application {
		/// <summary>At the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.next = name; }
		public static void Quit() { Engine.quit = true; }
	}

	/// <summary>Counts scaled time.</summary>
	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public class Collider2D : Component {
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
	}

	public class Collision2D {
		public GameObject gameObject { get; internal set; }
	}

	public static class Physics2D {
		internal static HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		public static void IgnoreLayerCollision(int layer1, int layer2) {
			ignored.Add((layer1, layer2));
			ignored.Add((layer2, layer1));
		}

		/// <summary>Two active colliders that start to touch send OnTriggerEnter2D, if either is a trigger, or OnCollisionEnter2D to both objects.</summary>
		internal static void Step() {
			// Only CircleCollider2D on active objects takes part, and no Rigidbody2D is needed,
			// unlike Unity, where a pair without one sends no message.
			List<CircleCollider2D> colliders = Engine.scene.Where(go => go.active).SelectMany(go => go.components.OfType<CircleCollider2D>()).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					CircleCollider2D a = colliders[i], b = colliders[j];
					Vector3 gap = a.transform.position - b.transform.position;
					float reach = a.radius + b.radius;
					if (!ignored.Contains((a.gameObject.layer, b.gameObject.layer)) && gap.x * gap.x + gap.y * gap.y <= reach * reach)
						now.Add((a, b));
				}
			}
			List<(Collider2D, Collider2D)> entered = now.Where(pair => !touching.Contains(pair)).ToList();
			touching = now;
			foreach ((Collider2D a, Collider2D b) in entered) {
				Touch(a, b);
				Touch(b, a);
			}
		}

		static void Touch(Collider2D self, Collider2D other) {
			bool trigger = self.isTrigger || other.isTrigger;
			foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
				Engine.Send(script, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? other : new Collision2D { gameObject = other.gameObject });
		}
	}
}
