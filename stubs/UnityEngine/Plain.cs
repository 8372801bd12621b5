// Stand-in for the engine (UnityEngine): sound, animation and sprites, with no device or renderer
// behind them; they keep what they are told.
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioSource : Component {
		/// <summary>Records that it played, in Engine.sounds.</summary>
		public void Play() { Engine.sounds.Add(name); }
	}

	public class Animator : Component {
		internal Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class Material {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class SpriteRenderer : Component {
		public Material material = new Material();
	}

	public class Camera : Component {
		const float orthographicSize = 5;

		/// <summary>The camera tagged MainCamera.</summary>
		public static Camera main { get { return Engine.scene.Find(go => go.tag == "MainCamera" && go.active)?.GetComponent<Camera>(); } }

		/// <summary>0..1 across the view of an orthographic camera.</summary>
		public Vector3 WorldToViewportPoint(Vector3 position) {
			Vector3 offset = position - transform.position;
			float height = orthographicSize * 2, width = height * Screen.width / Screen.height;
			return new Vector3(offset.x / width + 0.5f, offset.y / height + 0.5f, offset.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 view = WorldToViewportPoint(position);
			return new Vector3(view.x * Screen.width, view.y * Screen.height, view.z);
		}
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}
}
