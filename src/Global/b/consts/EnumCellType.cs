/// <summary>
/// 关卡的使用类型(levelData.useType)
/// </summary>
public static class EnumCellType
{
	/// <summary>
	/// 野餐
	/// </summary>
	public const int PICNIC = 1;
	
	/// <summary>
	/// 赛跑
	/// </summary>
	public const int RACING = 2;
}
