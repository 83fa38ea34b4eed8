using UnityEngine;
using UnityEngine.UI;

namespace ShineEngine
{
	/// <summary>
	/// UI文本
	/// </summary>
	public class UIText:UIObject
	{
		/// <summary>
		/// 文本组件
		/// </summary>
		protected Text _text;

		public UIText()
		{
			_type=UIObjectType.Text;
		}

		public override void init(GameObject obj)
		{
			base.init(obj);

			_text=getComponent<Text>();
		}

		/// <summary>
		/// 文本组件
		/// </summary>
		public new Text text
		{
			get {return _text;}
		}

		/// <summary>
		/// 设置文字
		/// </summary>
		public virtual void setString(string str)
		{
			_text.text=str;
		}

		/// <summary>
		/// 设置文字(同setString)
		/// </summary>
		public void setText(string str)
		{
			setString(str);
		}
	}
}
