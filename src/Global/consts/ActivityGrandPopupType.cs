/// <summary>
/// 活动大奖弹窗的方式(GActivityGrandRewardConfig.popupType)
/// </summary>
public static class ActivityGrandPopupType
{
	/// <summary>
	/// 首次打开时弹出
	/// </summary>
	public const int FirstOpen = 1;
	
	/// <summary>
	/// 首次打开时弹出, 之后每天首次打开弹出
	/// </summary>
	public const int FirstOpen_ThirdOpen = 2;
	
	/// <summary>
	/// 第三次打开时弹出
	/// </summary>
	public const int ThirdOpen = 3;
	
	/// <summary>
	/// 第二次起每天首次打开时弹出
	/// </summary>
	public const int SecondOpen_LastLoginExpired = 4;
}
