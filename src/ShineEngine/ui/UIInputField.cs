/*
 * Wraps a Unity InputField and caches it in init. When the InputField has no text or placeholder
 * component, init tries to attach a Text from a child named "Text" or "Placeholder". setString and
 * getString read and write the field's text directly, so init must run first.
 */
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

			//空白占位时补文字与提示文字子对象
			if(_inputField!=null)
			{
				// Only an empty slot is filled, so components already set on the prefab are kept.
				if(_inputField.textComponent==null)
					_inputField.textComponent=getBlankText("Text");

				if(_inputField.placeholder==null)
					_inputField.placeholder=getBlankText("Placeholder");
			}
		}

		/// <summary>
		/// 空白占位上的文字子对象(真实预制上没有为null)
		/// </summary>
		private Text getBlankText(string name)
		{
			// If the lookup finds no child, the method returns null and the slot stays empty.
			Transform trans=UIElementComponent.findOrBlank(_transform,name);

			return trans!=null ? UIElementComponent.getOrBlankComponent<Text>(trans.gameObject) : null;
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
