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
			Color color=_image.color;
			color.a=alpha;
			_image.color=color;
		}
	}
}
