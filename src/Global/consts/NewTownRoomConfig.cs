/// <summary>
/// Rooms of the new town that give rewards. NewTownControl names rooms 1 and 2 as the only ones
/// that ask for a reward and aims the camera between them.
/// </summary>
public class NewTownRoomConfig
{
	/// <summary>
	/// First reward room
	/// </summary>
	public const int FirstRoomId=1;

	/// <summary>
	/// Second reward room
	/// </summary>
	public const int SecondRoomId=2;
}
