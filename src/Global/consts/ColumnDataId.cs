/// <summary>
/// 通用货币栏的数据id(HCommonColumnUI.ChangeToDataById)
/// </summary>
public static class ColumnDataId
{
	/// <summary>
	/// 小游戏活动栏
	/// </summary>
	public const int column_active_minigame = 1;
}
