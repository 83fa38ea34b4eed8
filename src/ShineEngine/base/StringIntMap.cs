/*
 * Stores string keys with int values in three parallel slot arrays, using open addressing with
 * linear probing. put goes through insertIndex, which finds the key's slot or claims the first
 * free one. insertIndex rehashes into a table twice as large once the count reaches half the
 * capacity. get and remove go through indexOf, which probes from the hashed slot until it reaches
 * an unused slot. Removal shifts later keys of the same cluster back instead of leaving markers,
 * so every probe can stop at the first unused slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ShineEngine
{
	/// <summary>
	/// string->int哈希表
	/// 开放寻址(线性探测)哈希,getKeys()为槽位数组,空槽位的键为默认值(引用类型为null)
	/// </summary>
	public class StringIntMap:BaseHash
	{
		/// <summary>
		/// 键槽位
		/// </summary>
		private string[] _set;
		/// <summary>
		/// 值槽位
		/// </summary>
		private int[] _values;
		/// <summary>
		/// 槽位是否有键
		/// </summary>
		private bool[] _used;

		public StringIntMap()
		{
			init(countCapacity(0));
		}

		/// <summary>
		/// 按容量建槽位
		/// </summary>
		private void init(int capacity)
		{
			// The key limit is half the slots, so at least half stay free and the probe loops
			// always reach an unused slot; for example, 16 slots allow 8 keys and the 9th new key
			// rehashes to 32 slots.
			_maxSize=capacity>>1;
			_set=new string[capacity];
			_values=new int[capacity];
			_used=new bool[capacity];
		}

		/// <summary>
		/// 键的槽位
		/// </summary>
		private static int hashIndex(string key,int mask)
		{
			// Multiplying and then folding the high 16 bits into the low ones makes the masked low
			// bits depend on the whole hash; the & mask equals a modulo only when the slot count
			// is a power of two.
			int h=EqualityComparer<string>.Default.GetHashCode(key)*-1640531527;
			return (h^(h>>16)) & mask;
		}

		/// <summary>
		/// 键所在槽位(-1为没有)
		/// </summary>
		private int indexOf(string key)
		{
			// A null key is never stored, so lookups report it as absent instead of hashing null.
			if(key==null)
				return -1;

			string[] keys=_set;
			bool[] used=_used;
			int mask=keys.Length-1;
			int index=hashIndex(key,mask);
			EqualityComparer<string> comparer=EqualityComparer<string>.Default;

			while(used[index])
			{
				if(comparer.Equals(keys[index],key))
					return index;

				index=(index+1) & mask;
			}

			return -1;
		}

		/// <summary>
		/// 扩到新容量并重放所有键
		/// </summary>
		private void rehash(int capacity)
		{
			string[] keys=_set;
			int[] values=_values;
			bool[] used=_used;

			init(capacity);

			string[] nKeys=_set;
			int[] nValues=_values;
			bool[] nUsed=_used;
			int mask=nKeys.Length-1;
			int index;

			// Every used slot is hashed again with the new mask, because slot positions depend on
			// the slot count.
			for(int i=keys.Length-1;i>=0;--i)
			{
				if(used[i])
				{
					index=hashIndex(keys[i],mask);

					while(nUsed[index])
					{
						index=(index+1) & mask;
					}

					nKeys[index]=keys[i];
					nValues[index]=values[i];
					nUsed[index]=true;
				}
			}
		}

		/// <summary>
		/// 找键的槽位,没有则占一个新槽位(返回值小于0表示新槽位,实际下标为-值-1)
		/// </summary>
		private int insertIndex(string key)
		{
			if(key==null)
			{
				throw new ArgumentNullException("key");
			}

			EqualityComparer<string> comparer=EqualityComparer<string>.Default;

			string[] keys=_set;
			int mask=keys.Length-1;
			int index=hashIndex(key,mask);

			while(_used[index])
			{
				if(comparer.Equals(keys[index],key))
					return index;

				index=(index+1) & mask;
			}

			// Growth is checked only after the probe shows the key is new, so updating an existing
			// key never rehashes; after a rehash the probe restarts because all slots have moved.
			if(_size>=_maxSize)
			{
				rehash(keys.Length<<1);
				return insertIndex(key);
			}

			keys[index]=key;
			_used[index]=true;
			++_size;
			// Encoding a new slot as -index-1 keeps slot 0 distinct: a new key at slot 0 returns
			// -1, while an existing key there returns 0.
			return -index-1;
		}

		/// <summary>
		/// 清空槽位并把后面同簇的键前移
		/// </summary>
		private void removeIndex(int index)
		{
			string[] keys=_set;
			int[] values=_values;
			int mask=keys.Length-1;
			int free=index;
			int j=index;
			int ideal;

			while(true)
			{
				j=(j+1) & mask;

				if(!_used[j])
					break;

				// Example with mask 7: if slot 2 is freed and the key at slot 3 has ideal slot 2,
				// then 1>=1 and the key moves to 2; if its ideal slot were 3, then 0>=1 fails and
				// it stays, since moving it before its ideal slot would hide it from lookups.
				ideal=hashIndex(keys[j],mask);

				//ideal不在(free,j]之间,则可移到free
				if(((j-ideal) & mask)>=((j-free) & mask))
				{
					keys[free]=keys[j];
					values[free]=values[j];
					free=j;
				}
			}

			// Only the last vacated slot is cleared, because every slot a key moved into was
			// already marked used.
			keys[free]=default(string);
			_used[free]=false;
			values[free]=default(int);
			--_size;
		}

		/// <summary>
		/// 放入
		/// </summary>
		public void put(string key,int value)
		{
			int index=insertIndex(key);

			if(index<0)
				index=-index-1;

			_values[index]=value;
		}

		/// <summary>
		/// 取值(没有返回默认值)
		/// </summary>
		public int get(string key)
		{
			int index=indexOf(key);
			return index>=0 ? _values[index] : default(int);
		}

		/// <summary>
		/// 移除键,返回原值(没有返回默认值)
		/// </summary>
		public int remove(string key)
		{
			int index=indexOf(key);

			if(index<0)
				return default(int);

			int re=_values[index];
			removeIndex(index);
			return re;
		}

		/// <summary>
		/// 清空
		/// </summary>
		public override void clear()
		{
			// The capacity is kept; only the contents are wiped.
			if(_size==0)
				return;

			_size=0;
			Array.Clear(_set,0,_set.Length);
			Array.Clear(_used,0,_used.Length);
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
		/// 遍历快照(遍历中可增删)
		/// </summary>
		public void forEachS(Action<string,int> func)
		{
			if(_size==0)
				return;

			// Entries are copied into arrays sized to the current count, so func may put or remove
			// keys; entries removed during the loop are still visited with their old values, and
			// entries added are not visited.
			string[] keys=new string[_size];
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
		private int snapshot(string[] outKeys,int[] outValues)
		{
			string[] keys=_set;
			int[] values=_values;
			int n=0;

			// Slots are walked from high to low, so the order follows slot positions, not
			// insertion.
			for(int i=keys.Length-1;i>=0;--i)
			{
				if(_used[i])
				{
					outKeys[n]=keys[i];
					outValues[n]=values[i];
					++n;
				}
			}

			return n;
		}
	}
}
