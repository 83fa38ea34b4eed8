/*
 * Hash set with the same open-addressing layout as the map: keys and a used flag per slot, linear
 * probing from the hashed slot, doubling once half the slots hold keys, and backward-shift
 * deletion so no removal markers are needed. add reports whether the key was new through the sign
 * of the insert result. Iteration, toArray and the serialized string all run from the highest slot
 * down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace ShineEngine
{
	/// <summary>
	/// 对象集合
	/// 开放寻址(线性探测)哈希,getKeys()为槽位数组,空槽位的键为默认值(引用类型为null)
	/// </summary>
	public class SSet<K>:BaseHash,IEnumerable<K>
	{
		/// <summary>
		/// 键槽位
		/// </summary>
		private K[] _set;
		/// <summary>
		/// 槽位是否有键
		/// </summary>
		private bool[] _used;

		public SSet()
		{
			init(countCapacity(0));
		}

		/// <summary>
		/// 按容量建槽位
		/// </summary>
		private void init(int capacity)
		{
			// Capacity halves into the key limit, keeping at least one unused slot to stop every
			// probe loop.
			_maxSize=capacity>>1;
			_set=new K[capacity];
			_used=new bool[capacity];
		}

		/// <summary>
		/// 键的槽位
		/// </summary>
		private static int hashIndex(K key,int mask)
		{
			int h=EqualityComparer<K>.Default.GetHashCode(key)*-1640531527;
			return (h^(h>>16)) & mask;
		}

		/// <summary>
		/// 键所在槽位(-1为没有)
		/// </summary>
		private int indexOf(K key)
		{
			// Null is never stored, so lookup answers absent without hashing it.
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
		/// 扩到新容量并重放所有键
		/// </summary>
		private void rehash(int capacity)
		{
			K[] keys=_set;
			bool[] used=_used;

			init(capacity);

			K[] nKeys=_set;
			bool[] nUsed=_used;
			int mask=nKeys.Length-1;
			int index;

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

			// The size check happens only for a new key; an existing key returns its slot without
			// growth.
			if(_size>=_maxSize)
			{
				rehash(keys.Length<<1);
				return insertIndex(key);
			}

			keys[index]=key;
			_used[index]=true;
			++_size;
			// Negative return means new: slot 0 becomes -1, slot 3 becomes -4; add only checks the
			// sign.
			return -index-1;
		}

		/// <summary>
		/// 清空槽位并把后面同簇的键前移
		/// </summary>
		private void removeIndex(int index)
		{
			K[] keys=_set;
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
					free=j;
				}
			}

			keys[free]=default(K);
			_used[free]=false;
			--_size;
		}

		/// <summary>
		/// 添加(已有返回false)
		/// </summary>
		public bool add(K key)
		{
			// True only when insertIndex claimed a new slot, meaning the key was absent.
			return insertIndex(key)<0;
		}

		/// <summary>
		/// 添加多个
		/// </summary>
		public void addAll(params K[] keys)
		{
			// A null keys array throws here, and a null element throws in insertIndex.
			foreach(K k in keys)
			{
				add(k);
			}
		}

		/// <summary>
		/// 是否包含键
		/// </summary>
		public bool contains(K key)
		{
			return indexOf(key)>=0;
		}

		/// <summary>
		/// 移除键(没有返回false)
		/// </summary>
		public bool remove(K key)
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
			if(_size==0)
				return;

			_size=0;
			Array.Clear(_set,0,_set.Length);
			Array.Clear(_used,0,_used.Length);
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
		public void forEach(Action<K> func)
		{
			if(_size==0)
				return;

			K[] keys=_set;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(_used[i])
				{
					func(keys[i]);
				}
			}
		}

		/// <summary>
		/// 转成数组(槽位倒序)
		/// </summary>
		public K[] toArray()
		{
			// The result has exactly _size entries because each used slot is copied once.
			K[] re=new K[_size];
			K[] keys=_set;
			int n=0;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(_used[i])
				{
					re[n++]=keys[i];
				}
			}

			return re;
		}

		/// <summary>
		/// 序列化成以separator分隔的字符串(顺序同toArray;空集合为空串)
		/// </summary>
		public string SerializeSplitEx(char separator)
		{
			// The builder comes from StringBuilderPool and the result of releaseStr is returned;
			// elements are appended with StringBuilder's default formatting.
			StringBuilder sb=StringBuilderPool.create();
			K[] keys=toArray();

			for(int i=0;i<keys.Length;++i)
			{
				if(i>0)
					sb.Append(separator);

				sb.Append(keys[i]);
			}

			return StringBuilderPool.releaseStr(sb);
		}

		/// <summary>
		/// foreach遍历键(遍历中不可增删)
		/// </summary>
		public IEnumerator<K> GetEnumerator()
		{
			K[] keys=_set;

			for(int i=keys.Length-1;i>=0;--i)
			{
				if(_used[i])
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
