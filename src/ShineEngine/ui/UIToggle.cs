/*
 * Wraps a Unity Toggle, and clicks come from its value changes rather than from the pointer
 * component. init subscribes onToggleChanged, and doDispose unsubscribes it. Only a change to on
 * calls doClick, which runs click and gridClick. The empty listenClick and onPointerClick
 * overrides keep a pointer click from firing a second time.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ShineEngine
{
	/// <summary>
	/// UI开关
	/// </summary>
	public class UIToggle:UIObject
	{
		/// <summary>
		/// 开关组件
		/// </summary>
		private Toggle _toggle;

		public UIToggle()
		{
			_type=UIObjectType.Toggle;
		}

		public override void init(GameObject obj)
		{
			base.init(obj);

			_toggle=getComponent<Toggle>();
			// This listener is the only click source for this class and is removed in doDispose.
			_toggle.onValueChanged.AddListener(onToggleChanged);
		}

		/// <summary>
		/// 开关组件
		/// </summary>
		public Toggle toggle
		{
			get {return _toggle;}
		}

		/// <summary>
		/// 是否打开
		/// </summary>
		public bool isOn
		{
			get {return _toggle.isOn;}
			set {_toggle.isOn=value;}
		}

		/// <summary>
		/// 开关上的文字
		/// </summary>
		public new string text
		{
			get {return getLabel().text;}
			set {getLabel().text=value;}
		}

		/// <summary>
		/// 开关的文字组件(子对象里的Text)
		/// </summary>
		private Text getLabel()
		{
			// The search includes the toggle's own object and inactive children, and it returns
			// the first Text found.
			Text re=_gameObject.GetComponentInChildren<Text>(true);

			//空白占位时补一个文字子对象
			if(re==null)
			{
				Transform trans=UIElementComponent.findOrBlank(_transform,"Label");

				if(trans!=null)
					re=UIElementComponent.getOrBlankComponent<Text>(trans.gameObject);
			}

			return re;
		}

		/// <summary>
		/// 值变化事件
		/// </summary>
		public Toggle.ToggleEvent onValueChanged
		{
			get {return _toggle.onValueChanged;}
		}

		/// <summary>
		/// 点击由开关组件的值变化接收(init时已监听)
		/// </summary>
		protected override void listenClick()
		{
		}

		/// <summary>
		/// 开关的点击走值变化,点击组件上的点击不再重复触发
		/// </summary>
		internal override void onPointerClick()
		{
		}

		/// <summary>
		/// 打开时算一次点击
		/// </summary>
		private void onToggleChanged(bool value)
		{
			// Setting isOn to true in code also counts as a click, while turning off never does.
			if(value)
				doClick();
		}

		public override void doDispose()
		{
			// The listener is removed before the reference is cleared, so the toggle stops calling
			// into the disposed object.
			if(_toggle!=null)
				_toggle.onValueChanged.RemoveListener(onToggleChanged);

			_toggle=null;

			base.doDispose();
		}
	}
}
