/// <summary>
/// 通用货币栏的数据id(HCommonColumnUI.ChangeToDataById)
/// </summary>
public static class CommonColumnType
{
	/// <summary>
	/// 建筑
	/// </summary>
	public const int Building = 1;
}
