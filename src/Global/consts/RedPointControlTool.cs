/// <summary>
/// Gift pack red points. Red point ids, refreshed through the red point control: the growth fund dot
/// is red point 50, which the store part refreshes when a growth fund reward is taken.
/// </summary>
public class RedPointControlTool
{
	public const int S_GrowthFund=50;
}
