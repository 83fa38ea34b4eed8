/// <summary>
/// 装饰商店的筛选方式: 下拉框的序号按All起依次对应, None与Has为勾选框的状态
/// </summary>
public enum DecorateShopSortType
{
	/// <summary>
	/// 全部
	/// </summary>
	All,
	
	/// <summary>
	/// 仅可购买
	/// </summary>
	OnlyBuy,
	
	/// <summary>
	/// 仅活动
	/// </summary>
	OnlyActivity,
	
	/// <summary>
	/// 不筛选
	/// </summary>
	None,
	
	/// <summary>
	/// 仅已拥有
	/// </summary>
	Has,
}
