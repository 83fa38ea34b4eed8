/*
 * Extension methods that store fit-to-box settings on an ImageLoader or RawImageLoader. The loader
 * applies them when its sprite or texture arrives, or, for ImageLoader, when a sprite is assigned
 * directly, so these must run before load. A limit of 0 leaves that side unbounded.
 */
using System;

namespace ShineEngine
{
	/// <summary>
	/// 显示工具(图片加载器的尺寸设置)
	/// 在load之前调用,加载完成后按原图比例适配
	/// </summary>
	public static class GViewUtils
	{
		/// <summary>
		/// 限制在size*size内(size为0时取图片当前高;canScaleUp为小图是否放大;overFunc为加载完成回调)
		/// </summary>
		public static void SetImageItem(this ImageLoader loader,float size=0f,bool canScaleUp=false,Action overFunc=null)
		{
			// A size of 0 or less borrows the image's current height, giving a square box at that
			// height.
			if(size<=0f)
				size=loader.image.rectTransform.sizeDelta.y;

			setFit(loader,size,size,canScaleUp);

			if(overFunc!=null)
				loader.setOverFunc(overFunc);
		}

		/// <summary>
		/// 限制在size*size内(size为0时取图片当前高;canScaleUp为小图是否放大;overFunc为加载完成回调)
		/// </summary>
		public static void SetImageItem(this RawImageLoader loader,float size=0f,bool canScaleUp=false,Action overFunc=null)
		{
			if(size<=0f)
				size=loader.image.rectTransform.sizeDelta.y;

			loader.isAutoFit=true;
			loader.fitWidth=size;
			loader.fitHeight=size;
			loader.fitScaleUp=canScaleUp;

			if(overFunc!=null)
				loader.setOverFunc(overFunc);
		}

		/// <summary>
		/// 限制高为height,宽按比例(canScaleUp为小图是否放大)
		/// </summary>
		public static void SetImageItemHeight(this ImageLoader loader,float height,bool canScaleUp=false)
		{
			// Width 0 leaves the width unbounded, so a 200x100 sprite limited to height 50 scales
			// by 0.5 to 100x50.
			setFit(loader,0f,height,canScaleUp);
		}

		/// <summary>
		/// 按比例缩放到size*size内(小图放大)
		/// </summary>
		public static void SetImageItemAuto(this ImageLoader loader,float size)
		{
			setFit(loader,size,size,true);
		}

		private static void setFit(ImageLoader loader,float width,float height,bool canScaleUp)
		{
			// With native sizing off, only the bounded fit sets the size after loading.
			loader.setAutoNativeSize(false);
			loader.isAutoNativeSpriteSize=true;
			loader.spriteWidth=width;
			loader.spriteHeigh=height;
			loader.spriteScaleUp=canScaleUp;
		}
	}
}
