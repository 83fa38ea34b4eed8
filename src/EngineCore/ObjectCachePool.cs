using System;
using ShineEngine;

namespace EngineCore
{
	/// <summary>
	/// A pool of objects by key, made asynchronously: getOne hands out an idle object of the key or has a
	/// new one made (the make function calls back with it once ready); returnOne keeps it idle for the next
	/// getOne, at most maxCount idle ones per key, and releases the rest; clear releases every idle one.
	/// </summary>
	public class ObjectCachePool<TKey,TValue>
	{
		/// <summary>
		/// Makes an object of the key and calls back with it
		/// </summary>
		private Action<TKey,Action<TValue>> _createFunc;

		/// <summary>
		/// Releases an object of the key that leaves the pool
		/// </summary>
		private Action<TKey,TValue> _releaseFunc;

		/// <summary>
		/// Called with each object handed out by getOne (null for none)
		/// </summary>
		private Action<TKey,TValue> _getFunc;

		/// <summary>
		/// Most idle objects kept per key
		/// </summary>
		private int _maxCount;

		/// <summary>
		/// Idle objects by key
		/// </summary>
		private SMap<TKey,SList<TValue>> _idle=new SMap<TKey,SList<TValue>>();

		public ObjectCachePool(Action<TKey,Action<TValue>> createFunc,Action<TKey,TValue> releaseFunc,Action<TKey,TValue> getFunc,int maxCount)
		{
			_createFunc=createFunc;
			_releaseFunc=releaseFunc;
			_getFunc=getFunc;
			_maxCount=maxCount;
		}

		/// <summary>
		/// Calls back with an object of the key: an idle one at once, else a new one once it is made
		/// </summary>
		public void getOne(TKey key,Action<TValue> callback)
		{
			SList<TValue> list=_idle.get(key);

			if(list!=null && !list.isEmpty())
			{
				handOut(key,list.pop(),callback);
				return;
			}

			_createFunc(key,v=>handOut(key,v,callback));
		}

		/// <summary>
		/// Gives an object of the key back: kept idle while the key has fewer than maxCount idle ones,
		/// else released
		/// </summary>
		public void returnOne(TKey key,TValue value)
		{
			SList<TValue> list=_idle.get(key);

			if(list==null)
			{
				list=new SList<TValue>();
				_idle.put(key,list);
			}

			if(list.size()<_maxCount)
			{
				list.add(value);
				return;
			}

			_releaseFunc?.Invoke(key,value);
		}

		/// <summary>
		/// Releases every idle object
		/// </summary>
		public void clear()
		{
			SMap<TKey,SList<TValue>> idle=_idle;
			_idle=new SMap<TKey,SList<TValue>>();

			idle.forEach((key,list)=>
			{
				for(int i=0,len=list.size();i<len;++i)
				{
					_releaseFunc?.Invoke(key,list.get(i));
				}
			});
		}

		/// <summary>
		/// Hands an object out
		/// </summary>
		private void handOut(TKey key,TValue value,Action<TValue> callback)
		{
			_getFunc?.Invoke(key,value);
			callback?.Invoke(value);
		}
	}
}
