/*
 * Keeps longs in a growable array whose first _size entries are the list; getValues exposes the
 * whole backing array, including slots past the end. add grows it through ensureCapacity only when
 * full, while removeRange and pop zero the slots they vacate.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ShineEngine
{
	/// <summary>
	/// long列表
	/// </summary>
	public class LongList:BaseList<long>,IEnumerable<long>
	{
		/// <summary>
		/// 元素数组(长度可能大于size())
		/// </summary>
		private long[] _values;
		/// <summary>
		/// 元素个数
		/// </summary>
		private int _size=0;

		public LongList():this(4)
		{
		}

		public LongList(int capacity)
		{
			// A non-positive capacity falls back to 4.
			_values=new long[capacity>0 ? capacity : 4];
		}

		/// <summary>
		/// 元素数组(长度可能大于size())
		/// </summary>
		public long[] getValues()
		{
			return _values;
		}

		/// <summary>
		/// 元素个数
		/// </summary>
		public override int size()
		{
			return _size;
		}

		/// <summary>
		/// 元素个数
		/// </summary>
		public override int length()
		{
			return _size;
		}

		/// <summary>
		/// 是否为空
		/// </summary>
		public override bool isEmpty()
		{
			return _size==0;
		}

		/// <summary>
		/// 清空
		/// </summary>
		public override void clear()
		{
			// Only the count is reset; old values remain in the backing array.
			_size=0;
		}

		/// <summary>
		/// 确保能放下capacity个元素
		/// </summary>
		public override void ensureCapacity(int capacity)
		{
			if(capacity>_values.Length)
			{
				// Grows to double the length, or to the request if larger: length 4 asked for 9
				// gives 9, asked for 6 gives 8; only the live entries are copied.
				int len=_values.Length<<1;

				if(len<capacity)
					len=capacity;

				long[] values=new long[len];
				Array.Copy(_values,0,values,0,_size);
				_values=values;
			}
		}

		/// <summary>
		/// 检查下标
		/// </summary>
		private void checkIndex(int index)
		{
			if(index<0 || index>=_size)
			{
				throw new ArgumentOutOfRangeException("index","下标越界:"+index+",个数:"+_size);
			}
		}

		/// <summary>
		/// 取元素
		/// </summary>
		public override long get(int index)
		{
			checkIndex(index);
			return _values[index];
		}

		/// <summary>
		/// 设元素
		/// </summary>
		public void set(int index,long value)
		{
			checkIndex(index);
			_values[index]=value;
		}

		/// <summary>
		/// 加到末尾
		/// </summary>
		public void add(long value)
		{
			if(_size==_values.Length)
				ensureCapacity(_size+1);

			_values[_size++]=value;
		}

		/// <summary>
		/// 移除[from,end)区间的元素
		/// </summary>
		public void removeRange(int from,int end)
		{
			// from==end is an accepted empty range and returns without change.
			if(from<0 || end>_size || from>end)
			{
				throw new ArgumentOutOfRangeException("from","区间越界:"+from+"-"+end+",个数:"+_size);
			}

			int n=end-from;

			if(n==0)
				return;

			// Example with size 6, from 1, end 3: entries 3..5 move to 1..3, slots 4 and 5 are
			// zeroed, and size becomes 4.
			Array.Copy(_values,end,_values,from,_size-end);
			Array.Clear(_values,_size-n,n);
			_size-=n;
		}

		/// <summary>
		/// 移除并返回最后一个
		/// </summary>
		public long pop()
		{
			// An empty list returns 0, the same as popping a stored 0.
			if(_size==0)
				return default(long);

			long re=_values[--_size];
			_values[_size]=default(long);
			return re;
		}

		/// <summary>
		/// foreach遍历(遍历中不可增删)
		/// </summary>
		public IEnumerator<long> GetEnumerator()
		{
			for(int i=0;i<_size;++i)
			{
				yield return _values[i];
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
