/// <summary>
/// 活动id
/// </summary>
public static class ConstActivity
{
	/// <summary>
	/// 集卡活动
	/// </summary>
	public const int cardCollect = 1;
	
	/// <summary>
	/// 宝石合成活动(HJewelMergeUI的活动id)
	/// </summary>
	public const int jewelMerge = 496;
	
	/// <summary>
	/// 晚宴合成活动(HDinnerPartyMergeUI的活动id)
	/// </summary>
	public const int dinnerPartyMerge = 514;
}
