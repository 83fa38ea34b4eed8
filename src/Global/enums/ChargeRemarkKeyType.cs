/// <summary>
/// 充值备注的键类型(GChargeRemarkKeyConfig, 按int使用)
/// </summary>
public enum ChargeRemarkKeyType
{
	/// <summary>
	/// npc支线
	/// </summary>
	NpcBranch = 1,
}
