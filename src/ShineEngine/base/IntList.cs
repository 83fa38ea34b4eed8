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
			_values=new int[capacity>0 ? capacity : 4];
		}

		/// <summary>
		/// 元素数组(长度可能大于size())
		/// </summary>
		public int[] getValues()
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
			_size=0;
		}

		/// <summary>
		/// 只把个数置0(不清元素引用)
		/// </summary>
		public void justClearSize()
		{
			_size=0;
		}

		/// <summary>
		/// 确保能放下capacity个元素
		/// </summary>
		public override void ensureCapacity(int capacity)
		{
			if(capacity>_values.Length)
			{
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
		/// 加入另一组的所有元素
		/// </summary>
		public void addAll(IntList list)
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
			if(index<0 || index>_size)
			{
				throw new ArgumentOutOfRangeException("index","下标越界:"+index+",个数:"+_size);
			}

			if(_size==_values.Length)
				ensureCapacity(_size+1);

			if(index<_size)
				Array.Copy(_values,index,_values,index+1,_size-index);

			_values[index]=value;
			++_size;
		}

		/// <summary>
		/// 插入到开头
		/// </summary>
		public void unshift(int value)
		{
			insert(0,value);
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
		/// 移除并返回最后一个
		/// </summary>
		public int pop()
		{
			if(_size==0)
				return default(int);

			int re=_values[--_size];
			_values[_size]=default(int);
			return re;
		}

		/// <summary>
		/// 移除并返回第一个
		/// </summary>
		public int shift()
		{
			if(_size==0)
				return default(int);

			return remove(0);
		}

		/// <summary>
		/// 最后一个(空时为默认值)
		/// </summary>
		public int getLast()
		{
			return _size==0 ? default(int) : _values[_size-1];
		}

		/// <summary>
		/// 排序(升序)
		/// </summary>
		public void sort()
		{
			Array.Sort(_values,0,_size);
		}

		/// <summary>
		/// 排序(稳定)
		/// </summary>
		public void sort(Comparison<int> compare)
		{
			if(_size<2)
				return;

			//插入排序保持相等元素的原顺序,元素多时用归并
			int[] values=_values;
			int[] temp=new int[_size];
			mergeSort(values,temp,0,_size,compare);
		}

		/// <summary>
		/// 归并排序[from,end)
		/// </summary>
		private static void mergeSort(int[] values,int[] temp,int from,int end,Comparison<int> compare)
		{
			if(end-from<=8)
			{
				for(int i=from+1;i<end;++i)
				{
					int v=values[i];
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
				if(compare(values[b],values[a])<0)
					temp[k++]=values[b++];
				else
					temp[k++]=values[a++];
			}

			while(a<mid)
				temp[k++]=values[a++];

			while(b<end)
				temp[k++]=values[b++];

			Array.Copy(temp,from,values,from,end-from);
		}

		/// <summary>
		/// 克隆(元素不复制)
		/// </summary>
		public IntList clone()
		{
			IntList re=new IntList(_values.Length);
			Array.Copy(_values,0,re._values,0,_size);
			re._size=_size;
			return re;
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
		/// 转数组(同toArray)
		/// </summary>
		public int[] getArr()
		{
			return toArray();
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
		/// 遍历快照(遍历中可增删)
		/// </summary>
		public void forEachS(Action<int> func)
		{
			if(_size==0)
				return;

			int[] values=toArray();

			for(int i=0;i<values.Length;++i)
			{
				func(values[i]);
			}
		}

		/// <summary>
		/// foreach遍历(遍历中不可增删)
		/// </summary>
		public IEnumerator<int> GetEnumerator()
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
