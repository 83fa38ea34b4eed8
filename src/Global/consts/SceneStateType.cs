/// <summary>
/// States of the game state machine: the main (lobby) state is 1.
/// </summary>
public class SceneStateType
{
	public const int Main=1;
}
