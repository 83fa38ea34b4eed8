/// <summary>
/// Event ids of GuideEvent, sent through the player's dispatch and registPlayerEventListener. The code
/// shows no numbers for them: they are numbered in name order from 29001, a range that no other
/// event class uses, so that no two events share an id.
/// </summary>
public class GuideEvent
{
	public const int CLIENT_SHOW_LOGIN_NOTICE_SEC=29001;
	
	public const int CommunityTaskInfo=29002;
	
	public const int PABoardShow=29003;
}
