using System;
using System.Collections;
using System.Collections.Generic;

namespace ShineEngine
{
	/// <summary>
	/// 对象队列(环形数组)
	/// </summary>
	public class SQueue<T>:IEnumerable<T>
	{
		/// <summary>
		/// 环形数组
		/// </summary>
		private T[] _values;
		/// <summary>
		/// 队头下标
		/// </summary>
		private int _start=0;
		/// <summary>
		/// 个数
		/// </summary>
		private int _size=0;

		public SQueue():this(4)
		{

		}

		public SQueue(int capacity)
		{
			_values=new T[capacity>0 ? capacity : 4];
		}

		/// <summary>
		/// 个数
		/// </summary>
		public int Count
		{
			get {return _size;}
		}

		/// <summary>
		/// 是否为空
		/// </summary>
		public bool isEmpty()
		{
			return _size==0;
		}

		/// <summary>
		/// 加到队尾
		/// </summary>
		public void offer(T value)
		{
			if(_size==_values.Length)
			{
				T[] values=new T[_values.Length<<1];

				for(int i=0;i<_size;++i)
				{
					values[i]=_values[(_start+i) % _values.Length];
				}

				_values=values;
				_start=0;
			}

			_values[(_start+_size) % _values.Length]=value;
			++_size;
		}

		/// <summary>
		/// 加到队尾(同offer)
		/// </summary>
		public void add(T value)
		{
			offer(value);
		}

		/// <summary>
		/// 取出队头(空时为默认值)
		/// </summary>
		public T poll()
		{
			if(_size==0)
				return default(T);

			T re=_values[_start];
			_values[_start]=default(T);
			_start=(_start+1) % _values.Length;
			--_size;
			return re;
		}

		/// <summary>
		/// 清空
		/// </summary>
		public void clear()
		{
			Array.Clear(_values,0,_values.Length);
			_start=0;
			_size=0;
		}

		/// <summary>
		/// foreach遍历(从队头到队尾,遍历中不可增删)
		/// </summary>
		public IEnumerator<T> GetEnumerator()
		{
			for(int i=0;i<_size;++i)
			{
				yield return _values[(_start+i) % _values.Length];
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
