// Stand-in for Unity's UI components (UnityEngine.UI): the image and the label that the scripts set.
namespace UnityEngine.UI {

	public class Image : Behaviour {

		public Sprite sprite;
	}

	public class Text : Behaviour {

		public string text;
	}
}
