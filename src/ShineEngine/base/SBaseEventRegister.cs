/*
 * Keeps listeners per integer event type and calls them in insertion order on dispatch.
 * addListener gives each listener an index from a shared counter and stores it both in the
 * per-type list and in an index lookup, so removal needs only the index. Removal also flags the
 * listener, which lets a dispatch already in progress skip it.
 */
using System;
using System.Collections.Generic;

namespace ShineEngine
{
	/// <summary>
	/// 事件注册派发(按类型添加监听,返回监听序号;派发时按添加顺序调用)
	/// </summary>
	public class SBaseEventRegister<T>
	{
		/// <summary>
		/// 事件监听序号
		/// </summary>
		private int _listenerIndex=0;

		/// <summary>
		/// 事件监听组(类型:监听列表)
		/// </summary>
		private Dictionary<int,List<EventListener>> _listeners=new Dictionary<int,List<EventListener>>();

		/// <summary>
		/// 监听序号对应
		/// </summary>
		private Dictionary<int,EventListener> _listenerDic=new Dictionary<int,EventListener>();

		/// <summary>
		/// 添加监听,返回监听序号
		/// </summary>
		public int addListener(int type,Action<T> func)
		{
			EventListener listener=new EventListener();
			// Pre-increment makes the first index 1, so 0 is never a valid listener index.
			listener.index=++_listenerIndex;
			listener.type=type;
			listener.func=func;

			List<EventListener> list;

			if(!_listeners.TryGetValue(type,out list))
			{
				_listeners[type]=list=new List<EventListener>();
			}

			list.Add(listener);
			_listenerDic[listener.index]=listener;

			return listener.index;
		}

		/// <summary>
		/// 添加监听(无参),返回监听序号
		/// </summary>
		public int addListener(int type,Action func)
		{
			// The returned index belongs to the wrapping lambda, so it is the one to pass to
			// removeListener.
			return addListener(type,obj=>func());
		}

		/// <summary>
		/// 移除监听(按序号)
		/// </summary>
		public void removeListener(int index)
		{
			EventListener listener;

			if(!_listenerDic.TryGetValue(index,out listener))
				return;

			_listenerDic.Remove(index);
			listener.removed=true;

			List<EventListener> list;

			if(_listeners.TryGetValue(listener.type,out list))
			{
				list.Remove(listener);
			}
		}

		/// <summary>
		/// 移除监听(按类型和序号)
		/// </summary>
		public void removeListener(int type,int index)
		{
			EventListener listener;

			// Does nothing if the index is registered under a different type.
			if(!_listenerDic.TryGetValue(index,out listener) || listener.type!=type)
				return;

			removeListener(index);
		}

		/// <summary>
		/// 派发事件
		/// </summary>
		public void dispatch(int type)
		{
			dispatch(type,default(T));
		}

		/// <summary>
		/// 派发事件;监听按添加顺序调用,派发中移除的监听不再调用
		/// </summary>
		public void dispatch(int type,T data)
		{
			List<EventListener> list;

			if(!_listeners.TryGetValue(type,out list) || list.Count==0)
				return;

			// Dispatch walks a copy, so listeners added during a callback wait for the next
			// dispatch, and removals do not shift the loop.
			EventListener[] arr=list.ToArray();

			for(int i=0;i<arr.Length;++i)
			{
				EventListener listener=arr[i];

				if(!listener.removed)
				{
					listener.func(data);
				}
			}
		}

		/// <summary>
		/// 事件监听
		/// </summary>
		private class EventListener
		{
			public int index;

			public int type;

			public Action<T> func;

			public bool removed;
		}
	}
}
