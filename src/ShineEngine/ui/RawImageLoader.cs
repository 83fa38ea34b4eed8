/*
 * Shows a Texture loaded by path through LoadControl on the RawImage of the same object, holding
 * one reference to the current path and releasing it on path change or destroy. Stale completions
 * are dropped by comparing paths, and the optional aspect-preserving fit set through GViewUtils
 * runs before the completion callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ShineEngine
{
	/// <summary>
	/// 原始图片加载器(按路径加载Texture到同对象的RawImage上)
	/// </summary>
	[RequireComponent(typeof(RawImage))]
	public class RawImageLoader:MonoBehaviour
	{
		/// <summary>
		/// 加载后是否按原图比例适配尺寸
		/// </summary>
		internal bool isAutoFit=false;

		/// <summary>
		/// 适配的最大宽(0为不限)
		/// </summary>
		internal float fitWidth=0f;

		/// <summary>
		/// 适配的最大高(0为不限)
		/// </summary>
		internal float fitHeight=0f;

		/// <summary>
		/// 适配时小图是否放大
		/// </summary>
		internal bool fitScaleUp=false;

		/// <summary>
		/// 原始图片组件
		/// </summary>
		private RawImage _rawImage;

		/// <summary>
		/// 当前路径
		/// </summary>
		private string _path;

		/// <summary>
		/// 加载完成回调
		/// </summary>
		private Action _overFunc;

		/// <summary>
		/// 原始图片组件(RequireComponent的RawImage,没有时补上)
		/// </summary>
		public RawImage image
		{
			get
			{
				if(_rawImage==null)
				{
					_rawImage=GetComponent<RawImage>();

					if(_rawImage==null)
						_rawImage=gameObject.AddComponent<RawImage>();
				}

				return _rawImage;
			}
		}

		/// <summary>
		/// 设置加载完成回调
		/// </summary>
		public void setOverFunc(Action func)
		{
			_overFunc=func;
		}

		/// <summary>
		/// 加载图片(空路径为清空)
		/// </summary>
		public void load(string path)
		{
			// Same path with a texture already shown: no new reference, and the callback fires at
			// once.
			if(_path==path && image.texture!=null)
			{
				if(_overFunc!=null)
					_overFunc();

				return;
			}

			unloadNow();

			_path=path;

			if(string.IsNullOrEmpty(path))
			{
				image.texture=null;
				return;
			}

			// The lambda captures this path so onLoaded can recognise a superseded load.
			LoadControl.loadOne(path,()=>onLoaded(path));
		}

		private void onLoaded(string path)
		{
			if(_path!=path)
				return;

			// Asking for Texture adds a second cache entry beside the Object loaded by loadOne.
			image.texture=LoadControl.getUnityObjectByType<Texture>(path);

			if(isAutoFit)
				fitSize();

			if(_overFunc!=null)
				_overFunc();
		}

		/// <summary>
		/// 按原图比例限制在fitWidth*fitHeight内
		/// </summary>
		private void fitSize()
		{
			Texture texture=image.texture;

			if(texture==null)
				return;

			float w=texture.width;
			float h=texture.height;

			if(w<=0f || h<=0f)
				return;

			// A 1024x512 texture in a 256x256 box: min(0.25,0.5)=0.25 gives 256x128; with no
			// limit, or when the scale would enlarge and fitScaleUp is off, the scale is 1.
			float scale=float.MaxValue;

			if(fitWidth>0f)
				scale=Mathf.Min(scale,fitWidth/w);

			if(fitHeight>0f)
				scale=Mathf.Min(scale,fitHeight/h);

			if(scale==float.MaxValue || (!fitScaleUp && scale>1f))
				scale=1f;

			image.rectTransform.sizeDelta=new Vector2(w*scale,h*scale);
		}

		private void unloadNow()
		{
			if(!string.IsNullOrEmpty(_path))
			{
				LoadControl.unloadOne(_path);
				_path=null;
			}
		}

		void OnDestroy()
		{
			unloadNow();
		}
	}
}
