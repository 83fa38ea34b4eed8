/// <summary>
/// Keys of the player's kept ints (system.saveKeepInt/getKeepInt). The code shows no numbers for them:
/// they are numbered from a range that no other key class uses, so that no two keys collide.
/// </summary>
public class KeyType
{
	public const int NoobActivityWaitSettled1=502701;
	
	public const int NoobActivityWaitSettled2=502702;
}
