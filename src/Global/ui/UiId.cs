/// <summary>
/// UI ids passed to the award-item screen. The code shows no numbers for them: they are numbered in
/// order from 1, so that each is distinct and none is 0.
/// </summary>
public class UiId
{
	public const int BattlePassMainView=1;
}
