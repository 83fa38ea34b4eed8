/// <summary>
/// rmb商店的商品类型(GRmbShopConfig.type)
/// </summary>
public static class ERmbShopType
{
	/// <summary>
	/// 皮肤物品
	/// </summary>
	public const int SkinItem = 1;
}
