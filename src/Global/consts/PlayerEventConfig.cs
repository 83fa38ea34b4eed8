/// <summary>
/// Player events. LastWinPart dispatches 554 after a score stage reward is received and 630 after
/// the shown task reward closes; the UI close event is the one of PlayerEventKey (argument: the UI id).
/// </summary>
public class PlayerEventConfig
{
	/// <summary>
	/// A UI closed (argument: the UI id)
	/// </summary>
	public const int UI_CLOSE=PlayerEventKey.UIClose;

	/// <summary>
	/// Last win: a score stage reward was received
	/// </summary>
	public const int LAST_WIN_SCORE_REFRESH=554;

	/// <summary>
	/// Last win: the task reward was shown and closed
	/// </summary>
	public const int LAST_WIN_TASK_REFRESH=630;
}
