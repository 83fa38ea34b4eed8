/// <summary>
/// States of the game state machine as the outer screen checks them: the big map is the lobby state,
/// which the state machine registers as 1.
/// </summary>
public class State
{
	public const int BIG=1;
}
