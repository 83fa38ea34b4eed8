using System;

namespace ShineEngine
{
	/// <summary>
	/// 对象池(getOne取,back还;空闲超时或clear时调用释放方法)
	/// </summary>
	public class ObjectPool<T>
	{
		/// <summary>
		/// 创建方法
		/// </summary>
		private Func<T> _createFunc;
		/// <summary>
		/// 释放方法
		/// </summary>
		private Action<T> _releaseFunc;
		/// <summary>
		/// 空闲对象
		/// </summary>
		private SList<T> _list=new SList<T>();
		/// <summary>
		/// 空闲对象放回的时刻(Ctrl.getTimer)
		/// </summary>
		private LongList _backTimes=new LongList();
		/// <summary>
		/// 空闲超时(毫秒,0为不超时)
		/// </summary>
		private long _expireTime=0;

		public ObjectPool(Func<T> createFunc)
		{
			_createFunc=createFunc;
		}

		/// <summary>
		/// 设置释放方法
		/// </summary>
		public void setReleaseFunc(Action<T> func)
		{
			_releaseFunc=func;
		}

		/// <summary>
		/// 设置空闲超时(秒)
		/// </summary>
		public void setExpireTime(int second)
		{
			_expireTime=second*1000L;
		}

		/// <summary>
		/// 取一个(有空闲的用空闲的,否则新建)
		/// </summary>
		public T getOne()
		{
			checkExpire();

			if(!_list.isEmpty())
			{
				_backTimes.pop();
				return _list.pop();
			}

			return _createFunc();
		}

		/// <summary>
		/// 还回一个
		/// </summary>
		public void back(T obj)
		{
			checkExpire();

			_list.add(obj);
			_backTimes.add(Ctrl.getTimer());
		}

		/// <summary>
		/// 释放超时的空闲对象(先放回的在前)
		/// </summary>
		private void checkExpire()
		{
			if(_expireTime<=0 || _list.isEmpty())
				return;

			long now=Ctrl.getTimer();
			int n=0;

			while(n<_backTimes.size() && now-_backTimes.get(n)>=_expireTime)
			{
				++n;
			}

			if(n==0)
				return;

			T[] values=_list.getValues();

			for(int i=0;i<n;++i)
			{
				release(values[i]);
			}

			_list.removeRange(0,n);
			_backTimes.removeRange(0,n);
		}

		/// <summary>
		/// 释放一个对象
		/// </summary>
		private void release(T obj)
		{
			if(_releaseFunc!=null)
				_releaseFunc(obj);
		}

		/// <summary>
		/// 清空(释放所有空闲对象)
		/// </summary>
		public void clear()
		{
			T[] values=_list.getValues();

			for(int i=0,len=_list.size();i<len;++i)
			{
				release(values[i]);
			}

			_list.clear();
			_backTimes.clear();
		}
	}
}
