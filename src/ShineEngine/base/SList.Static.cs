namespace ShineEngine
{
	/// <summary>
	/// 列表判空工具(SList.isNotEmpty(args))
	/// </summary>
	public static class SList
	{
		/// <summary>
		/// 数组不为null且有元素
		/// </summary>
		public static bool isNotEmpty<T>(T[] arr)
		{
			return arr!=null && arr.Length>0;
		}
	}
}
