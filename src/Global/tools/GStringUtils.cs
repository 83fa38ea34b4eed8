/// <summary>
/// 字符串工具
/// </summary>
public static class GStringUtils
{
	/// <summary>
	/// 截取前len个字符(不足len时原样返回)
	/// </summary>
	public static string cutStringByLen(string str,int len)
	{
		if(str==null || str.Length<=len)
		{
			return str;
		}
		
		return str.Substring(0,len);
	}
}
