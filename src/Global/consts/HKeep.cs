/// <summary>
/// Keys of the player's kept ints (system.saveKeepInt/getKeepInt). The code shows no numbers for them:
/// they are numbered from a range that no other key class uses, so that no two keys collide.
/// </summary>
public class HKeep
{
	public const int THREE_DAY_EVENT_GUIDE_KEY=502401;
}
