/*
 * Maps int keys to values of any type V using open addressing. Keys and values sit at matching
 * indexes, and a sentinel key marks empty slots; the sentinel moves off 0 only when 0 is stored.
 * All lookups probe linearly from hashIndex, and growth doubles the arrays so at most half the
 * slots are in use. Removal shifts cluster entries back, but when the shift would wrap past the
 * array end it rebuilds the table instead. Most bulk helpers and the enumerator walk slots from
 * the highest index down.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ShineEngine
{
	/// <summary>
	/// int->对象哈希表
	/// 开放寻址(线性探测)哈希,getKeys()为槽位数组,键等于getFreeValue()的槽位为空
	/// </summary>
	public class IntObjectMap<V>:BaseHash,IEnumerable<V>
	{
		/// <summary>
		/// 键槽位
		/// </summary>
		private int[] _set;
		/// <summary>
		/// 值槽位
		/// </summary>
		private V[] _values;
		/// <summary>
		/// 空槽位的键
		/// </summary>
		private int _freeValue;

		public IntObjectMap()
		{
			init(countCapacity(0));
		}

		public IntObjectMap(int capacity)
		{
			init(countCapacity(capacity));
		}

		/// <summary>
		/// 按容量建槽位
		/// </summary>
		private void init(int capacity)
		{
			_maxSize=capacity>>1;
			_set=new int[capacity];
			_values=new V[capacity];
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
			// Multiplication mixes the key, and the xor brings the high 16 bits into the masked
			// low bits; key 0 lands in slot 0 at every size.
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

			// Probing ends at a sentinel slot; the half-load limit keeps one reachable, and
			// removal keeps clusters free of gaps.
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

			// Searches below the old sentinel for a value that no key uses, e.g. 0 becomes -1 when
			// -1 is absent, and then writes it into every empty slot.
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
		public V[] getValues()
		{
			return _values;
		}

		/// <summary>
		/// 扩到新容量并重放所有键
		/// </summary>
		private void rehash(int capacity)
		{
			int[] keys=_set;
			V[] values=_values;

			init(capacity);

			int[] nKeys=_set;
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

			// The table doubles only for a new key; the recursive call reprobes, because the index
			// found above belongs to the old arrays.
			if(_size>=_maxSize)
			{
				rehash(keys.Length<<1);
				return insertIndex(key);
			}

			keys[index]=key;
			++_size;
			// -index-1 marks a fresh slot while keeping slot 0 representable: new slot 0 returns
			// -1.
			return -index-1;
		}

		/// <summary>
		/// 清空槽位并把后面同簇的键前移
		/// </summary>
		private void removeIndex(int index)
		{
			int[] keys=_set;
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
					//簇绕回了数组开头:换新数组重放,倒序遍历getKeys()时删除(如BaseNode.removeAllBuff)不会漏掉开头的键
					if(j<index)
					{
						// When a movable entry sits at a lower index than the removed slot, the
						// scan has wrapped past the array end. Instead of moving that entry, the
						// hole is blanked and rehash installs new arrays. The old array keeps each
						// remaining key once, with only the removed key blanked.
						keys[free]=_freeValue;
						values[free]=default(V);
						// _size is decremented here because rehash and init leave it unchanged.
						--_size;
						rehash(keys.Length);
						return;
					}

					// Otherwise the entry fills the hole and its old slot becomes the new hole,
					// and the scan continues from there.
					keys[free]=keys[j];
					values[free]=values[j];
					free=j;
				}
			}

			keys[free]=_freeValue;
			// Resetting the value drops the map's reference to the removed object, so the map does
			// not keep it alive.
			values[free]=default(V);
			--_size;
		}

		/// <summary>
		/// 放入
		/// </summary>
		public void put(int key,V value)
		{
			int index=insertIndex(key);

			if(index<0)
				index=-index-1;

			_values[index]=value;
		}

		/// <summary>
		/// 取值(没有返回默认值)
		/// </summary>
		public V get(int key)
		{
			int index=indexOf(key);
			return index>=0 ? _values[index] : default(V);
		}

		/// <summary>
		/// 取值(没有返回defaultValue)
		/// </summary>
		public V getOrDefault(int key,V defaultValue=default(V))
		{
			int index=indexOf(key);
			return index>=0 ? _values[index] : defaultValue;
		}

		/// <summary>
		/// 按键取值(没有为默认值)/放入
		/// </summary>
		public V this[int key]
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
		public V remove(int key)
		{
			int index=indexOf(key);

			if(index<0)
				return default(V);

			V re=_values[index];
			removeIndex(index);
			return re;
		}

		/// <summary>
		/// 取值,没有则用func创建并放入
		/// </summary>
		public V computeIfAbsent(int key,Func<int,V> func)
		{
			int index=indexOf(key);

			if(index>=0)
				return _values[index];

			// func runs only for a missing key, and its result is stored even if it is null or
			// default, so later calls return it without calling func again.
			V re=func(key);
			put(key,re);
			return re;
		}

		/// <summary>
		/// 放入另一个表的所有项
		/// </summary>
		public void putAll(IntObjectMap<V> map)
		{
			if(map==null || map.isEmpty())
				return;

			// Room for both sizes is reserved up front so that the puts below do not rehash
			// midway; shared keys make this an overestimate. The other map's slots are read with
			// that map's own sentinel.
			ensureCapacity(_size+map.size());
			int[] keys=map._set;
			V[] values=map._values;

			for(int i=keys.Length-1;i>=0;--i)
			{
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
			// Array.Clear also drops every value reference, and the keys are refilled with the
			// current sentinel, which may not be 0.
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
		public void forEach(Action<int,V> func)
		{
			if(_size==0)
				return;

			int[] keys=_set;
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
		/// 遍历值(遍历中不可增删)
		/// </summary>
		public void forEach(Action<V> func)
		{
			forEachValue(func);
		}

		/// <summary>
		/// 遍历快照(遍历中可增删)
		/// </summary>
		public void forEachS(Action<int,V> func)
		{
			if(_size==0)
				return;

			// The snapshot arrays are sized to _size and filled from occupied slots only, so the
			// callback may put or remove while the copies are walked.
			int[] keys=new int[_size];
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

			int[] keys=_set;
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
		/// 遍历值快照(遍历中可增删)
		/// </summary>
		public void forEachValueS(Action<V> func)
		{
			if(_size==0)
				return;

			int[] keys=new int[_size];
			V[] values=new V[_size];
			int n=snapshot(keys,values);

			for(int i=0;i<n;++i)
			{
				func(values[i]);
			}
		}

		/// <summary>
		/// 把所有项按槽位倒序复制出来,返回个数
		/// </summary>
		private int snapshot(int[] outKeys,V[] outValues)
		{
			int[] keys=_set;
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
		/// 升序排好的键列表
		/// </summary>
		public IntList getSortedKeyList()
		{
			// Keys are gathered in slot order and then sorted, so {9,2,5} gives [2,5,9] whatever
			// the hash layout.
			IntList re=new IntList(_size);
			int[] keys=_set;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(keys[i]!=_freeValue)
				{
					re.add(keys[i]);
				}
			}

			re.sort();
			return re;
		}

		/// <summary>
		/// 值列表(槽位倒序)
		/// </summary>
		public SList<V> getValueList()
		{
			SList<V> re=new SList<V>(_size);
			int[] keys=_set;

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
		/// 取值(同get)
		/// </summary>
		public V getValue(int key)
		{
			return get(key);
		}

		/// <summary>
		/// 键集合(新建)
		/// </summary>
		public IntSet getKeySet()
		{
			IntSet re=new IntSet(_size);
			int[] keys=_set;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(keys[i]!=_freeValue)
				{
					re.add(keys[i]);
				}
			}

			return re;
		}

		/// <summary>
		/// 值数组(长度为size(),槽位倒序)
		/// </summary>
		public V[] getValueArr()
		{
			V[] re=new V[_size];
			int[] keys=_set;
			int n=0;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(keys[i]!=_freeValue)
				{
					re[n++]=_values[i];
				}
			}

			return re;
		}

		/// <summary>
		/// 克隆(浅,值不复制)
		/// </summary>
		public IntObjectMap<V> clone()
		{
			// The slot arrays are copied, but when V is a reference type both maps point to the
			// same value objects.
			IntObjectMap<V> re=new IntObjectMap<V>();
			re._size=_size;
			re._maxSize=_maxSize;
			re._set=(int[])_set.Clone();
			re._values=(V[])_values.Clone();
			re._freeValue=_freeValue;
			return re;
		}

		/// <summary>
		/// 键值项
		/// </summary>
		public struct Entry
		{
			public int key;
			public V value;
		}

		/// <summary>
		/// 键值项集合(快照)
		/// </summary>
		public Entry[] entrySet()
		{
			Entry[] re=new Entry[_size];
			int[] keys=_set;
			V[] values=_values;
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

		/// <summary>
		/// foreach遍历值(遍历中不可增删)
		/// </summary>
		public IEnumerator<V> GetEnumerator()
		{
			// Values are produced lazily in descending slot order; the key array is captured when
			// the iteration begins.
			int[] keys=_set;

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
