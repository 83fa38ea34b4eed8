// Stand-in for TextMesh Pro (namespace TMPro): TextMeshProUGUI, a UI text component that keeps its text (no font rendering).
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
	/// <summary>A text drawn on a canvas; the text is kept and read back, and a change marks the graphic for redraw.</summary>
	public class TextMeshProUGUI : MaskableGraphic
	{
		[SerializeField] protected string m_text = "";

		public virtual string text
		{
			get { return m_text; }
			set
			{
				string v = value ?? "";
				if (m_text == v) return;
				m_text = v;
				SetVerticesDirty();
			}
		}
	}
}
