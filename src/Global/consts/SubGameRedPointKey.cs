/// <summary>
/// Red point ids, refreshed through the red point control. The sub game red point is the one the red
/// point control counts as RedPointType.SubGame.
/// </summary>
public class SubGameRedPointKey
{
	public const int SubGame=RedPointType.SubGame;
}
