/// <summary>
/// 梦幻花店的玩家事件
/// </summary>
public static class DreamFloristEvents
{
	/// <summary>
	/// 种花(参数为花盆id)
	/// </summary>
	public const int FloristPlantFlower = 9007;
	
	/// <summary>
	/// 收花(参数为花盆id组)
	/// </summary>
	public const int FloristHarvestFlower = 9008;
	
	/// <summary>
	/// 刷新订单
	/// </summary>
	public const int FloristRefreshOrder = 9009;
	
	/// <summary>
	/// 完成订单(参数为订单id)
	/// </summary>
	public const int FloristCompleteOrder = 9010;
	
	/// <summary>
	/// 浇水奖励(参数为花盆id与水滴数)
	/// </summary>
	public const int FloristBonusJuice = 9011;
	
	/// <summary>
	/// 领取奖励
	/// </summary>
	public const int FloristClaimReward = 9012;
}
