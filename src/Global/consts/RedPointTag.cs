/// <summary>
/// Small amount gift red points. Red point ids, refreshed through the red point control: the small
/// amount box is the dot HRedPointControl counts as RedPointType.SmallAmountGiftPack.
/// </summary>
public class RedPointTag
{
	public const int SMALLAMOUNTBOX=RedPointType.SmallAmountGiftPack;
}
