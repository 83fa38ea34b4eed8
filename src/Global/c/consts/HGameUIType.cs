/// <summary>
/// UI logic ids of the gift pack group pages. UI logic ids (GameUILogicBase.construct, UILogicConfig
/// keys) of several classes meet there; the code shows no number for these, so they take their own
/// range from 1031, clear of each other and of the literal logic ids (33..63) of the code.
/// </summary>
public class HGameUIType
{
	public const int GiftPack_Group_FreeAd=1031;
	
	public const int GiftPack_Group_GiftBag=1032;
	
	public const int GiftPack_Group_GiftPackage1=1033;
}
