// Stand-in for TextMeshPro (TMPro): a text component that keeps its text and look.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
	public class TMP_Text : MaskableGraphic
	{
		public string text = "";
		public float fontSize = 36, fontSizeMax = 72;
		public bool enableWordWrapping = true, richText = true;
	}
	public class TextMeshProUGUI : TMP_Text { }
	public class TextMeshPro : TMP_Text { }
}
