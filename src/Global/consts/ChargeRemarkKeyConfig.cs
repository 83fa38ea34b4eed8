/// <summary>
/// Types of the charge remark keys (GChargeRemarkKeyConfig). The code uses 1 (NPC branch) and 3
/// (double recharge); these follow in name order from 4.
/// </summary>
public class ChargeRemarkKeyConfig
{
	/// <summary>
	/// Charm trial: the level id
	/// </summary>
	public const int CharmTrialParamLevelId=4;

	/// <summary>
	/// Charm trial: the gift id
	/// </summary>
	public const int CharmTrialParamType=5;
}
