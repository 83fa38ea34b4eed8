/*
 * Maps long keys to int values using parallel key and value slot arrays that share indices, with
 * linear probing and a movable empty-slot sentinel in _freeValue. put goes through insertIndex,
 * which may relabel the sentinel or double both arrays via rehash, then writes the value into the
 * decoded slot. get, getOrDefault and contains go through indexOf, which stops at the first empty
 * slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ShineEngine
{
	/// <summary>
	/// long->int哈希表
	/// 开放寻址(线性探测)哈希,getKeys()为槽位数组,键等于getFreeValue()的槽位为空
	/// </summary>
	public class LongIntMap:BaseHash
	{
		/// <summary>
		/// 键槽位
		/// </summary>
		private long[] _set;
		/// <summary>
		/// 值槽位
		/// </summary>
		private int[] _values;
		/// <summary>
		/// 空槽位的键
		/// </summary>
		private long _freeValue;

		public LongIntMap()
		{
			init(countCapacity(0));
		}

		public LongIntMap(int capacity)
		{
			init(countCapacity(capacity));
		}

		/// <summary>
		/// 按容量建槽位
		/// </summary>
		private void init(int capacity)
		{
			// Half the slots may hold keys; the value array is allocated alongside so indices line
			// up.
			_maxSize=capacity>>1;
			_set=new long[capacity];
			_values=new int[capacity];
			if(_freeValue!=0)
			{
				Array.Fill(_set,_freeValue);
			}
		}

		/// <summary>
		/// 键的槽位
		/// </summary>
		private static int hashIndex(long key,int mask)
		{
			// XOR folds the high 32 bits into the low ones before the cast, so keys differing only
			// above bit 31 still spread across slots.
			int h=(int)(key^(key>>32))*-1640531527;
			return (h^(h>>16)) & mask;
		}

		/// <summary>
		/// 键所在槽位(-1为没有)
		/// </summary>
		private int indexOf(long key)
		{
			if(key==_freeValue)
				return -1;

			long[] keys=_set;
			int mask=keys.Length-1;
			int index=hashIndex(key,mask);
			long cur;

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
		public long getFreeValue()
		{
			return _freeValue;
		}

		/// <summary>
		/// 换一个不在表中的空键(要放入的键正好等于当前空键时)
		/// </summary>
		private void changeFreeValue()
		{
			long old=_freeValue;
			long value=old;

			do
			{
				// Same relabelling as the sets: count down to a value not in the table, then
				// rewrite every empty slot to it.
				--value;
			}
			while(value==old || indexOf(value)!=-1);

			long[] keys=_set;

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
		public long[] getKeys()
		{
			// Live array: skip keys equal to getFreeValue(); both key and value arrays are
			// replaced when the table grows.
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
			long[] keys=_set;
			int[] values=_values;

			init(capacity);

			long[] nKeys=_set;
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
					// Each value moves with its key to the new index; values of empty slots are
					// not copied.
					nValues[index]=values[i];
				}
			}
		}

		/// <summary>
		/// 找键的槽位,没有则占一个新槽位(返回值小于0表示新槽位,实际下标为-值-1)
		/// </summary>
		private int insertIndex(long key)
		{
			if(key==_freeValue)
			{
				changeFreeValue();
			}

			long[] keys=_set;
			int mask=keys.Length-1;
			int index=hashIndex(key,mask);

			while(keys[index]!=_freeValue)
			{
				if(keys[index]==key)
					return index;

				index=(index+1) & mask;
			}

			// Only a new key can trigger growth; after doubling, the key is inserted again from
			// scratch.
			if(_size>=_maxSize)
			{
				rehash(keys.Length<<1);
				return insertIndex(key);
			}

			keys[index]=key;
			++_size;
			return -index-1;
		}

		/// <summary>
		/// 放入
		/// </summary>
		public void put(long key,int value)
		{
			// Both a found slot and a newly taken one (returned as -index-1) receive the value, so
			// put overwrites existing entries.
			int index=insertIndex(key);

			if(index<0)
				index=-index-1;

			_values[index]=value;
		}

		/// <summary>
		/// 取值(没有返回默认值)
		/// </summary>
		public int get(long key)
		{
			int index=indexOf(key);
			// An absent key and a stored 0 both give 0; use contains or getOrDefault to tell them
			// apart.
			return index>=0 ? _values[index] : default(int);
		}

		/// <summary>
		/// 是否包含键
		/// </summary>
		public bool contains(long key)
		{
			return indexOf(key)>=0;
		}

		/// <summary>
		/// 取值(没有返回defaultValue)
		/// </summary>
		public int getOrDefault(long key,int defaultValue=default(int))
		{
			int index=indexOf(key);
			return index>=0 ? _values[index] : defaultValue;
		}

		/// <summary>
		/// 清空
		/// </summary>
		public override void clear()
		{
			if(_size==0)
				return;

			_size=0;
			Array.Fill(_set,_freeValue);
			// Values are zeroed as well as keys, so old values do not linger in getValues().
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
	}
}
