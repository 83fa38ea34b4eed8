/// <summary>
/// 通用货币栏的栏位类型(HCommonColumnUI.ChangeToCurrency)
/// </summary>
public static class CommonColumnConst
{
	/// <summary>
	/// 附加栏4
	/// </summary>
	public const int COMMON_COLUMN_EXTRA4 = 4;
}
