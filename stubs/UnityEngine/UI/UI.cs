// Stand-in for the engine's UI (UnityEngine.UI): plain holders of what is shown, nothing drawn.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		public Color color = new Color(1, 1, 1, 1);
		float fill = 1;

		/// <summary>Kept within 0..1, as the engine does.</summary>
		public float fillAmount { get { return fill; } set { fill = System.Math.Clamp(value, 0f, 1f); } }
	}

	public class RawImage : Component {
		public Color color = new Color(1, 1, 1, 1);
	}
}
