/// <summary>
/// 功能id
/// </summary>
public static class FunctionGroupType
{
	/// <summary>
	/// 繁荣度排行
	/// </summary>
	public const int kProsperityRank = 1;
}
