// Stand-in for the Unity engine: UnityEngine.UI.Text and Font; the text is kept, sizes are estimated from character counts (no font rasterizing).
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft = 0,
		UpperCenter = 1,
		UpperRight = 2,
		MiddleLeft = 3,
		MiddleCenter = 4,
		MiddleRight = 5,
		LowerLeft = 6,
		LowerCenter = 7,
		LowerRight = 8
	}

	public enum HorizontalWrapMode
	{
		Wrap = 0,
		Overflow = 1
	}

	public sealed class Font : Object
	{
		public Font()
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MaskableGraphic
	{
		[SerializeField] protected string m_Text = "";
		[SerializeField] private Font m_Font;
		[SerializeField] private int m_FontSize = 14;
		[SerializeField] private TextAnchor m_Alignment = TextAnchor.UpperLeft;
		[SerializeField] private bool m_RichText = true;
		[SerializeField] private float m_LineSpacing = 1f;
		[SerializeField] private HorizontalWrapMode m_HorizontalOverflow = HorizontalWrapMode.Wrap;

		private static readonly Regex s_Tags = new Regex("<\\/?(b|i|size(=[^>]*)?|color(=[^>]*)?|material(=[^>]*)?|quad[^>]*)>", RegexOptions.IgnoreCase);

		public virtual string text
		{
			get { return m_Text; }
			set
			{
				string v = value ?? "";
				if (m_Text == v) return;
				m_Text = v;
				SetVerticesDirty();
			}
		}

		public Font font
		{
			get { return m_Font; }
			// Setting font or fontSize marks nothing dirty. Unity's Text marks its vertices and
			// layout dirty on either change.
			set { m_Font = value; }
		}

		public int fontSize
		{
			get { return m_FontSize; }
			set { m_FontSize = value; }
		}

		public TextAnchor alignment
		{
			get { return m_Alignment; }
			set { m_Alignment = value; }
		}

		public float lineSpacing
		{
			get { return m_LineSpacing; }
			set { m_LineSpacing = value; }
		}

		public HorizontalWrapMode horizontalOverflow
		{
			get { return m_HorizontalOverflow; }
			set { m_HorizontalOverflow = value; }
		}

		private string visibleText
		{
			get { return m_RichText ? s_Tags.Replace(m_Text, "") : m_Text; }
		}

		/// <summary>Estimated advance of a character: a full em for wide (CJK, full-width) characters, half an em for others.</summary>
		private float charWidth(char c)
		{
			bool wide = c >= 0x1100 && (c <= 0x115F || (c >= 0x2E80 && c <= 0xA4CF) || (c >= 0xAC00 && c <= 0xD7A3) || (c >= 0xF900 && c <= 0xFAFF) || (c >= 0xFE30 && c <= 0xFE4F) || (c >= 0xFF00 && c <= 0xFF60) || (c >= 0xFFE0 && c <= 0xFFE6));
			return wide ? m_FontSize : m_FontSize * 0.5f;
		}

		private float lineWidth(string line)
		{
			float w = 0f;
			foreach (char c in line) w += charWidth(c);
			return w;
		}

		/// <summary>Width of the longest line, unwrapped (estimated from the characters).</summary>
		public virtual float preferredWidth
		{
			get
			{
				float max = 0f;
				foreach (string line in visibleText.Split('\n')) max = Math.Max(max, lineWidth(line));
				return max;
			}
		}

		/// <summary>Height of the lines, wrapped at the current width when horizontalOverflow is Wrap.</summary>
		public virtual float preferredHeight
		{
			get
			{
				float width = rectTransform != null ? rectTransform.rect.width : 0f;
				int lines = 0;
				foreach (string line in visibleText.Split('\n'))
				{
					if (m_HorizontalOverflow == HorizontalWrapMode.Wrap && width > 0f)
					{
						float w = 0f;
						int count = 1;
						foreach (char c in line)
						{
							float cw = charWidth(c);
							// Breaks before any character that would cross the width. Unity's text
							// generator breaks between words, so long words can give more lines
							// here.
							if (w + cw > width && w > 0f)
							{
								count++;
								w = 0f;
							}
							w += cw;
						}
						lines += count;
					}
					else
					{
						lines++;
					}
				}
				// Two lines at size 14 with spacing 1 give 28. Unity measures with the font's own
				// line height.
				return lines * m_FontSize * m_LineSpacing;
			}
		}
	}
}
