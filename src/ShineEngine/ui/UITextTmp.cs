/*
 * Wraps a TextMeshProUGUI under the same Text type as UIText. It derives from UIObject, so it is
 * not a UIText.
 */
using TMPro;
using UnityEngine;

namespace ShineEngine
{
	/// <summary>
	/// UI文本(TextMeshPro)
	/// </summary>
	public class UITextTmp:UIObject
	{
		/// <summary>
		/// 文本组件
		/// </summary>
		private TextMeshProUGUI _text;

		public UITextTmp()
		{
			_type=UIObjectType.Text;
		}

		public override void init(GameObject obj)
		{
			base.init(obj);

			_text=getComponent<TextMeshProUGUI>();
		}

		/// <summary>
		/// 设置文字
		/// </summary>
		public void setString(string str)
		{
			_text.text=str;
		}
	}
}
