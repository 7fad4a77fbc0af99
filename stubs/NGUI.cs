// Stand-in for NGUI, the asset-store UI library, which no registry serves: the label, texture and
// sprite widgets of the combat panel.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UISprite : MonoBehaviour
{
}
