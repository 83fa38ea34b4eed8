/// <summary>
/// UI logic ids of the community panels. UI logic ids (GameUILogicBase.construct, UILogicConfig keys)
/// of several classes meet there; the code shows no number for these, so they take their own range from
/// 1041, clear of each other and of the literal logic ids (33..63) of the code.
/// </summary>
public class PanelLogicType
{
	public const int CommunityCreateJoin=1041;
}
