/// <summary>
/// UI events. Event ids sent through the player's dispatch and listened to with
/// addListener/registPlayerEventListener. The UI hide is the number the UI control dispatches when a UI
/// hides (414).
/// </summary>
public class UIEventType
{
	public const int UIHide=414;
}
