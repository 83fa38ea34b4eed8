namespace ShineEngine
{
	/// <summary>
	/// 通用工具(牌局代码以别名引用)
	/// </summary>
	public static class CommonUtil
	{
	}
}
