/// <summary>
/// RoleSkinType constants. The code shows the role skin types as literals: the avatar (head) 1, the
/// frame (face border, head frame) 2 that a role's frameID is loaded with, the card front 3 and the
/// card back 4. The dialog, occluder, scene and task skins show no number and keep 10, 7, 8 and 9.
/// </summary>
public class RoleSkinType
{
	public const int Back=4;
	
	public const int DIALOG=10;
	
	public const int FaceBorder=2;
	
	public const int Front=3;
	
	public const int Head=1;
	
	public const int HeadFrame=2;
	
	public const int OCCLUDER=7;
	
	public const int SCENE=8;
	
	public const int TASK=9;
}
