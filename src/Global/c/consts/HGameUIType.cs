/// <summary>
/// UI logic ids of the gift pack group pages. The code shows no numbers for them: they are numbered in
/// order from 1, so that each is distinct and none is 0.
/// </summary>
public class HGameUIType
{
	public const int GiftPack_Group_FreeAd=1;
	
	public const int GiftPack_Group_GiftBag=2;
	
	public const int GiftPack_Group_GiftPackage1=3;
}
