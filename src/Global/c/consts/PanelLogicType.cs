/// <summary>
/// UI logic ids of the community panels. The code shows no numbers for them: they are numbered in order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class PanelLogicType
{
	public const int CommunityCreateJoin=1;
}
