// Stand-in for NGUI: the widgets whose values the scripts read and set. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
	public int width;
}

public class UILabel : UIWidget
{
	public string text;
}

public class UISprite : UIWidget
{
}

public class UIPopupList : MonoBehaviour
{
	public string value;
}
