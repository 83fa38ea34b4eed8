using Spine.Unity;
using UnityEngine;

namespace ShineEngine
{
	/// <summary>
	/// UI骨骼动画(Spine SkeletonAnimation,按路径加载)
	/// </summary>
	public class UISkeAnimation:UIObject
	{
		/// <summary>
		/// 骨骼动画组件
		/// </summary>
		private SkeletonAnimation _skeletonAnimation;

		/// <summary>
		/// 当前路径
		/// </summary>
		private string _path;

		public UISkeAnimation()
		{
			_type=UIObjectType.SkeAnimation;
		}

		public override void init(GameObject obj)
		{
			base.init(obj);

			_skeletonAnimation=getComponent<SkeletonAnimation>();
		}

		/// <summary>
		/// 加载骨骼数据
		/// </summary>
		public void load(string path)
		{
			if(_path==path)
				return;

			if(!string.IsNullOrEmpty(_path))
				LoadControl.unloadOne(_path);

			_path=path;

			if(string.IsNullOrEmpty(path))
			{
				_skeletonAnimation.skeletonDataAsset=null;
				return;
			}

			LoadControl.loadOne(path,()=>
			{
				if(_path!=path)
					return;

				_skeletonAnimation.skeletonDataAsset=LoadControl.getUnityObjectByType<SkeletonDataAsset>(path);
				_skeletonAnimation.Initialize(true);
			});
		}

		public override void doDispose()
		{
			if(!string.IsNullOrEmpty(_path))
			{
				LoadControl.unloadOne(_path);
				_path=null;
			}

			base.doDispose();
		}
	}
}
