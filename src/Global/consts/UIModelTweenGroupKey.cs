/// <summary>
/// Tween group ids of a UI model. The code shows no numbers for them: they are numbered in order from
/// 1, so that each is distinct and none is 0.
/// </summary>
public class UIModelTweenGroupKey
{
	public const int PosUp=1;
	
	public const int UpDownMoveHook=2;
}
