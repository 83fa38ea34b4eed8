/*
 * Loads a skeleton data asset by path through LoadControl and puts it on the SkeletonGraphic of
 * the same object, then calls an optional completion callback. load first releases the path it
 * held before and then requests the new one. The asynchronous onLoaded applies the asset only if
 * that path is still the current one, so a result from an earlier request is ignored. OnDestroy
 * releases whatever path is still held.
 */
using System;
using Spine.Unity;
using UnityEngine;

namespace ShineEngine
{
	/// <summary>
	/// 骨骼图形加载器(按路径加载SkeletonDataAsset到同对象的SkeletonGraphic上)
	/// </summary>
	[RequireComponent(typeof(SkeletonGraphic))]
	public class SkeletonGraphicLoader:MonoBehaviour
	{
		/// <summary>
		/// 骨骼图形组件
		/// </summary>
		private SkeletonGraphic _skeletonGraphic;

		/// <summary>
		/// 当前路径
		/// </summary>
		private string _path;

		/// <summary>
		/// 加载完成回调
		/// </summary>
		private Action _overFunc;

		/// <summary>
		/// 骨骼图形组件(RequireComponent的SkeletonGraphic,没有时补上)
		/// </summary>
		public SkeletonGraphic skeletonGraphic
		{
			get
			{
				if(_skeletonGraphic==null)
				{
					_skeletonGraphic=GetComponent<SkeletonGraphic>();

					if(_skeletonGraphic==null)
						_skeletonGraphic=gameObject.AddComponent<SkeletonGraphic>();
				}

				return _skeletonGraphic;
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
		/// 加载骨骼数据(空路径为清空)
		/// </summary>
		public void load(string path)
		{
			// Same path with an asset already applied: only the callback runs again, and nothing
			// is released or reloaded.
			if(_path==path && skeletonGraphic.skeletonDataAsset!=null)
			{
				if(_overFunc!=null)
					_overFunc();

				return;
			}

			unloadNow();

			_path=path;

			if(string.IsNullOrEmpty(path))
			{
				skeletonGraphic.skeletonDataAsset=null;
				return;
			}

			LoadControl.loadOne(path,()=>onLoaded(path));
		}

		private void onLoaded(string path)
		{
			// Skips a result whose path was replaced or cleared by a later load, or cleared by
			// OnDestroy.
			if(_path!=path)
				return;

			SkeletonGraphic graphic=skeletonGraphic;
			graphic.skeletonDataAsset=LoadControl.getUnityObjectByType<SkeletonDataAsset>(path);
			graphic.Initialize(true);

			if(_overFunc!=null)
				_overFunc();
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
