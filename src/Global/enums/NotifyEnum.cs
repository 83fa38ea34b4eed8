/// <summary>
/// Notify events dispatched on the player (cast to int). The code shows no numbers: they are numbered
/// from a range that no other event class uses.
/// </summary>
public enum NotifyEnum
{
	GAME_PROP_ADD=500601,
}
