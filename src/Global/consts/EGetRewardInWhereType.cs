/// <summary>
/// 奖励展示界面(HAwesomeSkinUI)的展示类型,即其打开参数的第一个(1至4为角色皮肤类型)
/// </summary>
public static class EGetRewardInWhereType
{
	/// <summary>
	/// 进关界面解锁道具的奖励:带锁和"Lv 解锁等级"的卡面,播放解锁动画(HAwesomeSkinUI的类型5)
	/// </summary>
	public const int getEnterLevelBlockReward=5;
}
