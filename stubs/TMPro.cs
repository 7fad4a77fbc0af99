// Stand-in for TextMesh Pro (TMPro), which no registry serves: a UI text.
namespace TMPro
{
	public class TextMeshProUGUI : UnityEngine.UI.Graphic
	{
		public string text = string.Empty;
	}
}
