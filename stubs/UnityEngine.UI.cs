// Stand-in for Unity's UI (not the engine): the Text and Image members that the scripts call. Nothing
// is drawn; the host reads what they hold.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public class Image : Behaviour {
		public Color color = Color.white;
	}
}
