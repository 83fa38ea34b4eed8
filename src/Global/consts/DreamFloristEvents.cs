/// <summary>
/// Dream florist events, sent through the player's dispatch: the ids the dream florist UI listens to
/// for plant, harvest, order refresh, order complete, water use and reward (722..727).
/// </summary>
public static class DreamFloristEvents
{
	/// <summary>
	/// 种花(参数为花盆id)
	/// </summary>
	public const int FloristPlantFlower = 722;
	
	/// <summary>
	/// 收花(参数为花盆id组)
	/// </summary>
	public const int FloristHarvestFlower = 723;
	
	/// <summary>
	/// 刷新订单
	/// </summary>
	public const int FloristRefreshOrder = 724;
	
	/// <summary>
	/// 完成订单(参数为订单id)
	/// </summary>
	public const int FloristCompleteOrder = 725;
	
	/// <summary>
	/// 浇水奖励(参数为花盆id与水滴数)
	/// </summary>
	public const int FloristBonusJuice = 726;
	
	/// <summary>
	/// 领取奖励
	/// </summary>
	public const int FloristClaimReward = 727;
}
