/// <summary>
/// Keep keys of the three-clear guides. ThreeClearPart.CheckCanGuide accepts only its five guide
/// keys (SaveKeepGlobal.ThreeClear_Guide1..5); the code uses 792001 for the join screen guide and
/// 792003 for the victory guide, so these three are the remaining keys in the order a player meets
/// them: level 1, level 2, the first time-limited level.
/// </summary>
public class GuideCMDConfig
{
	/// <summary>
	/// Guide on opening level 1
	/// </summary>
	public const int OPEN_LV1=792002;

	/// <summary>
	/// Guide on opening level 2
	/// </summary>
	public const int OPEN_LV2=792004;

	/// <summary>
	/// Guide on the first time-limited level
	/// </summary>
	public const int BEGIN_LIMITED=792005;
}
