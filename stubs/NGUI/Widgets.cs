// Stand-in for the NGUI widget kit (it can't be had here): the widget state that the scripts set and
// read. NGUI calls the handler wired to a clicked button; here host/ does.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
	public int height;
}

public class UISprite : UIWidget
{
	public string spriteName;
	public float fillAmount = 1;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UITexture : UIWidget
{
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1;
}

public class UIButton : MonoBehaviour
{
	string sprite;

	/// <summary>
	/// Setting it shows that sprite on the UISprite of the same object.
	/// </summary>
	public string normalSprite
	{
		get { return sprite; }
		set
		{
			sprite = value;
			GetComponent<UISprite>().spriteName = value;
		}
	}
}
