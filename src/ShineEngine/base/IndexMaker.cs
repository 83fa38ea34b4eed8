namespace ShineEngine
{
	/// <summary>
	/// 序号生成器(从起始值之后依次加一)
	/// </summary>
	public class IndexMaker
	{
		/// <summary>
		/// 上一个发出的序号
		/// </summary>
		private int _index;

		public IndexMaker():this(0)
		{

		}

		/// <summary>
		/// start为已用到的序号,下一个get返回start+1
		/// </summary>
		public IndexMaker(int start)
		{
			_index=start;
		}

		/// <summary>
		/// 取下一个序号
		/// </summary>
		public int get()
		{
			return ++_index;
		}
	}
}
