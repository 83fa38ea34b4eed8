using System;

namespace ShineEngine
{
	/// <summary>
	/// int队列(环形数组)
	/// </summary>
	public class IntQueue
	{
		/// <summary>
		/// 环形数组
		/// </summary>
		private int[] _values;
		/// <summary>
		/// 队头下标
		/// </summary>
		private int _start=0;
		/// <summary>
		/// 个数
		/// </summary>
		private int _size=0;

		public IntQueue():this(4)
		{

		}

		public IntQueue(int capacity)
		{
			_values=new int[capacity>0 ? capacity : 4];
		}

		/// <summary>
		/// 个数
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
		/// 加到队尾
		/// </summary>
		public void offer(int value)
		{
			if(_size==_values.Length)
			{
				int[] values=new int[_values.Length<<1];

				for(int i=0;i<_size;++i)
				{
					values[i]=_values[(_start+i) % _values.Length];
				}

				_values=values;
				_start=0;
			}

			_values[(_start+_size) % _values.Length]=value;
			++_size;
		}

		/// <summary>
		/// 取出队头(空时为0)
		/// </summary>
		public int poll()
		{
			if(_size==0)
				return 0;

			int re=_values[_start];
			_start=(_start+1) % _values.Length;
			--_size;
			return re;
		}

		/// <summary>
		/// 从队头数第index个
		/// </summary>
		public int get(int index)
		{
			if(index<0 || index>=_size)
			{
				throw new ArgumentOutOfRangeException("index","下标越界:"+index+",个数:"+_size);
			}

			return _values[(_start+index) % _values.Length];
		}
	}
}
