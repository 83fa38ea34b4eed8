/// <summary>
/// Role skin types (GRoleSkinConfig types) of the rank screens. The code shows no numbers for them:
/// they are numbered in order from 1, so that each is distinct and none is 0.
/// </summary>
public class SkinType
{
	public const int Frame=1;
	
	public const int Border=2;
}
