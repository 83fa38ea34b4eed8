/// <summary>
/// Move states of the outer screen (HGameOuterUI.changeMoveState): locking shows the outer layout (3,
/// all items moved out, as while levels are entered), unlocking the inner layout (2, the shown screen),
/// and no-scroll is a code that HMoveCtrl lists no layout for, so it gets the inner layout.
/// </summary>
public class MoveState
{
	public const int MOVE_STATE_UNLOCK=2;
	
	public const int MOVE_STATE_LOCK=3;
	
	public const int NOSCROLL=5;
}
