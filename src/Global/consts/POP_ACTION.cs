/// <summary>
/// Pop-up action types of the window manager. The code shows no numbers for them: they are numbered in
/// order from 1, so that each is distinct and none is 0.
/// </summary>
public class POP_ACTION
{
	public const int ACTION_TASK_48HOUR=1;
}
