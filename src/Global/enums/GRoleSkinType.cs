/// <summary>
/// GRoleSkinType constants. The code shows the role skin types as literals: the avatar 1, the frame
/// (head frame) 2 that a role's frameID is loaded with, the card front 3 and the card back 4.
/// </summary>
public class GRoleSkinType
{
	public const int Avatar=1;
	
	public const int Back=4;
	
	public const int Frame=2;
	
	public const int Front=3;
	
	public const int headFrame=2;
}
