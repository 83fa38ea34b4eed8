/// <summary>
/// Game prop use types (GamePropPart.useOneProp): the end-ad prop is 111, the one the battle pass shop
/// uses for the same extra-cards step.
/// </summary>
public class PropEnum
{
	public const int END_AD_REVOME=111;
}
