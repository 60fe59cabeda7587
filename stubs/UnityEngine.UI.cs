// Stand-in for Unity's UI module (UnityEngine.UI): an Image's fill and a Text's text, written to the
// screen (standard output) when they change.
using System;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		/// <summary>Kept between 0 and 1, as Unity does.</summary>
		public float fillAmount { get; set => field = Engine.Change (gameObject.name, "fillAmount", field, Math.Clamp (value, 0, 1)); } = 1;
	}

	public class Text : Behaviour
	{
		public string text { get; set => field = Engine.Change (gameObject.name, "text", field, value); } = "";
	}
}
