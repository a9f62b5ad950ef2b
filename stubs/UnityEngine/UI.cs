// Stand-in for the Unity engine's UI (which can't be had here): the parts the scripts set.
namespace UnityEngine.UI {

public class Text : Behaviour {
	public string text = "";
	public Color color = Color.white;
}

public class Image : Behaviour {
	public Sprite sprite;
	public Color color = Color.white;
	public bool raycastTarget = true;
}

public class Slider : Behaviour {
	float v;

	// Kept between 0 and 1.
	public float value {
		get { return v; }
		set { v = Mathf.Clamp (value, 0, 1); }
	}
}
}
