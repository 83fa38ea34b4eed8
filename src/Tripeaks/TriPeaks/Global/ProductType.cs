namespace TriPeaks.Global
{
	/// <summary>
	/// Product (billing point) ways: the way argument of addCurrency for a reward a product gives. The
	/// code shows no number, so this class takes its own range from 82501, clear of every other way class
	/// and of the code's literal ways (101..387). It lives here, beside ConstData's item ways, so that it
	/// does not hide UnityEngine.Purchasing.ProductType from the global namespace.
	/// </summary>
	public static class ProductType
	{
		/// <summary>
		/// 扭蛋(砸蛋)活动:关卡连胜四叶草换来的代币
		/// </summary>
		public const int GashaponReward=82501;
	}
}
