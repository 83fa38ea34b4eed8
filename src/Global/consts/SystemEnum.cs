/// <summary>
/// System function ids. The three-day gift is the function its part (ContinuousLevelPart) keeps it under,
/// FunctionType.BattlePassLevelKeep.
/// </summary>
public class SystemEnum
{
	public const int THREE_DAY=TriPeaks.Global.FunctionType.BattlePassLevelKeep;
}
