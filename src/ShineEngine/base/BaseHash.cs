namespace ShineEngine
{
	/// <summary>
	/// 哈希容器基类(尺寸,清空,扩容)
	/// </summary>
	public abstract class BaseHash
	{
		/// <summary>
		/// 项数
		/// </summary>
		protected int _size=0;
		/// <summary>
		/// 不扩容时最多的项数(槽位数的一半)
		/// </summary>
		protected int _maxSize;

		/// <summary>
		/// 项数
		/// </summary>
		public int size()
		{
			return _size;
		}

		/// <summary>
		/// 项数
		/// </summary>
		public int length()
		{
			return _size;
		}

		/// <summary>
		/// 项数
		/// </summary>
		public int Count
		{
			get {return _size;}
		}

		/// <summary>
		/// 是否为空
		/// </summary>
		public bool isEmpty()
		{
			return _size==0;
		}

		/// <summary>
		/// 清空
		/// </summary>
		public abstract void clear();

		/// <summary>
		/// 确保能放下capacity个项而不扩容
		/// </summary>
		public abstract void ensureCapacity(int capacity);

		/// <summary>
		/// 放下n个项需要的槽位数(2的幂,至少为n的两倍)
		/// </summary>
		protected static int countCapacity(int n)
		{
			int re=4;

			while((re>>1)<n)
			{
				re<<=1;
			}

			return re;
		}
	}
}
