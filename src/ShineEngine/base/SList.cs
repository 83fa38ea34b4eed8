/*
 * Growable array list: elements live in _values[0.._size), and the array is usually longer than
 * the count. Growth doubles the array or jumps to the requested size, whichever is larger. remove,
 * pop and removeRange shift later elements down and reset vacated slots to default so they hold no
 * stale references. The Comparison sort is a stable merge sort that switches to insertion sort on
 * short ranges.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ShineEngine
{
	/// <summary>
	/// 对象列表
	/// </summary>
	public class SList<T>:BaseList<T>,IEnumerable<T>
	{
		/// <summary>
		/// 元素数组(长度可能大于size())
		/// </summary>
		private T[] _values;
		/// <summary>
		/// 元素个数
		/// </summary>
		private int _size=0;

		public SList():this(4)
		{
		}

		public SList(int capacity)
		{
			// A capacity of zero or less falls back to 4, so _values is never zero-length and
			// doubling always adds room.
			_values=new T[capacity>0 ? capacity : 4];
		}

		/// <summary>
		/// 元素数组(长度可能大于size())
		/// </summary>
		public T[] getValues()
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
			if(_size>0)
			{
				// Only the used prefix is cleared; slots past _size are already default unless
				// justClearSize left references there.
				Array.Clear(_values,0,_size);
			}

			_size=0;
		}

		/// <summary>
		/// 只把个数置0(不清元素引用)
		/// </summary>
		public void justClearSize()
		{
			// References beyond the new size stay in the array until overwritten.
			_size=0;
		}

		/// <summary>
		/// 确保能放下capacity个元素
		/// </summary>
		public override void ensureCapacity(int capacity)
		{
			if(capacity>_values.Length)
			{
				// Example: length 4 needing 5 grows to 8; length 4 needing 12 (addAll of 10 items
				// into a list of 2) grows to 12. Only the first _size elements are copied.
				int len=_values.Length<<1;

				if(len<capacity)
					len=capacity;

				T[] values=new T[len];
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
		public override T get(int index)
		{
			checkIndex(index);
			return _values[index];
		}

		/// <summary>
		/// 设元素
		/// </summary>
		public void set(int index,T value)
		{
			checkIndex(index);
			_values[index]=value;
		}

		public T this[int index]
		{
			get {return get(index);}
			set {set(index,value);}
		}

		/// <summary>
		/// 加到末尾
		/// </summary>
		public void add(T value)
		{
			if(_size==_values.Length)
				ensureCapacity(_size+1);

			_values[_size++]=value;
		}

		/// <summary>
		/// 加到末尾(集合初始化器用)
		/// </summary>
		public void Add(T value)
		{
			add(value);
		}

		/// <summary>
		/// 加入另一组的所有元素
		/// </summary>
		public void addAll(SList<T> list)
		{
			if(list==null || list._size==0)
				return;

			int n=list._size;
			ensureCapacity(_size+n);
			Array.Copy(list._values,0,_values,_size,n);
			_size+=n;
		}

		/// <summary>
		/// 加入一组元素
		/// </summary>
		public void addAll(IEnumerable<T> list)
		{
			if(list==null)
				return;

			foreach(T v in list)
			{
				add(v);
			}
		}

		/// <summary>
		/// 加入数组的所有元素,返回自身
		/// </summary>
		public SList<T> addArr(T[] arr)
		{
			if(arr==null || arr.Length==0)
				return this;

			ensureCapacity(_size+arr.Length);
			Array.Copy(arr,0,_values,_size,arr.Length);
			_size+=arr.Length;
			return this;
		}

		/// <summary>
		/// 插入到index处
		/// </summary>
		public void insert(int index,T value)
		{
			if(index<0 || index>_size)
			{
				throw new ArgumentOutOfRangeException("index","下标越界:"+index+",个数:"+_size);
			}

			if(_size==_values.Length)
				ensureCapacity(_size+1);

			// When index equals _size this is an append and nothing moves.
			if(index<_size)
				Array.Copy(_values,index,_values,index+1,_size-index);

			_values[index]=value;
			++_size;
		}

		/// <summary>
		/// 插入到开头
		/// </summary>
		public void unshift(T value)
		{
			insert(0,value);
		}

		/// <summary>
		/// 移除index处元素并返回
		/// </summary>
		public T remove(int index)
		{
			checkIndex(index);
			T re=_values[index];
			--_size;

			if(index<_size)
				Array.Copy(_values,index+1,_values,index,_size-index);

			// After the decrement, _size points at the old last slot, now a duplicate after the
			// shift; clearing it drops that reference.
			_values[_size]=default(T);
			return re;
		}

		/// <summary>
		/// 移除第一个等于value的元素(没有返回false)
		/// </summary>
		public bool removeObj(T value)
		{
			int index=indexOf(value);

			if(index<0)
				return false;

			remove(index);
			return true;
		}

		/// <summary>
		/// 移除[from,end)区间的元素
		/// </summary>
		public void removeRange(int from,int end)
		{
			if(from<0 || end>_size || from>end)
			{
				throw new ArgumentOutOfRangeException("from","区间越界:"+from+"-"+end+",个数:"+_size);
			}

			int n=end-from;

			if(n==0)
				return;

			// Example: size 6, removeRange(1,3): n=2, elements 3..5 move to 1..3, slots 4..5 are
			// cleared, size becomes 4.
			Array.Copy(_values,end,_values,from,_size-end);
			Array.Clear(_values,_size-n,n);
			_size-=n;
		}

		/// <summary>
		/// 截到length个(多的去掉)
		/// </summary>
		public void cutToLength(int length)
		{
			if(length<_size)
				removeRange(length,_size);
		}

		/// <summary>
		/// value的下标(没有返回-1)
		/// </summary>
		public int indexOf(T value)
		{
			T[] values=_values;

			for(int i=0,len=_size;i<len;++i)
			{
				if(EqualityComparer<T>.Default.Equals(values[i],value))
					return i;
			}

			return -1;
		}

		/// <summary>
		/// 是否包含
		/// </summary>
		public bool contains(T value)
		{
			return indexOf(value)>=0;
		}

		/// <summary>
		/// 移除并返回最后一个
		/// </summary>
		public T pop()
		{
			// An empty list returns default(T), which cannot be told apart from a stored default
			// value.
			if(_size==0)
				return default(T);

			T re=_values[--_size];
			_values[_size]=default(T);
			return re;
		}

		/// <summary>
		/// 移除并返回第一个
		/// </summary>
		public T shift()
		{
			if(_size==0)
				return default(T);

			return remove(0);
		}

		/// <summary>
		/// 最后一个(空时为默认值)
		/// </summary>
		public T getLast()
		{
			return _size==0 ? default(T) : _values[_size-1];
		}

		/// <summary>
		/// 排序(默认比较)
		/// </summary>
		public void sort()
		{
			// Uses the default comparer over the first _size slots; unlike the Comparison overload
			// it is not guaranteed to keep equal elements in order.
			Array.Sort(_values,0,_size);
		}

		/// <summary>
		/// 排序(稳定)
		/// </summary>
		public void sort(Comparison<T> compare)
		{
			if(_size<2)
				return;

			//插入排序保持相等元素的原顺序,元素多时用归并
			T[] values=_values;
			T[] temp=new T[_size];
			mergeSort(values,temp,0,_size,compare);
		}

		/// <summary>
		/// 归并排序[from,end)
		/// </summary>
		private static void mergeSort(T[] values,T[] temp,int from,int end,Comparison<T> compare)
		{
			// Ranges of 8 or fewer use insertion sort; shifting only while compare is greater than
			// zero leaves equal elements in their original order.
			if(end-from<=8)
			{
				for(int i=from+1;i<end;++i)
				{
					T v=values[i];
					int j=i-1;

					while(j>=from && compare(values[j],v)>0)
					{
						values[j+1]=values[j];
						--j;
					}

					values[j+1]=v;
				}

				return;
			}

			int mid=(from+end)>>1;
			mergeSort(values,temp,from,mid,compare);
			mergeSort(values,temp,mid,end,compare);

			int a=from;
			int b=mid;
			int k=from;

			while(a<mid && b<end)
			{
				// Taking the right element only when strictly smaller keeps ties in left-first
				// order, which makes the merge stable.
				if(compare(values[b],values[a])<0)
					temp[k++]=values[b++];
				else
					temp[k++]=values[a++];
			}

			while(a<mid)
				temp[k++]=values[a++];

			while(b<end)
				temp[k++]=values[b++];

			// temp uses the same indices as values, so each merge copies its range back in place;
			// temp is sized to the whole list and allocated once per sort.
			Array.Copy(temp,from,values,from,end-from);
		}

		/// <summary>
		/// 克隆(元素不复制)
		/// </summary>
		public SList<T> clone()
		{
			// The new list gets the same array length, and elements are copied by reference.
			SList<T> re=new SList<T>(_values.Length);
			Array.Copy(_values,0,re._values,0,_size);
			re._size=_size;
			return re;
		}

		/// <summary>
		/// 转数组(长度为size())
		/// </summary>
		public T[] toArray()
		{
			T[] re=new T[_size];
			Array.Copy(_values,0,re,0,_size);
			return re;
		}

		/// <summary>
		/// 转数组(同toArray)
		/// </summary>
		public T[] getArr()
		{
			return toArray();
		}

		/// <summary>
		/// 转系统List
		/// </summary>
		public List<T> toNatureList()
		{
			List<T> re=new List<T>(_size);

			for(int i=0;i<_size;++i)
			{
				re.Add(_values[i]);
			}

			return re;
		}

		/// <summary>
		/// 遍历(遍历中不可增删)
		/// </summary>
		public void forEach(Action<T> func)
		{
			T[] values=_values;

			// Captures the array and count before the loop; changing the list inside func leaves
			// the loop reading that stale view.
			for(int i=0,len=_size;i<len;++i)
			{
				func(values[i]);
			}
		}

		/// <summary>
		/// 遍历快照(遍历中可增删)
		/// </summary>
		public void forEachS(Action<T> func)
		{
			if(_size==0)
				return;

			// Copies first, so func may add or remove elements without affecting which ones are
			// visited.
			T[] values=toArray();

			for(int i=0;i<values.Length;++i)
			{
				func(values[i]);
			}
		}

		/// <summary>
		/// foreach遍历(遍历中不可增删)
		/// </summary>
		public IEnumerator<T> GetEnumerator()
		{
			for(int i=0;i<_size;++i)
			{
				// Reads _size and _values on each step, so it follows the live list.
				yield return _values[i];
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
