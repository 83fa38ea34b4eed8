using UnityEngine;
using UnityEngine.UI;

namespace ShineEngine
{
	/// <summary>
	/// UI输入框
	/// </summary>
	public class UIInputField:UIObject
	{
		/// <summary>
		/// 输入框组件
		/// </summary>
		private InputField _inputField;

		public UIInputField()
		{
			_type=UIObjectType.InputField;
		}

		public override void init(GameObject obj)
		{
			base.init(obj);

			_inputField=getComponent<InputField>();
		}

		/// <summary>
		/// 输入框组件
		/// </summary>
		public InputField inputField
		{
			get {return _inputField;}
		}

		/// <summary>
		/// 设置文字
		/// </summary>
		public void setString(string str)
		{
			_inputField.text=str;
		}

		/// <summary>
		/// 获取文字
		/// </summary>
		public string getString()
		{
			return _inputField.text;
		}
	}
}
