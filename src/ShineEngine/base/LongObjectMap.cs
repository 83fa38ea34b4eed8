/*
 * Maps long keys to values of type V with parallel key and value slot arrays, linear probing and a
 * movable empty-slot sentinel in _freeValue. Writes go through insertIndex, which may relabel the
 * sentinel with changeFreeValue or double both arrays with rehash before returning an encoded
 * slot. Reads go through indexOf, which stops at the first empty slot. remove relies on
 * removeIndex shifting later cluster members back so that stop rule stays correct. Iteration walks
 * slots from the highest index down, either live or over a snapshot.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ShineEngine
{
	/// <summary>
	/// long->对象哈希表
	/// 开放寻址(线性探测)哈希,getKeys()为槽位数组,键等于getFreeValue()的槽位为空
	/// </summary>
	public class LongObjectMap<V>:BaseHash,IEnumerable<V>
	{
		/// <summary>
		/// 键槽位
		/// </summary>
		private long[] _set;
		/// <summary>
		/// 值槽位
		/// </summary>
		private V[] _values;
		/// <summary>
		/// 空槽位的键
		/// </summary>
		private long _freeValue;

		public LongObjectMap()
		{
			init(countCapacity(0));
		}

		public LongObjectMap(int capacity)
		{
			init(countCapacity(capacity));
		}

		/// <summary>
		/// 按容量建槽位
		/// </summary>
		private void init(int capacity)
		{
			// At most half the slots hold keys, so probes always find an empty slot; new arrays
			// are already zero, so filling is needed only for a nonzero sentinel.
			_maxSize=capacity>>1;
			_set=new long[capacity];
			_values=new V[capacity];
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
			// Folds the high 32 bits into the low ones, multiplies to spread them, then mixes the
			// top half down before masking to the slot range.
			int h=(int)(key^(key>>32))*-1640531527;
			return (h^(h>>16)) & mask;
		}

		/// <summary>
		/// 键所在槽位(-1为没有)
		/// </summary>
		private int indexOf(long key)
		{
			// The sentinel is never a stored key, so it returns -1 at once.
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
				// Tries lower values until one is neither the old sentinel nor present, then
				// relabels all empty slots with it.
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
			// Live key array; entries equal to getFreeValue() are empty, and the array is replaced
			// on growth.
			return _set;
		}

		/// <summary>
		/// 值槽位数组(与getKeys()同下标)
		/// </summary>
		public V[] getValues()
		{
			// Same indices as getKeys(); values at empty slots are default.
			return _values;
		}

		/// <summary>
		/// 扩到新容量并重放所有键
		/// </summary>
		private void rehash(int capacity)
		{
			long[] keys=_set;
			V[] values=_values;

			// The old arrays are kept in locals because init replaces both fields.
			init(capacity);

			long[] nKeys=_set;
			V[] nValues=_values;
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

			// Growth is checked only for a key not yet present; with 16 slots and 8 keys, the
			// ninth new key doubles to 32 slots and the probe runs again.
			if(_size>=_maxSize)
			{
				rehash(keys.Length<<1);
				return insertIndex(key);
			}

			keys[index]=key;
			++_size;
			// Returns -index-1 for a new slot, e.g. slot 3 gives -4, so a new slot 0 is still
			// distinguishable from a found key at slot 0.
			return -index-1;
		}

		/// <summary>
		/// 清空槽位并把后面同簇的键前移
		/// </summary>
		private void removeIndex(int index)
		{
			long[] keys=_set;
			V[] values=_values;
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
					// A key moves back into the hole only if its home slot is not in (free, j];
					// e.g. mask 7, free 2, j 4: home 1 gives 3>=2 and it moves, home 3 gives 1>=2
					// and it stays. Its value moves with it.
					keys[free]=keys[j];
					values[free]=values[j];
					free=j;
				}
			}

			keys[free]=_freeValue;
			// The final hole is marked empty and its value reset, so the map keeps no reference to
			// the removed item.
			values[free]=default(V);
			--_size;
		}

		/// <summary>
		/// 放入
		/// </summary>
		public void put(long key,V value)
		{
			int index=insertIndex(key);

			if(index<0)
				index=-index-1;

			// Found and new slots are both written, so an existing value is replaced.
			_values[index]=value;
		}

		/// <summary>
		/// 取值(没有返回默认值)
		/// </summary>
		public V get(long key)
		{
			int index=indexOf(key);
			// Absent keys and stored default values look the same here; use contains to tell them
			// apart.
			return index>=0 ? _values[index] : default(V);
		}

		/// <summary>
		/// 取值(没有返回defaultValue)
		/// </summary>
		public V getOrDefault(long key,V defaultValue=default(V))
		{
			int index=indexOf(key);
			return index>=0 ? _values[index] : defaultValue;
		}

		/// <summary>
		/// 是否包含键
		/// </summary>
		public bool contains(long key)
		{
			return indexOf(key)>=0;
		}

		/// <summary>
		/// 移除键,返回原值(没有返回默认值)
		/// </summary>
		public V remove(long key)
		{
			int index=indexOf(key);

			if(index<0)
				return default(V);

			// The value is read before removeIndex, which may move another entry into this slot.
			V re=_values[index];
			removeIndex(index);
			return re;
		}

		/// <summary>
		/// 取值,没有则用func创建并放入
		/// </summary>
		public V computeIfAbsent(long key,Func<long,V> func)
		{
			int index=indexOf(key);

			if(index>=0)
				return _values[index];

			// func runs only when the key is absent; its result is stored even if it is null or
			// default.
			V re=func(key);
			put(key,re);
			return re;
		}

		/// <summary>
		/// 放入另一个表的所有项
		/// </summary>
		public void putAll(LongObjectMap<V> map)
		{
			if(map==null || map.isEmpty())
				return;

			// Reserves room for the sum of both sizes up front; keys present in both maps make
			// this more than needed.
			ensureCapacity(_size+map.size());
			long[] keys=map._set;
			V[] values=map._values;

			for(int i=keys.Length-1;i>=0;--i)
			{
				// Reads the other map's slots directly, skipping those equal to its own sentinel,
				// which may differ from this map's.
				if(keys[i]!=map._freeValue)
				{
					put(keys[i],values[i]);
				}
			}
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
		public void forEach(Action<long,V> func)
		{
			if(_size==0)
				return;

			long[] keys=_set;
			V[] values=_values;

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
		public void forEachS(Action<long,V> func)
		{
			if(_size==0)
				return;

			// Copies into exact-size arrays first, so the callback may add or remove entries.
			long[] keys=new long[_size];
			V[] values=new V[_size];
			int n=snapshot(keys,values);

			for(int i=0;i<n;++i)
			{
				func(keys[i],values[i]);
			}
		}

		/// <summary>
		/// 遍历值(遍历中不可增删)
		/// </summary>
		public void forEachValue(Action<V> func)
		{
			if(_size==0)
				return;

			long[] keys=_set;
			V[] values=_values;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(keys[i]!=_freeValue)
				{
					func(values[i]);
				}
			}
		}

		/// <summary>
		/// 把所有项按槽位倒序复制出来,返回个数
		/// </summary>
		private int snapshot(long[] outKeys,V[] outValues)
		{
			long[] keys=_set;
			V[] values=_values;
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
		/// 值列表(槽位倒序)
		/// </summary>
		public SList<V> getValueList()
		{
			// Values come out in reverse slot order, as in forEach.
			SList<V> re=new SList<V>(_size);
			long[] keys=_set;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(keys[i]!=_freeValue)
				{
					re.add(_values[i]);
				}
			}

			return re;
		}

		/// <summary>
		/// foreach遍历值(遍历中不可增删)
		/// </summary>
		public IEnumerator<V> GetEnumerator()
		{
			long[] keys=_set;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(keys[i]!=_freeValue)
				{
					yield return _values[i];
				}
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
