/// <summary>
/// Keys of the player's kept ints (system.saveKeepInt/getKeepInt). The code shows no numbers for them:
/// they are numbered from a range that no other key class uses, so that no two keys collide.
/// </summary>
public enum SaveKeepGlobal
{
	ThreeClear_Guide1=500101,
	
	ThreeClear_Guide2=500102,
	
	ThreeClear_Guide3=500103,
	
	ThreeClear_Guide4=500104,
	
	ThreeClear_Guide5=500105,
}
