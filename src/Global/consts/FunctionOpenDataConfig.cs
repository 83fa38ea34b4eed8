/// <summary>
/// Red points of opened functions. The wardrobe dot is the one HRedPointControl counts from
/// wardrobe.HasRedPoint.
/// </summary>
public class FunctionOpenDataConfig
{
	/// <summary>
	/// Wardrobe
	/// </summary>
	public const int WARDROBE_OPEN=RedPointType.Wardrobe;
}
