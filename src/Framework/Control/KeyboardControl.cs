/*
 * Polls every KeyCode value on each TimeDriver update and turns presses and releases into onKey
 * calls. By default onKey calls each listener registered for that direction, in ascending
 * registration order. addListener returns an increasing index, starting at 1, which removeListener
 * takes back.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 键盘控制:每帧检查按键,按下/抬起交给onKey,默认派发给登记的监听(消息类型1按下,2抬起)
/// </summary>
public class KeyboardControl
{
	/// <summary>
	/// 按下
	/// </summary>
	public const int KeyDown=1;
	/// <summary>
	/// 抬起
	/// </summary>
	public const int KeyUp=2;

	/// <summary>
	/// 要检查的按键
	/// </summary>
	private static KeyCode[] _keys;

	/// <summary>
	/// 监听序号
	/// </summary>
	private int _listenerIndex=0;

	/// <summary>
	/// 监听(序号:类型,方法)
	/// </summary>
	private SortedDictionary<int,KeyValuePair<int,Action<KeyCode>>> _listeners=new SortedDictionary<int,KeyValuePair<int,Action<KeyCode>>>();

	/// <summary>
	/// 帧序号
	/// </summary>
	private int _updateIndex=-1;

	/// <summary>
	/// 初始化(开始检查按键)
	/// </summary>
	public virtual void init()
	{
		// The key table is static, so it is built once and shared by all instances.
		if(_keys==null)
		{
			_keys=(KeyCode[])Enum.GetValues(typeof(KeyCode));
		}

		// This guard makes repeated init calls register only one update.
		if(_updateIndex==-1)
		{
			_updateIndex=TimeDriver.instance.setUpdate(onUpdate);
		}
	}

	private void onUpdate()
	{
		// With nothing held and nothing pressed this frame, only releases can have happened, so
		// only those are checked.
		if(!Input.anyKey && !Input.anyKeyDown)
		{
			checkUp();
			return;
		}

		for(int i=0;i<_keys.Length;++i)
		{
			KeyCode code=_keys[i];

			// A key pressed and released in the same frame reports only the press.
			if(Input.GetKeyDown(code))
			{
				onKey(code,true);
			}
			else if(Input.GetKeyUp(code))
			{
				onKey(code,false);
			}
		}
	}

	private void checkUp()
	{
		for(int i=0;i<_keys.Length;++i)
		{
			KeyCode code=_keys[i];

			if(Input.GetKeyUp(code))
			{
				onKey(code,false);
			}
		}
	}

	/// <summary>
	/// 添加监听(type:按下或抬起),返回序号
	/// </summary>
	public int addListener(int type,Action<KeyCode> func)
	{
		int index=++_listenerIndex;
		_listeners[index]=new KeyValuePair<int,Action<KeyCode>>(type,func);
		return index;
	}

	/// <summary>
	/// 移除监听
	/// </summary>
	public void removeListener(int index)
	{
		_listeners.Remove(index);
	}

	/// <summary>
	/// 按键(默认派发给监听)
	/// </summary>
	protected virtual void onKey(KeyCode code,bool isDown)
	{
		if(_listeners.Count==0)
			return;

		int type=isDown ? KeyDown : KeyUp;

		// Takes a snapshot of the indices so listeners may remove themselves or others while being
		// called.
		int[] keys=new int[_listeners.Count];
		_listeners.Keys.CopyTo(keys,0);

		for(int i=0;i<keys.Length;++i)
		{
			KeyValuePair<int,Action<KeyCode>> v;

			if(_listeners.TryGetValue(keys[i],out v) && v.Key==type)
			{
				v.Value(code);
			}
		}
	}
}
