/// <summary>
/// 货币(按int使用); 货币的值取CurrencyType的同名值, 人民币取商店货币类型的值, 充值取在货币之外的值
/// </summary>
public enum Currency
{
	/// <summary>
	/// 金币
	/// </summary>
	Coin = CurrencyType.Coin,
	
	/// <summary>
	/// 星星
	/// </summary>
	Star = CurrencyType.Star,
	
	/// <summary>
	/// 繁荣度
	/// </summary>
	Prop = CurrencyType.Prosperity,
	
	/// <summary>
	/// 人民币(商店的货币类型shopCurrencyType: 1为金币商店, 2为人民币)
	/// </summary>
	RMB = 2,
	
	/// <summary>
	/// 充值(消耗数据的键)
	/// </summary>
	Charge = 101,
}
