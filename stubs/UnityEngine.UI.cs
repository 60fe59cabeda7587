// Stand-in for Unity's UI module (UnityEngine.UI): an Image's fill and a Text's text, written to the
// screen (standard output) when they change.
using System;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;

		/// <summary>Kept between 0 and 1, as Unity does.</summary>
		public float fillAmount {
			get => fill;
			set {
				value = Math.Clamp (value, 0, 1);
				if (fill != value)
					Engine.Show (gameObject.name, "fillAmount = " + value);
				fill = value;
			}
		}
	}

	public class Text : Behaviour
	{
		string shown = "";

		public string text {
			get => shown;
			set {
				if (shown != value)
					Engine.Show (gameObject.name, "text = \"" + value + "\"");
				shown = value;
			}
		}
	}
}
