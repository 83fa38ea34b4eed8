/// <summary>
/// 活动id Activity ids of several classes meet in the same calls (checkCanJoinActivity,
/// GActivityConfig.getG, joinFunc), so the ones the code shows no number for are numbered in this
/// class's own range from 70201, clear of every literal activity id of the code.
/// </summary>
public static class ConstActivity
{
	/// <summary>
	/// 集卡活动
	/// </summary>
	public const int cardCollect = 70201;
	
	/// <summary>
	/// 宝石合成活动(HJewelMergeUI的活动id)
	/// </summary>
	public const int jewelMerge = 496;
	
	/// <summary>
	/// 晚宴合成活动(HDinnerPartyMergeUI的活动id)
	/// </summary>
	public const int dinnerPartyMerge = 514;
}
