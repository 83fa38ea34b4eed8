/*
 * Wraps a Unity RawImage. init caches the component fetched through getComponent, and rawImage
 * returns that cached field.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ShineEngine
{
	/// <summary>
	/// UI原始图片
	/// </summary>
	public class UIRawImage:UIObject
	{
		/// <summary>
		/// 原始图片组件
		/// </summary>
		protected RawImage _rawImage;

		public UIRawImage()
		{
			_type=UIObjectType.RawImage;
		}

		public override void init(GameObject obj)
		{
			base.init(obj);

			_rawImage=getComponent<RawImage>();
		}

		/// <summary>
		/// 原始图片组件
		/// </summary>
		public RawImage rawImage
		{
			get {return _rawImage;}
		}
	}
}
