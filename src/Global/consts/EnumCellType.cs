/// <summary>
/// 关卡的使用类型(levelData.useType). The code shows no numbers for them: they take 221 and 222, clear of
/// every literal use type and of GameType.
/// </summary>
public static class EnumCellType
{
	/// <summary>
	/// 野餐
	/// </summary>
	public const int PICNIC = 221;
	
	/// <summary>
	/// 赛跑
	/// </summary>
	public const int RACING = 222;
}
