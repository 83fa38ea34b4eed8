/// <summary>
/// 全局定义
/// </summary>
public static class GlobalDefine
{
	/// <summary>
	/// 功能id. Function ids of several classes meet in the same calls (EnterFunction, the fun event
	/// group); these show no number and are numbered in their own range from 62101, clear of every
	/// literal function id of the code.
	/// </summary>
	public static class FunctionType
	{
		/// <summary>
		/// 成长基金
		/// </summary>
		public const int GrowthFund=62101;
		
		/// <summary>
		/// 世界礼包4
		/// </summary>
		public const int GiftPackage4World1=62102;
	}
	
	/// <summary>
	/// 商店的货币类型(shopCurrencyType: 1为金币商店, 2为人民币)
	/// </summary>
	public static class GShopCurrencyType
	{
		/// <summary>
		/// 人民币
		/// </summary>
		public const int rmb=2;
	}
}
