/// <summary>
/// Event ids of GGuideEvent, sent through the player's dispatch and registPlayerEventListener. The code
/// shows no numbers for them: they are numbered in name order from 29101, a range that no other
/// event class uses, so that no two events share an id.
/// </summary>
public class GGuideEvent
{
	public const int OpenLifeChip=29101;
}
