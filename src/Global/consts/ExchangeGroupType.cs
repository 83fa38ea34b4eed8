/// <summary>
/// 兑换表的组(GExchangeConfig.getGExchangeConfigList的组id)
/// </summary>
public static class ExchangeGroupType
{
	/// <summary>
	/// 物品皮肤
	/// </summary>
	public const int ItemSkinNormal = 1;
	
	/// <summary>
	/// 物品皮肤碎片
	/// </summary>
	public const int ItemSkinFragment = 2;
}
