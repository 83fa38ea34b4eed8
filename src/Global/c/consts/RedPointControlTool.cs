/// <summary>
/// Gift pack red points. Red point ids, refreshed through the red point control. Where the code shows
/// no number for one, it is numbered from a range that no other red point class uses, so that no two
/// red points share an id.
/// </summary>
public class RedPointControlTool
{
	public const int S_GrowthFund=502101;
}
