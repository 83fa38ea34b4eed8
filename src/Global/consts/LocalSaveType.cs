/// <summary>
/// Keys of the player's kept ints (system.saveKeepInt/getKeepInt). The code shows no numbers for them:
/// they are numbered from a range that no other key class uses, so that no two keys collide.
/// </summary>
public class LocalSaveType
{
	public const int Int_PigSavingPotCurrentNum=502801;
	
	public const int Int_PigSavingPotLastPotId=502802;
}
