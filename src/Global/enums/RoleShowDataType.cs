/// <summary>
/// RoleShowDataType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class RoleShowDataType
{
	public const int Floor=1;
	
	public const int FrameID=2;
	
	public const int LevelLevel=3;
	
	public const int platformAvatar=4;
	
	public const int PortraitID=5;
}
