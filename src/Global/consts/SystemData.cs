/// <summary>
/// Keys of the player's kept ints (system.saveKeepInt/getKeepInt). The code shows no numbers for them:
/// they are numbered from a range that no other key class uses, so that no two keys collide.
/// </summary>
public class SystemData
{
	public const int NEW_ROLL_STATION_UNLOCK=502901;
}
