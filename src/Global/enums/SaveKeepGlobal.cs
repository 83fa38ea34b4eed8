/// <summary>
/// Keys of the player's kept ints (system.saveKeepInt/getKeepInt). The mini game join and victory UIs
/// check and save the first and third guide as 792001 and 792003; the five guides are 792001..792005.
/// </summary>
public enum SaveKeepGlobal
{
	ThreeClear_Guide1=792001,
	
	ThreeClear_Guide2=792002,
	
	ThreeClear_Guide3=792003,
	
	ThreeClear_Guide4=792004,
	
	ThreeClear_Guide5=792005,
}
