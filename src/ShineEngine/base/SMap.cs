/*
 * Hash map using open addressing with linear probing over parallel key, value and used-flag arrays
 * that share slot indices. Lookups probe from the hashed slot until an unused slot; a new key
 * doubles the table once size reaches half the slots, so an unused slot always ends a probe.
 * Deletion shifts later members of the same cluster back instead of leaving markers, keeping every
 * key reachable from its hashed slot. Iteration runs from the highest slot down.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ShineEngine
{
	/// <summary>
	/// 对象->对象哈希表
	/// 开放寻址(线性探测)哈希,getKeys()为槽位数组,空槽位的键为默认值(引用类型为null)
	/// </summary>
	public class SMap<K,V>:BaseHash,IEnumerable<V>
	{
		/// <summary>
		/// 键槽位
		/// </summary>
		private K[] _set;
		/// <summary>
		/// 值槽位
		/// </summary>
		private V[] _values;
		/// <summary>
		/// 槽位是否有键
		/// </summary>
		private bool[] _used;

		public SMap()
		{
			init(countCapacity(0));
		}

		public SMap(int capacity)
		{
			init(countCapacity(capacity));
		}

		/// <summary>
		/// 按容量建槽位
		/// </summary>
		private void init(int capacity)
		{
			// At most half the slots may hold keys; a capacity of 16 allows 8 keys before the next
			// new key doubles it.
			_maxSize=capacity>>1;
			_set=new K[capacity];
			_values=new V[capacity];
			_used=new bool[capacity];
		}

		/// <summary>
		/// 键的槽位
		/// </summary>
		private static int hashIndex(K key,int mask)
		{
			// Multiplies the hash and folds the upper 16 bits into the lower ones so the mask,
			// which keeps only low bits, still sees the whole hash; the slot count must be a power
			// of two for length-1 to act as a mask.
			int h=EqualityComparer<K>.Default.GetHashCode(key)*-1640531527;
			return (h^(h>>16)) & mask;
		}

		/// <summary>
		/// 键所在槽位(-1为没有)
		/// </summary>
		private int indexOf(K key)
		{
			// A null key is reported as absent instead of being hashed.
			if(key==null)
				return -1;

			K[] keys=_set;
			bool[] used=_used;
			int mask=keys.Length-1;
			int index=hashIndex(key,mask);
			EqualityComparer<K> comparer=EqualityComparer<K>.Default;

			while(used[index])
			{
				if(comparer.Equals(keys[index],key))
					return index;

				index=(index+1) & mask;
			}

			return -1;
		}

		/// <summary>
		/// 键槽位数组
		/// </summary>
		public K[] getKeys()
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
			K[] keys=_set;
			V[] values=_values;
			bool[] used=_used;

			init(capacity);

			K[] nKeys=_set;
			V[] nValues=_values;
			bool[] nUsed=_used;
			int mask=nKeys.Length-1;
			int index;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(used[i])
				{
					// Keys are re-hashed with the new mask, since a key's slot depends on table
					// size.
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
		private int insertIndex(K key)
		{
			if(key==null)
			{
				throw new ArgumentNullException("key");
			}

			EqualityComparer<K> comparer=EqualityComparer<K>.Default;

			K[] keys=_set;
			int mask=keys.Length-1;
			int index=hashIndex(key,mask);

			while(_used[index])
			{
				if(comparer.Equals(keys[index],key))
					return index;

				index=(index+1) & mask;
			}

			// Growth is checked only after the key is known to be new, so overwriting an existing
			// key never rehashes; after doubling, the probe is redone in the new arrays.
			if(_size>=_maxSize)
			{
				rehash(keys.Length<<1);
				return insertIndex(key);
			}

			keys[index]=key;
			_used[index]=true;
			++_size;
			// Encodes a new slot as -index-1 so slot 0 becomes -1 and stays distinct from an
			// existing key at slot 0; slot 5 gives -6, which put turns back into 5.
			return -index-1;
		}

		/// <summary>
		/// 清空槽位并把后面同簇的键前移
		/// </summary>
		private void removeIndex(int index)
		{
			K[] keys=_set;
			V[] values=_values;
			int mask=keys.Length-1;
			int free=index;
			int j=index;
			int ideal;

			while(true)
			{
				j=(j+1) & mask;

				if(!_used[j])
					break;

				ideal=hashIndex(keys[j],mask);

				//ideal不在(free,j]之间,则可移到free
				if(((j-ideal) & mask)>=((j-free) & mask))
				{
					keys[free]=keys[j];
					values[free]=values[j];
					free=j;
				}
			}

			keys[free]=default(K);
			_used[free]=false;
			values[free]=default(V);
			--_size;
		}

		/// <summary>
		/// 放入
		/// </summary>
		public void put(K key,V value)
		{
			int index=insertIndex(key);

			if(index<0)
				index=-index-1;

			_values[index]=value;
		}

		/// <summary>
		/// 取值(没有返回默认值)
		/// </summary>
		public V get(K key)
		{
			int index=indexOf(key);
			return index>=0 ? _values[index] : default(V);
		}

		/// <summary>
		/// 取值(没有返回defaultValue)
		/// </summary>
		public V getOrDefault(K key,V defaultValue=default(V))
		{
			int index=indexOf(key);
			return index>=0 ? _values[index] : defaultValue;
		}

		/// <summary>
		/// 按键取值(没有为默认值)/放入
		/// </summary>
		public V this[K key]
		{
			get {return get(key);}
			set {put(key,value);}
		}

		/// <summary>
		/// 尝试取值
		/// </summary>
		public bool tryGetValue(K key,out V value)
		{
			int index=indexOf(key);

			if(index>=0)
			{
				value=_values[index];
				return true;
			}

			value=default(V);
			return false;
		}

		/// <summary>
		/// 是否包含键
		/// </summary>
		public bool contains(K key)
		{
			return indexOf(key)>=0;
		}

		/// <summary>
		/// 移除键,返回原值(没有返回默认值)
		/// </summary>
		public V remove(K key)
		{
			int index=indexOf(key);

			if(index<0)
				return default(V);

			V re=_values[index];
			removeIndex(index);
			return re;
		}

		/// <summary>
		/// 放入另一个表的所有项
		/// </summary>
		public void putAll(SMap<K,V> map)
		{
			if(map==null || map.isEmpty())
				return;

			// Growing once up front avoids repeated doubling while entries are put; keys already
			// present make this an overestimate.
			ensureCapacity(_size+map.size());
			K[] keys=map._set;
			V[] values=map._values;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(map._used[i])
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

			// All three arrays are cleared whole, since keys sit anywhere in them, not in a
			// prefix.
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
		/// 遍历(遍历中不可增删)
		/// </summary>
		public void forEach(Action<K,V> func)
		{
			if(_size==0)
				return;

			K[] keys=_set;
			V[] values=_values;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(_used[i])
				{
					func(keys[i],values[i]);
				}
			}
		}

		/// <summary>
		/// 遍历值(遍历中不可增删)
		/// </summary>
		public void forEachValue(Action<V> func)
		{
			if(_size==0)
				return;

			K[] keys=_set;
			V[] values=_values;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(_used[i])
				{
					func(values[i]);
				}
			}
		}

		/// <summary>
		/// 值列表(槽位倒序)
		/// </summary>
		public SList<V> getValueList()
		{
			SList<V> re=new SList<V>(_size);
			K[] keys=_set;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(_used[i])
				{
					re.add(_values[i]);
				}
			}

			return re;
		}

		/// <summary>
		/// 克隆(浅,值不复制)
		/// </summary>
		public SMap<K,V> clone()
		{
			SMap<K,V> re=new SMap<K,V>();
			re._size=_size;
			re._maxSize=_maxSize;
			// The arrays are copied, so the clone's slots change independently, while the values
			// themselves are not cloned.
			re._set=(K[])_set.Clone();
			re._values=(V[])_values.Clone();
			re._used=(bool[])_used.Clone();
			return re;
		}

		/// <summary>
		/// foreach遍历值(遍历中不可增删)
		/// </summary>
		public IEnumerator<V> GetEnumerator()
		{
			K[] keys=_set;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(_used[i])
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
