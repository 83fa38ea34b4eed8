/*
 * Maps int keys to int values by open addressing with linear probing. Keys and values sit at the
 * same index in two arrays, and a sentinel key (_freeValue) marks empty slots; it stays 0 until a
 * caller stores key 0. insertIndex may first move the sentinel, and may double the arrays so no
 * more than half the slots are used, while removal closes gaps by shifting later cluster members
 * back. The iteration and copy helpers all walk slots from the highest index down, skipping
 * sentinel slots, so their order follows the hash layout rather than insertion order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ShineEngine
{
	/// <summary>
	/// int->int哈希表
	/// 开放寻址(线性探测)哈希,getKeys()为槽位数组,键等于getFreeValue()的槽位为空
	/// </summary>
	public class IntIntMap:BaseHash
	{
		/// <summary>
		/// 键槽位
		/// </summary>
		private int[] _set;
		/// <summary>
		/// 值槽位
		/// </summary>
		private int[] _values;
		/// <summary>
		/// 空槽位的键
		/// </summary>
		private int _freeValue;

		public IntIntMap()
		{
			init(countCapacity(0));
		}

		public IntIntMap(int capacity)
		{
			init(countCapacity(capacity));
		}

		/// <summary>
		/// 按容量建槽位
		/// </summary>
		private void init(int capacity)
		{
			// _maxSize is half the slot count, so 16 slots take at most 8 keys.
			_maxSize=capacity>>1;
			_set=new int[capacity];
			_values=new int[capacity];
			if(_freeValue!=0)
			{
				Array.Fill(_set,_freeValue);
			}
		}

		/// <summary>
		/// 键的槽位
		/// </summary>
		private static int hashIndex(int key,int mask)
		{
			int h=key*-1640531527;
			return (h^(h>>16)) & mask;
		}

		/// <summary>
		/// 键所在槽位(-1为没有)
		/// </summary>
		private int indexOf(int key)
		{
			if(key==_freeValue)
				return -1;

			int[] keys=_set;
			int mask=keys.Length-1;
			int index=hashIndex(key,mask);
			int cur;

			// Stopping at the first sentinel slot is sound: the load limit keeps an empty slot
			// reachable, and backward-shift removal never leaves a gap inside a cluster.
			while((cur=keys[index])!=_freeValue)
			{
				if(cur==key)
					return index;

				index=(index+1) & mask;
			}

			return -1;
		}

		/// <summary>
		/// 空槽位的键
		/// </summary>
		public int getFreeValue()
		{
			return _freeValue;
		}

		/// <summary>
		/// 换一个不在表中的空键(要放入的键正好等于当前空键时)
		/// </summary>
		private void changeFreeValue()
		{
			int old=_freeValue;
			int value=old;

			// Picks the nearest value below the old sentinel that is not a key, then relabels
			// every empty slot with it so the old sentinel can be stored as a real key.
			do
			{
				--value;
			}
			while(value==old || indexOf(value)!=-1);

			int[] keys=_set;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(keys[i]==old)
					keys[i]=value;
			}

			_freeValue=value;
		}

		/// <summary>
		/// 键槽位数组
		/// </summary>
		public int[] getKeys()
		{
			return _set;
		}

		/// <summary>
		/// 值槽位数组(与getKeys()同下标)
		/// </summary>
		public int[] getValues()
		{
			return _values;
		}

		/// <summary>
		/// 扩到新容量并重放所有键
		/// </summary>
		private void rehash(int capacity)
		{
			int[] keys=_set;
			int[] values=_values;

			init(capacity);

			int[] nKeys=_set;
			int[] nValues=_values;
			int mask=nKeys.Length-1;
			int index;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(keys[i]!=_freeValue)
				{
					index=hashIndex(keys[i],mask);

					while(nKeys[index]!=_freeValue)
					{
						index=(index+1) & mask;
					}

					nKeys[index]=keys[i];
					nValues[index]=values[i];
				}
			}
		}

		/// <summary>
		/// 找键的槽位,没有则占一个新槽位(返回值小于0表示新槽位,实际下标为-值-1)
		/// </summary>
		private int insertIndex(int key)
		{
			if(key==_freeValue)
			{
				changeFreeValue();
			}

			int[] keys=_set;
			int mask=keys.Length-1;
			int index=hashIndex(key,mask);

			while(keys[index]!=_freeValue)
			{
				if(keys[index]==key)
					return index;

				index=(index+1) & mask;
			}

			if(_size>=_maxSize)
			{
				// Doubling invalidates the probe position found above, so the insert restarts
				// against the new arrays, where the size check no longer fires.
				rehash(keys.Length<<1);
				return insertIndex(key);
			}

			keys[index]=key;
			++_size;
			return -index-1;
		}

		/// <summary>
		/// 清空槽位并把后面同簇的键前移
		/// </summary>
		private void removeIndex(int index)
		{
			int[] keys=_set;
			int[] values=_values;
			int mask=keys.Length-1;
			int free=index;
			int j=index;
			int ideal;

			while(true)
			{
				j=(j+1) & mask;

				if(keys[j]==_freeValue)
					break;

				ideal=hashIndex(keys[j],mask);

				//ideal不在(free,j]之间,则可移到free
				if(((j-ideal) & mask)>=((j-free) & mask))
				{
					// Here the entry's home lies outside (free,j]. For example, with mask 7, free
					// 2 and j 5, home 2 gives 3>=3 and the entry moves to slot 2, which makes slot
					// 5 the hole for the rest of the scan.
					keys[free]=keys[j];
					values[free]=values[j];
					free=j;
				}
			}

			keys[free]=_freeValue;
			values[free]=default(int);
			--_size;
		}

		/// <summary>
		/// 放入
		/// </summary>
		public void put(int key,int value)
		{
			int index=insertIndex(key);

			if(index<0)
				index=-index-1;

			_values[index]=value;
		}

		/// <summary>
		/// 取值(没有返回默认值)
		/// </summary>
		public int get(int key)
		{
			int index=indexOf(key);
			return index>=0 ? _values[index] : default(int);
		}

		/// <summary>
		/// 取值(没有返回defaultValue)
		/// </summary>
		public int getOrDefault(int key,int defaultValue=default(int))
		{
			int index=indexOf(key);
			return index>=0 ? _values[index] : defaultValue;
		}

		/// <summary>
		/// 按键取值(没有为默认值)/放入
		/// </summary>
		public int this[int key]
		{
			get {return get(key);}
			set {put(key,value);}
		}

		/// <summary>
		/// 尝试取值
		/// </summary>
		public bool tryGetValue(int key,out int value)
		{
			int index=indexOf(key);

			if(index>=0)
			{
				value=_values[index];
				return true;
			}

			value=default(int);
			return false;
		}

		/// <summary>
		/// 是否包含键
		/// </summary>
		public bool contains(int key)
		{
			return indexOf(key)>=0;
		}

		/// <summary>
		/// 移除键,返回原值(没有返回默认值)
		/// </summary>
		public int remove(int key)
		{
			int index=indexOf(key);

			if(index<0)
				return default(int);

			int re=_values[index];
			removeIndex(index);
			return re;
		}

		/// <summary>
		/// 值加上value(没有按0算),返回新值
		/// </summary>
		public int addValue(int key,int value)
		{
			// A missing key is created in a slot whose value is already 0, because every emptied
			// slot is reset to 0. So addValue(7,3) on an absent key returns 3, and a second call
			// returns 6.
			int index=insertIndex(key);

			if(index<0)
				index=-index-1;

			return _values[index]+=value;
		}

		/// <summary>
		/// 清空
		/// </summary>
		public override void clear()
		{
			if(_size==0)
				return;

			_size=0;
			// Refills with the current sentinel, which differs from 0 once changeFreeValue has
			// run; zero-clearing the keys would instead leave slots holding key 0.
			Array.Fill(_set,_freeValue);
			Array.Clear(_values,0,_values.Length);
		}

		/// <summary>
		/// 确保能放下capacity个键而不扩容
		/// </summary>
		public override void ensureCapacity(int capacity)
		{
			if(capacity>_maxSize)
			{
				rehash(countCapacity(capacity));
			}
		}

		/// <summary>
		/// 遍历(遍历中不可增删)
		/// </summary>
		public void forEach(Action<int,int> func)
		{
			if(_size==0)
				return;

			int[] keys=_set;
			int[] values=_values;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(keys[i]!=_freeValue)
				{
					func(keys[i],values[i]);
				}
			}
		}

		/// <summary>
		/// 遍历快照(遍历中可增删)
		/// </summary>
		public void forEachS(Action<int,int> func)
		{
			if(_size==0)
				return;

			// Arrays of exactly _size suffice because snapshot copies only occupied slots. The
			// callback then runs over these copies, so it may put or remove without disturbing the
			// walk.
			int[] keys=new int[_size];
			int[] values=new int[_size];
			int n=snapshot(keys,values);

			for(int i=0;i<n;++i)
			{
				func(keys[i],values[i]);
			}
		}

		/// <summary>
		/// 把所有项按槽位倒序复制出来,返回个数
		/// </summary>
		private int snapshot(int[] outKeys,int[] outValues)
		{
			int[] keys=_set;
			int[] values=_values;
			int n=0;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(keys[i]!=_freeValue)
				{
					outKeys[n]=keys[i];
					outValues[n]=values[i];
					++n;
				}
			}

			return n;
		}

		/// <summary>
		/// 克隆(浅,值不复制)
		/// </summary>
		public IntIntMap clone()
		{
			IntIntMap re=new IntIntMap();
			re._size=_size;
			re._maxSize=_maxSize;
			// Copies both slot arrays and the sentinel, so the two maps change independently
			// afterwards; the clone's own initial arrays are discarded.
			re._set=(int[])_set.Clone();
			re._values=(int[])_values.Clone();
			re._freeValue=_freeValue;
			return re;
		}

		/// <summary>
		/// 键值项
		/// </summary>
		public struct Entry
		{
			public int key;
			public int value;
		}

		/// <summary>
		/// 键值项集合(快照)
		/// </summary>
		public Entry[] entrySet()
		{
			// Entries come out in descending slot order, so their order depends on the hash layout
			// and can change after any rehash.
			Entry[] re=new Entry[_size];
			int[] keys=_set;
			int[] values=_values;
			int n=0;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(keys[i]!=_freeValue)
				{
					re[n].key=keys[i];
					re[n].value=values[i];
					++n;
				}
			}

			return re;
		}
	}
}
