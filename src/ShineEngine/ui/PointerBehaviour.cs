using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ShineEngine
{
	/// <summary>
	/// 点击组件(按下/抬起/点击回调)
	/// </summary>
	public class PointerBehaviour:MonoBehaviour,IPointerDownHandler,IPointerUpHandler,IPointerClickHandler,IPointerExitHandler
	{
		/// <summary>
		/// 点击缩放比例
		/// </summary>
		private const float ClickScale=0.9f;

		/// <summary>
		/// 点击回调
		/// </summary>
		public Action onClick;

		/// <summary>
		/// 按下回调
		/// </summary>
		public Action onDown;

		/// <summary>
		/// 抬起回调
		/// </summary>
		public Action onUp;

		/// <summary>
		/// 按下回调(附加)
		/// </summary>
		public Action onDown1;

		/// <summary>
		/// 移出回调(附加)
		/// </summary>
		public Action onExit1;

		/// <summary>
		/// 抬起回调(附加,带事件)
		/// </summary>
		public Action<PointerEventData> onTouchUp1;

		/// <summary>
		/// 所属UI对象
		/// </summary>
		internal UIObject owner;

		/// <summary>
		/// 是否播放点击缩放
		/// </summary>
		private bool _showClickTween=false;

		/// <summary>
		/// 按下时的缩放
		/// </summary>
		private Vector3 _downScale;

		/// <summary>
		/// 是否按下中
		/// </summary>
		private bool _isDown=false;

		/// <summary>
		/// 设置是否播放点击缩放
		/// </summary>
		public void IsShowClickTween(bool value)
		{
			_showClickTween=value;
		}

		public void OnPointerDown(PointerEventData eventData)
		{
			_isDown=true;

			if(_showClickTween)
			{
				_downScale=transform.localScale;
				transform.localScale=_downScale*ClickScale;
			}

			if(onDown!=null)
				onDown();

			if(onDown1!=null)
				onDown1();

			if(owner!=null)
				owner.onPointerDown();
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			if(_isDown && _showClickTween)
				transform.localScale=_downScale;

			_isDown=false;

			if(onUp!=null)
				onUp();

			if(onTouchUp1!=null)
				onTouchUp1(eventData);

			if(owner!=null)
				owner.onPointerUp();
		}

		public void OnPointerExit(PointerEventData eventData)
		{
			if(onExit1!=null)
				onExit1();
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			if(onClick!=null)
				onClick();

			if(owner!=null)
				owner.onPointerClick();
		}
	}
}
