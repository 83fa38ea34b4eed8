/// <summary>
/// RoleSkinType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class RoleSkinType
{
	public const int Back=1;
	
	public const int DIALOG=2;
	
	public const int FaceBorder=3;
	
	public const int Front=4;
	
	public const int Head=5;
	
	public const int HeadFrame=6;
	
	public const int OCCLUDER=7;
	
	public const int SCENE=8;
	
	public const int TASK=9;
}
