// Stand-in for NGUI's widgets: labels, sprites and sliders hold what they show; clicks reach scripts as OnClick / OnPress messages.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public Color color = Color.white;
}

public class UISlicedSprite : UISprite { }

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

public static class NGUITools
{
	// Both ends included.
	public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); }
}
