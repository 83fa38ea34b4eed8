/// <summary>
/// 礼包功能的类型
/// </summary>
public static class FuncConst
{
	/// <summary>
	/// 礼包1
	/// </summary>
	public const int GiftPackage1 = 1;
	
	/// <summary>
	/// 礼包2
	/// </summary>
	public const int GiftBag_2 = 2;
}
