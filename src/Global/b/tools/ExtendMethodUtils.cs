/// <summary>
/// 扩展的通用方法
/// </summary>
public static class ExtendMethodUtils
{
	/// <summary>
	/// 字符串是否为null或空
	/// </summary>
	public static bool isEmpty(string str)
	{
		return string.IsNullOrEmpty(str);
	}
}
