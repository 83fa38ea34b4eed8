/*
 * Caches both a SkeletonGraphic and a SkeletonGraphicLoader from the same object in init. load and
 * setOverFunc forward to the loader, so they need init to have run. The class derives from
 * UIObject, not from UISkeletonGraphic, so it has no PlayAnim.
 */
using System;
using Spine.Unity;
using UnityEngine;

namespace ShineEngine
{
	/// <summary>
	/// UI骨骼图形加载器(骨骼图形+按路径加载)
	/// </summary>
	public class UISkeletonGraphicLoader:UIObject
	{
		/// <summary>
		/// 骨骼图形组件
		/// </summary>
		private SkeletonGraphic _skeletonGraphic;

		/// <summary>
		/// 加载器组件
		/// </summary>
		private SkeletonGraphicLoader _skeletonGraphicLoader;

		public UISkeletonGraphicLoader()
		{
			_type=UIObjectType.SkeletonGraphicLoader;
		}

		public override void init(GameObject obj)
		{
			base.init(obj);

			_skeletonGraphic=getComponent<SkeletonGraphic>();
			// Both components are fetched in init, and the forwarding methods below use only the
			// loader field.
			_skeletonGraphicLoader=getComponent<SkeletonGraphicLoader>();
		}

		/// <summary>
		/// 骨骼图形组件
		/// </summary>
		public SkeletonGraphic skeletonGraphic
		{
			get {return _skeletonGraphic;}
		}

		/// <summary>
		/// 加载器组件
		/// </summary>
		public SkeletonGraphicLoader skeletonGraphicLoader
		{
			get {return _skeletonGraphicLoader;}
		}

		/// <summary>
		/// 加载骨骼数据
		/// </summary>
		public void load(string path)
		{
			_skeletonGraphicLoader.load(path);
		}

		/// <summary>
		/// 设置加载完成回调
		/// </summary>
		public void setOverFunc(Action func)
		{
			_skeletonGraphicLoader.setOverFunc(func);
		}
	}
}
