/*
 * Array and list copy helpers; arrayPutAll overlays the non-null elements of one array onto
 * another by index.
 */
using System;

namespace ShineEngine
{
	/// <summary>
	/// 对象工具
	/// </summary>
	public static class ObjectUtils
	{
		/// <summary>
		/// 把数组b中非空的元素按下标放入数组a(a不够长时扩到b的长度),返回结果数组(a为空时为b的拷贝)
		/// </summary>
		public static T[] arrayPutAll<T>(T[] a,T[] b)
		{
			if(b==null)
				return a;

			if(a==null)
			{
				T[] copy=new T[b.Length];
				Array.Copy(b,copy,b.Length);
				return copy;
			}

			T[] re=a;

			// Only when b is longer is a new array made; otherwise a is modified in place and
			// returned.
			if(b.Length>a.Length)
			{
				re=new T[b.Length];
				Array.Copy(a,re,a.Length);
			}

			for(int i=0;i<b.Length;++i)
			{
				if(b[i]!=null)
					re[i]=b[i];
			}

			return re;
		}

		/// <summary>
		/// 把SList拷贝成新的SList(浅拷贝,元素不复制)
		/// </summary>
		public static SList<T> sListCopyToSLst<T>(SList<T> list)
		{
			return list.clone();
		}
	}
}
