// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite, UITexture, UIPanel): they keep the size,
// alpha, sprite and texture that the scripts set. NGUI's camera delivers OnPress and OnClick; here
// the host sends them.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width = 100;
	public int height = 100;
	public float alpha = 1f;
}

public class UILabel : UIWidget { }

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIPanel : MonoBehaviour { }
