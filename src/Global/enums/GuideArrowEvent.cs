/// <summary>
/// Event ids of GuideArrowEvent, sent through the player's dispatch and registPlayerEventListener. The code
/// shows no numbers for them: they are numbered in name order from 29401, a range that no other
/// event class uses, so that no two events share an id.
/// </summary>
public class GuideArrowEvent
{
	public const int Wzh_ClickEnterNightmarePop=29401;
}
