/// <summary>
/// Community red points. Red point ids, refreshed through the red point control: the new message dot
/// is the one HRedPointControl counts as RedPointType.Community.
/// </summary>
public class ModuleRedPoint
{
	public const int CommunityHaveNewMessage=RedPointType.Community;
}
