/*
 * A growable list of ints backed by one array whose first _size entries are the elements, with the
 * rest as spare capacity. Appends double the array when it is full, inserts and removals shift the
 * tail with Array.Copy, and index checks throw ArgumentOutOfRangeException outside 0.._size-1.
 * getValues hands out the backing array itself, while toArray, getKeys and toNatureList return
 * fresh copies.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ShineEngine
{
	/// <summary>
	/// int列表
	/// </summary>
	public class IntList:BaseList<int>,IEnumerable<int>
	{
		/// <summary>
		/// 元素数组(长度可能大于size())
		/// </summary>
		private int[] _values;
		/// <summary>
		/// 元素个数
		/// </summary>
		private int _size=0;

		public IntList():this(4)
		{
		}

		public IntList(int capacity)
		{
			// A zero or negative capacity falls back to 4, which avoids a negative array length.
			_values=new int[capacity>0 ? capacity : 4];
		}

		/// <summary>
		/// 元素数组(长度可能大于size())
		/// </summary>
		public int[] getValues()
		{
			// This is the live array: entries at or beyond size() are leftovers, and any growth
			// replaces the array, so a reference held across adds can go stale.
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
		/// 元素个数
		/// </summary>
		public int Count
		{
			get {return _size;}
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
			// Only the count is reset; old values remain in the array until they are overwritten.
			_size=0;
		}

		/// <summary>
		/// 确保能放下capacity个元素
		/// </summary>
		public override void ensureCapacity(int capacity)
		{
			if(capacity>_values.Length)
			{
				// Grows to double the current length, or straight to capacity if that is larger:
				// length 4 with capacity 5 gives 8, and with capacity 20 gives 20. Only the first
				// _size entries are copied.
				int len=_values.Length<<1;

				if(len<capacity)
					len=capacity;

				int[] values=new int[len];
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
		public override int get(int index)
		{
			checkIndex(index);
			return _values[index];
		}

		/// <summary>
		/// 设元素
		/// </summary>
		public void set(int index,int value)
		{
			checkIndex(index);
			_values[index]=value;
		}

		public int this[int index]
		{
			get {return get(index);}
			set {set(index,value);}
		}

		/// <summary>
		/// 加到末尾
		/// </summary>
		public void add(int value)
		{
			if(_size==_values.Length)
				ensureCapacity(_size+1);

			_values[_size++]=value;
		}

		/// <summary>
		/// 加入一组元素
		/// </summary>
		public void addAll(IEnumerable<int> list)
		{
			if(list==null)
				return;

			foreach(int v in list)
			{
				add(v);
			}
		}

		/// <summary>
		/// 加入数组的所有元素,返回自身
		/// </summary>
		public IntList addArr(int[] arr)
		{
			if(arr==null || arr.Length==0)
				return this;

			// One ensureCapacity covers the whole array, and then a single block copy appends it;
			// size 3 in length 4 plus 5 items grows to length 8 and ends at size 8.
			ensureCapacity(_size+arr.Length);
			Array.Copy(arr,0,_values,_size,arr.Length);
			_size+=arr.Length;
			return this;
		}

		/// <summary>
		/// 插入到index处
		/// </summary>
		public void insert(int index,int value)
		{
			// index equal to _size is accepted and appends.
			if(index<0 || index>_size)
			{
				throw new ArgumentOutOfRangeException("index","下标越界:"+index+",个数:"+_size);
			}

			if(_size==_values.Length)
				ensureCapacity(_size+1);

			// Shifts the tail right by one to open the slot, so inserting x at 1 into [a,b,c]
			// gives [a,x,b,c].
			if(index<_size)
				Array.Copy(_values,index,_values,index+1,_size-index);

			_values[index]=value;
			++_size;
		}

		/// <summary>
		/// 移除index处元素并返回
		/// </summary>
		public int remove(int index)
		{
			checkIndex(index);
			int re=_values[index];
			--_size;

			if(index<_size)
				Array.Copy(_values,index+1,_values,index,_size-index);

			// After the tail shifts left, the vacated last slot is reset to 0.
			_values[_size]=default(int);
			return re;
		}

		/// <summary>
		/// 移除第一个等于value的元素(没有返回false)
		/// </summary>
		public bool removeObj(int value)
		{
			int index=indexOf(value);

			if(index<0)
				return false;

			remove(index);
			return true;
		}

		/// <summary>
		/// value的下标(没有返回-1)
		/// </summary>
		public int indexOf(int value)
		{
			int[] values=_values;

			for(int i=0,len=_size;i<len;++i)
			{
				if(values[i]==value)
					return i;
			}

			return -1;
		}

		/// <summary>
		/// value最后出现的下标(没有返回-1)
		/// </summary>
		public int lastIndexOf(int value)
		{
			int[] values=_values;

			for(int i=_size-1;i>=0;--i)
			{
				if(values[i]==value)
					return i;
			}

			return -1;
		}

		/// <summary>
		/// 是否包含
		/// </summary>
		public bool contains(int value)
		{
			return indexOf(value)>=0;
		}

		/// <summary>
		/// 移除并返回第一个
		/// </summary>
		public int shift()
		{
			// An empty list yields 0 rather than throwing, so the caller cannot tell this apart
			// from removing a stored 0.
			if(_size==0)
				return default(int);

			return remove(0);
		}

		/// <summary>
		/// 排序(升序)
		/// </summary>
		public void sort()
		{
			Array.Sort(_values,0,_size);
		}

		/// <summary>
		/// 转数组(长度为size())
		/// </summary>
		public int[] toArray()
		{
			int[] re=new int[_size];
			Array.Copy(_values,0,re,0,_size);
			return re;
		}

		/// <summary>
		/// 元素数组(同toArray;作为id集合遍历时用)
		/// </summary>
		public int[] getKeys()
		{
			return toArray();
		}

		/// <summary>
		/// 转系统List
		/// </summary>
		public List<int> toNatureList()
		{
			List<int> re=new List<int>(_size);

			for(int i=0;i<_size;++i)
			{
				re.Add(_values[i]);
			}

			return re;
		}

		/// <summary>
		/// 遍历(遍历中不可增删)
		/// </summary>
		public void forEach(Action<int> func)
		{
			int[] values=_values;

			for(int i=0,len=_size;i<len;++i)
			{
				func(values[i]);
			}
		}

		/// <summary>
		/// foreach遍历(遍历中不可增删)
		/// </summary>
		public IEnumerator<int> GetEnumerator()
		{
			// _size is read on every step, so elements appended during the loop are visited too.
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
