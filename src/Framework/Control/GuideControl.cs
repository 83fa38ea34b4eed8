/*
 * Dispatches guide events by type to listeners in ascending key order. It remembers the last
 * argument array for each type even when no listener exists. Events raised while disabled are
 * dropped entirely.
 */
using System;
using System.Collections.Generic;
using ShineEngine;

/// <summary>
/// 引导事件控制:各处触发引导事件(类型加参数),派发给按类型登记的监听;析构后到再次初始化前的事件不派发
/// </summary>
public class GuideControl
{
	/// <summary>
	/// 是否可用
	/// </summary>
	private bool _enabled=false;

	/// <summary>
	/// 监听组(类型:序号:方法)
	/// </summary>
	private Dictionary<int,SortedDictionary<int,Action<object[]>>> _listeners=new Dictionary<int,SortedDictionary<int,Action<object[]>>>();

	/// <summary>
	/// 最近一次各类型事件的参数
	/// </summary>
	private Dictionary<int,object[]> _lastArgs=new Dictionary<int,object[]>();

	/// <summary>
	/// 初始化(开始派发)
	/// </summary>
	public virtual void init()
	{
		_enabled=true;
	}

	/// <summary>
	/// 析构(停止派发,清掉记录)
	/// </summary>
	public virtual void dispose()
	{
		_enabled=false;
		_lastArgs.Clear();
	}

	/// <summary>
	/// 触发引导事件
	/// </summary>
	public void triggerEvent(int type,params object[] args)
	{
		if(!_enabled)
			return;

		if(args==null)
			args=new object[0];

		// Recorded before the listener check, so types with no listeners still keep their last
		// arguments.
		_lastArgs[type]=args;

		SortedDictionary<int,Action<object[]>> dic;

		if(!_listeners.TryGetValue(type,out dic) || dic.Count==0)
			return;

		// Keys are copied first, so a listener removed during dispatch is skipped by TryGetValue
		// and one added is not called this round.
		int[] keys=new int[dic.Count];
		dic.Keys.CopyTo(keys,0);

		for(int i=0;i<keys.Length;++i)
		{
			Action<object[]> func;

			if(dic.TryGetValue(keys[i],out func))
			{
				func(args);
			}
		}
	}
}
