/*
 * Shows a Sprite loaded by path through LoadControl on the Image of the same object. It holds one
 * reference to the current path and releases it when the path changes, a sprite is assigned
 * directly, init runs or the object is destroyed. Loads finish through a callback, on the next
 * frame for a first load, so onLoaded drops results whose path is no longer current. After a
 * sprite arrives, native sizing and the bounded fit run in that order, then the completion
 * callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ShineEngine
{
	/// <summary>
	/// 图片加载器(按路径加载Sprite到同对象的Image上)
	/// </summary>
	[RequireComponent(typeof(Image))]
	public class ImageLoader:MonoBehaviour
	{
		/// <summary>
		/// 是否按原图尺寸并限制在spriteWidth*spriteHeigh内显示
		/// </summary>
		public bool isAutoNativeSpriteSize=false;

		/// <summary>
		/// 自动尺寸时的最大宽
		/// </summary>
		public float spriteWidth=0f;

		/// <summary>
		/// 自动尺寸时的最大高
		/// </summary>
		public float spriteHeigh=0f;

		/// <summary>
		/// 自动尺寸时是否允许放大到限制尺寸
		/// </summary>
		internal bool spriteScaleUp=false;

		/// <summary>
		/// 图片组件
		/// </summary>
		private Image _image;

		/// <summary>
		/// 当前路径
		/// </summary>
		private string _path;

		/// <summary>
		/// 加载完成回调
		/// </summary>
		private Action _overFunc;

		/// <summary>
		/// 加载后是否设为原图尺寸
		/// </summary>
		private bool _autoNativeSize=false;

		/// <summary>
		/// 图片组件(RequireComponent的Image,没有时补上)
		/// </summary>
		public Image image
		{
			get
			{
				if(_image==null)
				{
					_image=GetComponent<Image>();

					if(_image==null)
						_image=gameObject.AddComponent<Image>();
				}

				return _image;
			}
		}

		/// <summary>
		/// 当前显示的Sprite(直接设置时卸掉按路径加载的图片,并同加载完成一样处理尺寸)
		/// </summary>
		public Sprite sprite
		{
			get {return image.sprite;}
			set
			{
				// Releases the path reference and clears _path, so a later load of the same path
				// loads again instead of taking the same-path shortcut.
				unloadNow();
				image.sprite=value;

				if(_autoNativeSize)
					image.SetNativeSize();

				if(isAutoNativeSpriteSize)
					fitSpriteSize();
			}
		}

		/// <summary>
		/// 设置加载后是否设为原图尺寸
		/// </summary>
		public void setAutoNativeSize(bool v)
		{
			_autoNativeSize=v;
		}

		/// <summary>
		/// 初始化(绑定图片组件,卸掉当前图片,下次load重新加载)
		/// </summary>
		public void init()
		{
			// Clearing the cached Image makes the getter look it up again.
			_image=null;
			unloadNow();
			image.sprite=null;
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
			// Same path already showing: no new reference is taken and the callback fires at once.
			if(_path==path && image.sprite!=null)
			{
				if(_overFunc!=null)
					_overFunc();

				return;
			}

			unloadNow();

			_path=path;

			// An empty path only clears the sprite and holds no reference, since unloadNow skips
			// empty paths.
			if(string.IsNullOrEmpty(path))
			{
				image.sprite=null;
				return;
			}

			// The lambda captures this path so onLoaded can recognise a superseded load.
			LoadControl.loadOne(path,()=>onLoaded(path));
		}

		private void onLoaded(string path)
		{
			//已换了路径
			if(_path!=path)
				return;

			// Reaching here means the path is still current; a superseded path's reference was
			// already released by unloadNow.
			image.sprite=LoadControl.getSprite(path);

			if(_autoNativeSize)
				image.SetNativeSize();

			if(isAutoNativeSpriteSize)
				fitSpriteSize();

			if(_overFunc!=null)
				_overFunc();
		}

		/// <summary>
		/// 按原图比例限制在spriteWidth*spriteHeigh内(0为不限,spriteScaleUp时小图放大到限制)
		/// </summary>
		private void fitSpriteSize()
		{
			Sprite sp=image.sprite;

			if(sp==null)
				return;

			float w=sp.rect.width;
			float h=sp.rect.height;

			if(w<=0f || h<=0f)
				return;

			// 400x200 with limits 100x100 gives min(0.25,0.5)=0.25, so 100x50; with both limits 0
			// the scale stays MaxValue and falls back to 1; a 50x50 sprite under 100x100 would get
			// 2, cut to 1 unless spriteScaleUp.
			float scale=float.MaxValue;

			if(spriteWidth>0f)
				scale=Mathf.Min(scale,spriteWidth/w);

			if(spriteHeigh>0f)
				scale=Mathf.Min(scale,spriteHeigh/h);

			if(scale==float.MaxValue || (!spriteScaleUp && scale>1f))
				scale=1f;

			image.rectTransform.sizeDelta=new Vector2(w*scale,h*scale);
		}

		/// <summary>
		/// 卸载当前图片
		/// </summary>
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
			// Returns the reference so LoadControl can drop the asset once no one else holds it.
			unloadNow();
		}
	}
}
