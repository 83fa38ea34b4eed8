/// <summary>
/// Red point ids of RedPointWorkT, refreshed through the red point control. The limited time pass level
/// dot is the one HRedPointControl counts for function 524 (RedPointType.AccurateRecomm).
/// </summary>
public class RedPointWorkT
{
	public const int WorkThirteenUpdate=RedPointType.AccurateRecomm;
}
