// Stands in for the Unity engine's UI: a Text shows a string and an Image a sprite; nothing is rendered here.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		public Sprite sprite;
	}
}
