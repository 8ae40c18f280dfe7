// Stand-in for NGUI, the UI library of the scripts' screens: the widgets keep their values and draw
// nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
	public int width;
	public int height;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UISlider : MonoBehaviour
{
}

public class UIButton : MonoBehaviour
{
}

public class UISpriteAnimation : MonoBehaviour
{
	public int currentFrame;

	public void gotoAndStop(int frame)
	{
		currentFrame = frame;
	}
}

public class UICamera : MonoBehaviour
{
	// What the last click hit; the host sets it before it sends OnClick.
	public static RaycastHit lastHit;
}
