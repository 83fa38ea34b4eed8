/// <summary>
/// Event ids of EventConsts, sent through the player's dispatch and registPlayerEventListener. The code
/// shows no numbers for them: they are numbered in name order from 27001, a range that no other
/// event class uses, so that no two events share an id.
/// </summary>
public class EventConsts
{
	public const int CloseTipsUI=27001;
	
	public const int LanguageChanged=27002;
}
