/// <summary>
/// Room group owner types. The code shows no numbers for them: they are numbered in order from 1, so
/// that each is distinct and none is 0.
/// </summary>
public class RoomGroupOwner
{
	public const int Walk=1;
}
