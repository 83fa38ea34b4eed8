/// <summary>
/// dlc的状态(DlcPart.DlcStatus)
/// </summary>
public static class DlcConstData
{
	/// <summary>
	/// 未解锁(没有记录)
	/// </summary>
	public const int DlcLockState = 0;
	
	/// <summary>
	/// 已解锁
	/// </summary>
	public const int DlcUnlockState = 1;
	
	/// <summary>
	/// 已完成(已领奖)
	/// </summary>
	public const int DlcFinishState = 2;
}
