using System;

namespace ShineEngine
{
	/// <summary>
	/// 单资源加载工具(同一时刻持有一个资源,换资源时卸载旧的)
	/// </summary>
	public class LoadTool
	{
		/// <summary>
		/// 加载完成回调
		/// </summary>
		private Action _overFunc;

		/// <summary>
		/// 优先级
		/// </summary>
		private int _priority;

		/// <summary>
		/// 当前资源ID(-1为无)
		/// </summary>
		private int _resourceID=-1;

		public LoadTool(Action overFunc,int priority=-1)
		{
			_overFunc=overFunc;
			_priority=priority;
		}

		/// <summary>
		/// 当前资源ID(-1为无)
		/// </summary>
		public int getResourceID()
		{
			return _resourceID;
		}

		/// <summary>
		/// 加载一个资源(先卸载当前的),完成后回调
		/// </summary>
		public void loadOne<T>(int id) where T:UnityEngine.Object
		{
			clear();

			_resourceID=id;

			LoadControl.loadOne(id,onLoaded,_priority);
		}

		private void onLoaded()
		{
			if(_overFunc!=null)
				_overFunc();
		}

		/// <summary>
		/// 卸载当前资源
		/// </summary>
		public void clear()
		{
			if(_resourceID!=-1)
			{
				LoadControl.unloadOne(_resourceID);
				_resourceID=-1;
			}
		}
	}
}
