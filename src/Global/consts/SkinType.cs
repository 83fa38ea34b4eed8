/// <summary>
/// Role skin types (GRoleSkinConfig types) of the rank screens: the frame and the border are skin type
/// 2, which the rank screens load a role's frameID with.
/// </summary>
public class SkinType
{
	public const int Frame=2;
	
	public const int Border=2;
}
