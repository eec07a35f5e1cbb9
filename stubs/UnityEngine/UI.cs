// Stand-in for the Unity engine: the UI components that the scripts fill.
using System;

namespace UnityEngine.UI {

	public class Text : Component {
		public string text = string.Empty;

		public override string ToString () {
			return text;
		}
	}

	public class Image : Component {
		public Color color;
		public float fillAmount = 1;

		public override string ToString () {
			return string.Format ("fill {0:F2}, color {1}", fillAmount, color);
		}
	}

	public class Slider : Component {
		float current;

		public float maxValue = 1;

		// Kept between 0 and maxValue.
		public float value {
			get { return current; }
			set { current = Math.Clamp (value, 0, maxValue); }
		}

		public override string ToString () {
			return value + "/" + maxValue;
		}
	}
}
