/// <summary>
/// Event ids of BaseGuideEvent, sent through the player's dispatch and registPlayerEventListener. The code
/// shows no numbers for them: they are numbered in name order from 29201, a range that no other
/// event class uses, so that no two events share an id.
/// </summary>
public class BaseGuideEvent
{
	public const int GuideBranch=29201;
	
	public const int GuideDIY=29202;
	
	public const int LTEGuide=29203;
}
