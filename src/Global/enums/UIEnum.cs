/// <summary>
/// UIEnum constants. UI logic ids (GameUILogicBase.construct, UILogicConfig keys) of several classes
/// meet there; the code shows no number for these, so they take their own range from 1021, clear of
/// each other and of the literal logic ids (33..63) of the code.
/// </summary>
public class UIEnum
{
	public const int AdventureEnergyGiftPack=1021;
	
	public const int AdventureEnergyTask=1022;
}
