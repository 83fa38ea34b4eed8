using System.Collections.Generic;
using System.Text;

namespace ShineEngine
{
	/// <summary>
	/// StringBuilder池
	/// </summary>
	public class StringBuilderPool
	{
		/// <summary>
		/// 最多缓存个数
		/// </summary>
		private const int MaxSize=16;

		/// <summary>
		/// 缓存
		/// </summary>
		private static Stack<StringBuilder> _pool=new Stack<StringBuilder>();

		/// <summary>
		/// 取一个空的StringBuilder
		/// </summary>
		public static StringBuilder create()
		{
			lock(_pool)
			{
				if(_pool.Count>0)
					return _pool.Pop();
			}

			return new StringBuilder();
		}

		/// <summary>
		/// 取出字符串并回收
		/// </summary>
		public static string releaseStr(StringBuilder sb)
		{
			string re=sb.ToString();
			sb.Clear();

			lock(_pool)
			{
				if(_pool.Count<MaxSize)
					_pool.Push(sb);
			}

			return re;
		}
	}
}
