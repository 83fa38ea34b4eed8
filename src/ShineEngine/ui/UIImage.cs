/*
 * Wraps a Unity Image and caches it in init, so every other member reads that cached field.
 * SetManualValue changes fillAmount either at once or through a DOTween tween. At most one such
 * tween is kept in _tween: each new call and doDispose kill the one still running.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace ShineEngine
{
	/// <summary>
	/// UI图片
	/// </summary>
	public class UIImage:UIObject
	{
		/// <summary>
		/// 图片组件
		/// </summary>
		protected Image _image;

		/// <summary>
		/// 手动设值的缓动时间(秒)
		/// </summary>
		private const float ManualTweenTime=0.3f;

		/// <summary>
		/// 当前手动设值的缓动
		/// </summary>
		private Tween _tween;

		public UIImage()
		{
			_type=UIObjectType.Image;
		}

		public override void init(GameObject obj)
		{
			base.init(obj);

			_image=getComponent<Image>();
		}

		/// <summary>
		/// 图片组件
		/// </summary>
		public Image image
		{
			get {return _image;}
		}

		/// <summary>
		/// 设置透明度
		/// </summary>
		public void setAlpha(float alpha)
		{
			// Color is a struct, so it is copied, changed and assigned back.
			Color color=_image.color;
			color.a=alpha;
			_image.color=color;
		}

		/// <summary>
		/// 手动设置填充值(作进度条用;isTween:是否缓动过去,完成后回调)
		/// </summary>
		public void SetManualValue(float value,bool isTween=false,Action overFunc=null)
		{
			if(_tween!=null)
			{
				// Kill does not complete the old tween, so the overFunc passed with it never runs.
				_tween.Kill();
				_tween=null;
			}

			if(isTween)
			{
				_tween=_image.DOFillAmount(value,ManualTweenTime).OnComplete(()=>
				{
					// _tween is cleared before overFunc runs, so an overFunc that calls
					// SetManualValue again starts cleanly.
					_tween=null;

					if(overFunc!=null)
						overFunc();
				});
			}
			else
			{
				// Without a tween the value is set and overFunc runs before this method returns.
				_image.fillAmount=value;

				if(overFunc!=null)
					overFunc();
			}
		}

		public override void doDispose()
		{
			if(_tween!=null)
			{
				// Killing here stops the tween from writing to the image after the object is
				// unbound.
				_tween.Kill();
				_tween=null;
			}

			base.doDispose();
		}
	}
}
