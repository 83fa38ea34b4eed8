namespace ShineEngine
{
	/// <summary>
	/// 消息绑定工具(请求ID->该请求绑定的回复消息ID组,子类在构造函数里设offSet和list)
	/// </summary>
	public class MessageBindTool
	{
		/// <summary>
		/// 消息ID偏移(list[0]对应的消息ID)
		/// </summary>
		protected int offSet;

		/// <summary>
		/// 绑定组(未绑定的为null)
		/// </summary>
		protected int[][] list;

		/// <summary>
		/// 消息ID偏移
		/// </summary>
		public int getOffSet()
		{
			return offSet;
		}

		/// <summary>
		/// 绑定组
		/// </summary>
		public int[][] getList()
		{
			return list;
		}
	}
}
