/// <summary>
/// 红点id(RedPointControl的id)
/// </summary>
public static class GRedPointType
{
	/// <summary>
	/// 新大富翁
	/// </summary>
	public const int MONOPOLYNEW = 901;
	
	/// <summary>
	/// 新大富翁碎片
	/// </summary>
	public const int MonoplynNewFrag = 902;
}
