/// <summary>
/// Event ids of EventConsts, sent through the player's dispatch and registPlayerEventListener. Where the
/// code listens to or dispatches the same event under a literal id (the same handler is registered
/// under it elsewhere: currency 7, items 70, language 78, red points 11, ...), the event takes that id;
/// the others show no number and are numbered in name order from 27001, a range that no other event
/// class uses.
/// </summary>
public class EventConsts
{
	public const int CloseTipsUI=414;
	
	public const int LanguageChanged=78;
}
