/*
 * Stores a set of int keys in one slot array with linear probing, marking empty slots with a
 * movable sentinel key held in _freeValue. Lookups go through indexOf. Additions go through
 * insertIndex, which may first relabel the sentinel via changeFreeValue and may double the array
 * through rehash. Removals go through removeIndex, which shifts later cluster members back so that
 * no probe chain has a gap. Slots stay at most half full, so every probe loop meets an empty slot
 * and ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ShineEngine
{
	/// <summary>
	/// int集合
	/// 开放寻址(线性探测)哈希,getKeys()为槽位数组,键等于getFreeValue()的槽位为空
	/// </summary>
	public class IntSet:BaseHash,IEnumerable<int>
	{
		/// <summary>
		/// 键槽位
		/// </summary>
		private int[] _set;
		/// <summary>
		/// 空槽位的键
		/// </summary>
		private int _freeValue;

		public IntSet()
		{
			init(countCapacity(0));
		}

		public IntSet(int capacity)
		{
			init(countCapacity(capacity));
		}

		/// <summary>
		/// 按容量建槽位
		/// </summary>
		private void init(int capacity)
		{
			// _maxSize is half the slot count, e.g. 16 slots allow 8 keys; new arrays start
			// zeroed, so filling is needed only when the sentinel is not 0.
			_maxSize=capacity>>1;
			_set=new int[capacity];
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
			// The multiply spreads the key's bits upward, and XOR with the top half brings them
			// back into the low bits the mask keeps; the mask arithmetic assumes a power-of-two
			// slot count.
			int h=key*-1640531527;
			return (h^(h>>16)) & mask;
		}

		/// <summary>
		/// 键所在槽位(-1为没有)
		/// </summary>
		private int indexOf(int key)
		{
			// The sentinel itself is never stored, so it is reported absent without probing.
			if(key==_freeValue)
				return -1;

			int[] keys=_set;
			int mask=keys.Length-1;
			int index=hashIndex(key,mask);
			int cur;

			// Probing stops at the first empty slot, which is correct only because removeIndex
			// leaves no holes inside a cluster.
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

			do
			{
				// Counts down from the old sentinel until a value not present in the table is
				// found; e.g. with sentinel 0 and keys -1 and -2 stored, it settles on -3.
				--value;
			}
			while(value==old || indexOf(value)!=-1);

			int[] keys=_set;

			// Every empty slot is rewritten to the new sentinel before it is adopted, so the old
			// sentinel becomes an ordinary storable key.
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
			// Returns the live slot array: callers must skip entries equal to getFreeValue(), and
			// a held reference goes stale once rehash replaces the array.
			return _set;
		}

		/// <summary>
		/// 扩到新容量并重放所有键
		/// </summary>
		private void rehash(int capacity)
		{
			int[] keys=_set;

			// init keeps _freeValue, so empty slots of the saved old array still test equal to it
			// below.
			init(capacity);

			int[] nKeys=_set;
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
				}
			}
		}

		/// <summary>
		/// 找键的槽位,没有则占一个新槽位(返回值小于0表示新槽位,实际下标为-值-1)
		/// </summary>
		private int insertIndex(int key)
		{
			// Relabelling the sentinel first is what lets a key equal to the current sentinel be
			// stored.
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

			// Growth is checked only for a new key, after probing; e.g. with 16 slots and 8 keys
			// the ninth new key doubles the array to 32 and probing restarts, since every position
			// changes.
			if(_size>=_maxSize)
			{
				rehash(keys.Length<<1);
				return insertIndex(key);
			}

			keys[index]=key;
			++_size;
			// Encodes a new slot as a negative number: slot 0 gives -1, slot 5 gives -6; an
			// existing key returns its slot unchanged.
			return -index-1;
		}

		/// <summary>
		/// 清空槽位并把后面同簇的键前移
		/// </summary>
		private void removeIndex(int index)
		{
			int[] keys=_set;
			int mask=keys.Length-1;
			int free=index;
			int j=index;
			int ideal;

			while(true)
			{
				// Walks forward from the freed slot to the end of the cluster, moving back each
				// key that would still be reachable from its home slot after the move.
				j=(j+1) & mask;

				if(keys[j]==_freeValue)
					break;

				ideal=hashIndex(keys[j],mask);

				//ideal不在(free,j]之间,则可移到free
				if(((j-ideal) & mask)>=((j-free) & mask))
				{
					// Example with mask 7, free 2, j 4: a key whose home slot is 1 gives 3>=2 and
					// moves to slot 2; one whose home slot is 3 gives 1>=2 and stays, since slot 2
					// lies before its home.
					keys[free]=keys[j];
					free=j;
				}
			}

			// The last vacated position becomes the only new empty slot.
			keys[free]=_freeValue;
			--_size;
		}

		/// <summary>
		/// 添加(已有返回false)
		/// </summary>
		public bool add(int key)
		{
			// A negative result from insertIndex means a new slot was taken, so true signals the
			// key was added.
			return insertIndex(key)<0;
		}

		/// <summary>
		/// 添加多个
		/// </summary>
		public void addAll(params int[] keys)
		{
			foreach(int k in keys)
			{
				add(k);
			}
		}

		/// <summary>
		/// 添加一组
		/// </summary>
		public void addAll(IEnumerable<int> keys)
		{
			foreach(int k in keys)
			{
				add(k);
			}
		}

		/// <summary>
		/// 是否包含键
		/// </summary>
		public bool contains(int key)
		{
			return indexOf(key)>=0;
		}

		/// <summary>
		/// 移除键(没有返回false)
		/// </summary>
		public bool remove(int key)
		{
			int index=indexOf(key);

			if(index<0)
				return false;

			removeIndex(index);
			return true;
		}

		/// <summary>
		/// 清空
		/// </summary>
		public override void clear()
		{
			// Resets the count and marks every slot empty with the current sentinel; nothing is
			// done when already empty.
			if(_size==0)
				return;

			_size=0;
			Array.Fill(_set,_freeValue);
		}

		/// <summary>
		/// 确保能放下capacity个键而不扩容
		/// </summary>
		public override void ensureCapacity(int capacity)
		{
			// _maxSize is the key limit, so only a request beyond it rebuilds the table.
			if(capacity>_maxSize)
			{
				rehash(countCapacity(capacity));
			}
		}

		/// <summary>
		/// 遍历(遍历中不可增删)
		/// </summary>
		public void forEach(Action<int> func)
		{
			if(_size==0)
				return;

			int[] keys=_set;

			// Visits slots from the highest index down; a callback that adds or removes keys can
			// move entries while the scan runs.
			for(int i=keys.Length-1;i>=0;--i)
			{
				if(keys[i]!=_freeValue)
				{
					func(keys[i]);
				}
			}
		}

		/// <summary>
		/// 遍历快照(遍历中可增删)
		/// </summary>
		public void forEachS(Action<int> func)
		{
			if(_size==0)
				return;

			// Iterates a copy from toArray, so the callback may change the set.
			int[] keys=toArray();

			for(int i=0;i<keys.Length;++i)
			{
				func(keys[i]);
			}
		}

		/// <summary>
		/// 转成数组(槽位倒序)
		/// </summary>
		public int[] toArray()
		{
			// The result has exactly _size entries, in reverse slot order, matching forEach.
			int[] re=new int[_size];
			int[] keys=_set;
			int n=0;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(keys[i]!=_freeValue)
				{
					re[n++]=keys[i];
				}
			}

			return re;
		}

		/// <summary>
		/// 转成系统List(顺序同toArray)
		/// </summary>
		public List<int> ToList()
		{
			return new List<int>(toArray());
		}

		/// <summary>
		/// 克隆(浅,值不复制)
		/// </summary>
		public IntSet clone()
		{
			IntSet re=new IntSet();
			re._size=_size;
			re._maxSize=_maxSize;
			// The clone gets its own copy of the slot array, so later changes to either set do not
			// reach the other.
			re._set=(int[])_set.Clone();
			re._freeValue=_freeValue;
			return re;
		}

		/// <summary>
		/// foreach遍历键(遍历中不可增删)
		/// </summary>
		public IEnumerator<int> GetEnumerator()
		{
			int[] keys=_set;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(keys[i]!=_freeValue)
				{
					yield return keys[i];
				}
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
