/// <summary>
/// Red point ids, refreshed through the red point control. The bag token red point is the one the red
/// point control counts as RedPointType.BagToken.
/// </summary>
public class RedPointConstId
{
	public const int BagToken=RedPointType.BagToken;
}
