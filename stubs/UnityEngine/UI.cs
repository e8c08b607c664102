// Stand-in for Unity's UI (not Unity's code): the widgets keep what the code sets; nothing is drawn.
// A toggle's handler is called by the host, not by setting isOn from code.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public float fillAmount = 1;
	}

	public class RawImage : Behaviour
	{
		public Texture texture;
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}
}
