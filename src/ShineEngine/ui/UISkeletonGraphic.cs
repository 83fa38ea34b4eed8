/*
 * Wraps a Spine SkeletonGraphic. PlayAnim sets an animation on track 0, replacing whatever that
 * track is playing.
 */
using System;
using Spine;
using Spine.Unity;
using UnityEngine;

namespace ShineEngine
{
	/// <summary>
	/// UI骨骼图形(Spine)
	/// </summary>
	public class UISkeletonGraphic:UIObject
	{
		/// <summary>
		/// 骨骼图形组件
		/// </summary>
		protected SkeletonGraphic _skeleton;

		public UISkeletonGraphic()
		{
			_type=UIObjectType.SkeletonGraphic;
		}

		public override void init(GameObject obj)
		{
			base.init(obj);

			_skeleton=getComponent<SkeletonGraphic>();
		}

		/// <summary>
		/// 骨骼图形组件
		/// </summary>
		public SkeletonGraphic skeleton
		{
			get {return _skeleton;}
		}

		/// <summary>
		/// 在0轨播放动画(overFunc为播完一遍的回调)
		/// </summary>
		public void PlayAnim(string animName,bool loop=true,Action overFunc=null)
		{
			TrackEntry entry=_skeleton.AnimationState.SetAnimation(0,animName,loop);

			// The handler is attached to this track entry only. With loop true, Spine raises
			// Complete at the end of every loop, so overFunc runs each time.
			if(overFunc!=null)
				entry.Complete+=e=>overFunc();
		}
	}
}
