// Stand-in for Unity's UI (UnityEngine.UI): texts, images and buttons hold their values; nothing
// is drawn, so SetAllDirty has nothing to redraw.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color;
		public void SetAllDirty() {}
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		float fill = 1;
		/// <summary>Kept within 0..1.</summary>
		public float fillAmount { get { return fill; } set { fill = System.Math.Max(0, System.Math.Min(1, value)); } }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
