using System;
using UnityEngine;
using UnityEngine.UI;

namespace ShineEngine
{
	/// <summary>
	/// UI原始图片加载器(原始图片+按路径加载)
	/// </summary>
	public class UIRawImageLoader:UIRawImage
	{
		/// <summary>
		/// 加载器组件
		/// </summary>
		private RawImageLoader _imageLoader;

		public UIRawImageLoader()
		{
			_type=UIObjectType.RawImageLoader;
		}

		public override void init(GameObject obj)
		{
			base.init(obj);

			_imageLoader=getComponent<RawImageLoader>();
		}

		/// <summary>
		/// 加载器组件
		/// </summary>
		public RawImageLoader imageLoader
		{
			get {return _imageLoader;}
		}

		/// <summary>
		/// 原始图片组件
		/// </summary>
		public RawImage image
		{
			get {return _rawImage;}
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
