using System.Text;

namespace ShineEngine
{
	/// <summary>
	/// 数据文本写入器(toDataString用,带缩进)
	/// </summary>
	public class DataWriter
	{
		/// <summary>
		/// 文本
		/// </summary>
		public StringBuilder sb=new StringBuilder();

		/// <summary>
		/// 当前缩进层数
		/// </summary>
		private int _off=0;

		/// <summary>
		/// 写当前缩进
		/// </summary>
		public void writeTabs()
		{
			for(int i=0;i<_off;++i)
			{
				sb.Append('\t');
			}
		}

		/// <summary>
		/// 写换行
		/// </summary>
		public void writeEnter()
		{
			sb.Append('\n');
		}

		/// <summary>
		/// 写左大括号并换行,缩进加一层
		/// </summary>
		public void writeLeftBrace()
		{
			writeTabs();
			sb.Append('{');
			writeEnter();
			++_off;
		}

		/// <summary>
		/// 缩进减一层,写右大括号(不换行)
		/// </summary>
		public void writeRightBrace()
		{
			if(_off>0)
				--_off;

			writeTabs();
			sb.Append('}');
		}

		/// <summary>
		/// 清空
		/// </summary>
		public void clear()
		{
			sb.Clear();
			_off=0;
		}

		/// <summary>
		/// 取出文本并清空
		/// </summary>
		public string releaseStr()
		{
			string re=sb.ToString();
			clear();
			return re;
		}
	}
}
