/// <summary>
/// Types of the Facebook game events (FbEventLog.Log_fb_event). The code shows no numbers for them:
/// they are numbered in name order from 42101, a range that no other event type uses.
/// </summary>
public class FbEventConfig
{
	/// <summary>
	/// A puzzle reward was received
	/// </summary>
	public const int GETpuzzle_reward=42101;
}
