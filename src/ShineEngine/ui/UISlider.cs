/*
 * Wraps a Unity Slider and caches it in init. The value property reads and writes the slider
 * directly. SetManualValue sets the value at once or tweens it over 0.3 s with DOTween. Each new
 * call and doDispose kill the running tween, so at most one tween drives the slider.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace ShineEngine
{
	/// <summary>
	/// UI滑动条
	/// </summary>
	public class UISlider:UIObject
	{
		/// <summary>
		/// 手动设值的缓动时间(秒)
		/// </summary>
		private const float ManualTweenTime=0.3f;

		/// <summary>
		/// 滑动条组件
		/// </summary>
		private Slider _slider;

		/// <summary>
		/// 当前手动设值的缓动
		/// </summary>
		private Tween _tween;

		public UISlider()
		{
			_type=UIObjectType.Slider;
		}

		public override void init(GameObject obj)
		{
			base.init(obj);

			_slider=getComponent<Slider>();
		}

		/// <summary>
		/// 滑动条组件
		/// </summary>
		public Slider slider
		{
			get {return _slider;}
		}

		/// <summary>
		/// 值
		/// </summary>
		public float value
		{
			get {return _slider.value;}
			set {_slider.value=value;}
		}

		/// <summary>
		/// 值变化事件
		/// </summary>
		public Slider.SliderEvent onValueChanged
		{
			get {return _slider.onValueChanged;}
		}

		/// <summary>
		/// 手动设置值(isTween:是否缓动过去,完成后回调)
		/// </summary>
		public void SetManualValue(float value,bool isTween=false,Action overFunc=null)
		{
			if(_tween!=null)
			{
				// Kill does not complete the old tween, so its overFunc is dropped.
				_tween.Kill();
				_tween=null;
			}

			if(isTween)
			{
				// DOValue writes slider.value on each step, so onValueChanged listeners fire
				// during the tween.
				_tween=_slider.DOValue(value,ManualTweenTime).OnComplete(()=>
				{
					// Cleared before overFunc, so a chained SetManualValue call does not kill a
					// finished tween.
					_tween=null;

					if(overFunc!=null)
						overFunc();
				});
			}
			else
			{
				_slider.value=value;

				if(overFunc!=null)
					overFunc();
			}
		}

		public override void doDispose()
		{
			if(_tween!=null)
			{
				// Stops the tween from moving the slider after the object is unbound.
				_tween.Kill();
				_tween=null;
			}

			//滑动条组件随对象销毁,引用留着(如引擎对象,销毁后再设值无效果)

			base.doDispose();
		}
	}
}
