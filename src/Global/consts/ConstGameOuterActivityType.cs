/// <summary>
/// 主界面外活动的活动id
/// </summary>
public static class ConstGameOuterActivityType
{
	/// <summary>
	/// 活动29
	/// </summary>
	public const int TYPE_29 = 29;
	
	/// <summary>
	/// 活动423
	/// </summary>
	public const int TYPE_423 = 423;
	
	/// <summary>
	/// 活动425
	/// </summary>
	public const int TYPE_425 = 425;
	
	/// <summary>
	/// 活动445
	/// </summary>
	public const int TYPE_445 = 445;
	
	/// <summary>
	/// 活动539
	/// </summary>
	public const int TYPE_539 = 539;
}
