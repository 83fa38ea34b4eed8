/// <summary>
/// UI logic ids of the bag pages. UI logic ids (GameUILogicBase.construct, UILogicConfig keys) of
/// several classes meet there; the code shows no number for these, so they take their own range from
/// 1081, clear of each other and of the literal logic ids (33..63) of the code.
/// </summary>
public class UIPartID
{
	public const int BagGroupTokenUI=1081;
}
