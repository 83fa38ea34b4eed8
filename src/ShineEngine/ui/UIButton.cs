/*
 * Wraps a Button component as a UIObject. Clicks arrive through the button's onClick, pass an
 * optional cooldown check and vibration, and then reach doClick. onPointerClick is left empty so
 * the same click isn't delivered twice. Gray mode stores each child Graphic's original color and
 * replaces it with a luminance gray, and turning it off restores those colors and drops the store.
 * doDispose removes the onClick listener before the base disposal runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ShineEngine
{
	/// <summary>
	/// UI按钮
	/// </summary>
	public class UIButton:UIObject
	{
		/// <summary>
		/// 按钮组件
		/// </summary>
		private Button _button;

		/// <summary>
		/// 按钮文字组件
		/// </summary>
		private Text _textCom;

		/// <summary>
		/// 点击时是否震动
		/// </summary>
		private bool _vibration=true;

		/// <summary>
		/// 点击冷却时间(毫秒,0为不限)
		/// </summary>
		private int _clickCD=0;

		/// <summary>
		/// 上次有效点击的时间
		/// </summary>
		private long _lastClickTime=0;

		/// <summary>
		/// 置灰前各图形的颜色(置灰中才有)
		/// </summary>
		private Dictionary<Graphic,Color> _grayColors;

		public UIButton()
		{
			_type=UIObjectType.Button;
		}

		public override void init(GameObject obj)
		{
			base.init(obj);

			_button=getComponent<Button>();
			_button.onClick.AddListener(onButtonClick);
		}

		/// <summary>
		/// 按钮组件
		/// </summary>
		public Button button
		{
			get {return _button;}
		}

		/// <summary>
		/// 点击由按钮组件的onClick接收(init时已监听;设点击回调时再监听,界面清掉onClick的监听后点击仍到)
		/// </summary>
		protected override void listenClick()
		{
			// Removing first keeps the listener from being registered twice when it is still
			// present.
			_button.onClick.RemoveListener(onButtonClick);
			_button.onClick.AddListener(onButtonClick);
		}

		/// <summary>
		/// 按钮的点击走onClick,点击组件上的点击不再重复触发
		/// </summary>
		internal override void onPointerClick()
		{
		}

		private void onButtonClick()
		{
			if(_clickCD>0)
			{
				long now=Ctrl.getTimer();

				// The first click always passes because _lastClickTime starts at 0. With a
				// cooldown of 500, clicks at 1000 and 1300 give only the first, and a click at
				// 1600 passes again.
				if(_lastClickTime>0 && now-_lastClickTime<_clickCD)
					return;

				// Only clicks that pass update the time, so ignored clicks don't extend the
				// cooldown.
				_lastClickTime=now;
			}

			if(_vibration)
				VibrationControl.play(VibrationType.Click);

			doClick();
		}

		/// <summary>
		/// 关闭点击震动
		/// </summary>
		public void closeVibration()
		{
			_vibration=false;
		}

		/// <summary>
		/// 设置点击冷却时间(毫秒),冷却内的点击忽略
		/// </summary>
		public void clickCDTime(int time)
		{
			_clickCD=time;
		}

		/// <summary>
		/// 按钮上的文字组件
		/// </summary>
		public Text getText()
		{
			if(_textCom==null)
			{
				_textCom=_gameObject.GetComponentInChildren<Text>(true);

				//空白占位时补一个文字子对象
				if(_textCom==null)
				{
					Transform trans=UIElementComponent.findOrBlank(_transform,"Text");

					if(trans!=null)
						_textCom=UIElementComponent.getOrBlankComponent<Text>(trans.gameObject);
				}
			}

			return _textCom;
		}

		/// <summary>
		/// 设置按钮文字
		/// </summary>
		public void setTextString(string str)
		{
			getText().text=str;
		}

		/// <summary>
		/// 设置置灰(isGray:是否置灰,canClick:是否可点)
		/// </summary>
		public void setGrayButton(bool isGray,bool canClick)
		{
			// Clickability is set on every call, even when the gray state below returns early.
			_button.interactable=canClick;

			if(isGray)
			{
				// Already gray: returning here keeps the stored originals from being overwritten
				// with gray values.
				if(_grayColors!=null)
					return;

				_grayColors=new Dictionary<Graphic,Color>();

				foreach(Graphic graphic in _gameObject.GetComponentsInChildren<Graphic>(true))
				{
					Color color=graphic.color;
					_grayColors[graphic]=color;
					// Weighted luminance; for example, pure red (1,0,0) becomes gray 0.299, and
					// alpha is kept.
					float gray=color.r*0.299f+color.g*0.587f+color.b*0.114f;
					graphic.color=new Color(gray,gray,gray,color.a);
				}
			}
			else
			{
				if(_grayColors==null)
					return;

				foreach(KeyValuePair<Graphic,Color> kv in _grayColors)
				{
					kv.Key.color=kv.Value;
				}

				_grayColors=null;
			}
		}

		public override void doDispose()
		{
			if(_button!=null)
				_button.onClick.RemoveListener(onButtonClick);

			_button=null;
			_textCom=null;
			_grayColors=null;

			base.doDispose();
		}
	}
}
