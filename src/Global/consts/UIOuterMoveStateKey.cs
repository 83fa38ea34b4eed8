/// <summary>
/// Move states of the outer screen (HGameOuterUI.changeMoveState): show is the inner layout (2),
/// bottom-hide the layout that moves the bottom items out (10, HStateMoveOuter).
/// </summary>
public class UIOuterMoveStateKey
{
	public const int SHOW=2;
	
	public const int BOTTOM_HIDE=10;
}
