/*
 * Maps int keys to long values in open-addressed parallel arrays, where a sentinel int key marks
 * empty slots. Every operation probes linearly from hashIndex. insertIndex relabels the sentinel
 * when asked to store it, and it doubles the arrays before more than half the slots are filled.
 * removeIndex fills holes by moving later cluster entries back. forEach and toNatureMap read the
 * slots directly, from the highest index down.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ShineEngine
{
	/// <summary>
	/// int->long哈希表
	/// 开放寻址(线性探测)哈希,getKeys()为槽位数组,键等于getFreeValue()的槽位为空
	/// </summary>
	public class IntLongMap:BaseHash
	{
		/// <summary>
		/// 键槽位
		/// </summary>
		private int[] _set;
		/// <summary>
		/// 值槽位
		/// </summary>
		private long[] _values;
		/// <summary>
		/// 空槽位的键
		/// </summary>
		private int _freeValue;

		public IntLongMap()
		{
			init(countCapacity(0));
		}

		public IntLongMap(int capacity)
		{
			init(countCapacity(capacity));
		}

		/// <summary>
		/// 按容量建槽位
		/// </summary>
		private void init(int capacity)
		{
			// Half the slots form the key limit, so 32 slots allow 16 keys before the arrays
			// double.
			_maxSize=capacity>>1;
			_set=new int[capacity];
			_values=new long[capacity];
			// Fresh arrays are all zeros, so the fill is needed only when the sentinel has been
			// moved away from 0.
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

			// An empty slot ends the probe: the key would have been placed there or earlier, since
			// removals never leave holes inside a cluster.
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

			// Steps downward from the old sentinel until it reaches a value that no key uses, e.g.
			// 0 becomes -1 if -1 is absent; empty slots are then relabelled to that value.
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
		public long[] getValues()
		{
			return _values;
		}

		/// <summary>
		/// 扩到新容量并重放所有键
		/// </summary>
		private void rehash(int capacity)
		{
			int[] keys=_set;
			long[] values=_values;

			init(capacity);

			int[] nKeys=_set;
			long[] nValues=_values;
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

			// Only a genuinely new key reaches the size check, so updating an existing key never
			// triggers growth.
			if(_size>=_maxSize)
			{
				rehash(keys.Length<<1);
				return insertIndex(key);
			}

			keys[index]=key;
			++_size;
			// Returning -index-1 keeps new slot 0 apart from found slot 0: the former returns -1,
			// the latter 0.
			return -index-1;
		}

		/// <summary>
		/// 清空槽位并把后面同簇的键前移
		/// </summary>
		private void removeIndex(int index)
		{
			int[] keys=_set;
			long[] values=_values;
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
					// A worked case with wrap-around: with mask 7, free 7 and j 1, home 6 gives
					// (1-6)&7=3 >= (1-7)&7=2, so the entry moves to slot 7; home 0 gives 1<2 and
					// it stays.
					keys[free]=keys[j];
					values[free]=values[j];
					free=j;
				}
			}

			keys[free]=_freeValue;
			values[free]=default(long);
			--_size;
		}

		/// <summary>
		/// 放入
		/// </summary>
		public void put(int key,long value)
		{
			int index=insertIndex(key);

			if(index<0)
				index=-index-1;

			_values[index]=value;
		}

		/// <summary>
		/// 取值(没有返回默认值)
		/// </summary>
		public long get(int key)
		{
			int index=indexOf(key);
			return index>=0 ? _values[index] : default(long);
		}

		/// <summary>
		/// 取值(没有返回defaultValue)
		/// </summary>
		public long getOrDefault(int key,long defaultValue=default(long))
		{
			int index=indexOf(key);
			return index>=0 ? _values[index] : defaultValue;
		}

		/// <summary>
		/// 按键取值(没有为默认值)/放入
		/// </summary>
		public long this[int key]
		{
			get {return get(key);}
			set {put(key,value);}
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
		public long remove(int key)
		{
			int index=indexOf(key);

			if(index<0)
				return default(long);

			// The value is saved first because removeIndex may pull another entry into this slot.
			long re=_values[index];
			removeIndex(index);
			return re;
		}

		/// <summary>
		/// 值加上value(没有按0算),返回新值
		/// </summary>
		public long addValue(int key,long value)
		{
			// A missing key is created with value 0, since emptied slots are always reset to 0,
			// and the new sum is returned: addValue(4,10) then addValue(4,-3) returns 7.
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
			// Uses the current sentinel rather than 0, because changeFreeValue may have moved it
			// and 0 may be a valid key.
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
		public void forEach(Action<int,long> func)
		{
			if(_size==0)
				return;

			int[] keys=_set;
			long[] values=_values;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(keys[i]!=_freeValue)
				{
					func(keys[i],values[i]);
				}
			}
		}

		/// <summary>
		/// 转系统Dictionary
		/// </summary>
		public Dictionary<int,long> toNatureMap()
		{
			// The Dictionary is presized to _size, and each occupied slot adds one entry; keys in
			// the table are unique, so no entry is overwritten.
			Dictionary<int,long> re=new Dictionary<int,long>(_size);
			int[] keys=_set;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(keys[i]!=_freeValue)
				{
					re[keys[i]]=_values[i];
				}
			}

			return re;
		}
	}
}
