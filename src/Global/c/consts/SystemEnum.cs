/// <summary>
/// System function ids. Function ids of several classes meet in the same calls (isFunctionOpen,
/// EnterFunction, the fun event group), so the ones the code shows no number for are numbered in this
/// class's own range from 61701, clear of every literal function id of the code.
/// </summary>
public class SystemEnum
{
	public const int THREE_DAY=TriPeaks.Global.FunctionType.BattlePassLevelKeep;
}
