using System;
using UnityEngine;

namespace ShineEngine
{
	/// <summary>
	/// UI图片加载器(图片+按路径加载)
	/// </summary>
	public class UIImageLoader:UIImage
	{
		/// <summary>
		/// 加载器组件
		/// </summary>
		private ImageLoader _imageLoader;

		public UIImageLoader()
		{
			_type=UIObjectType.ImageLoader;
		}

		public override void init(GameObject obj)
		{
			base.init(obj);

			_imageLoader=getComponent<ImageLoader>();
		}

		/// <summary>
		/// 加载器组件
		/// </summary>
		public ImageLoader imageLoader
		{
			get {return _imageLoader;}
		}

		/// <summary>
		/// 当前显示的Sprite
		/// </summary>
		public Sprite sprite
		{
			get {return _image.sprite;}
			set {_image.sprite=value;}
		}

		/// <summary>
		/// 加载图片
		/// </summary>
		public void load(string path)
		{
			_imageLoader.load(path);
		}

		/// <summary>
		/// 设置加载完成回调
		/// </summary>
		public void setOverFunc(Action func)
		{
			_imageLoader.setOverFunc(func);
		}
	}
}
