/// <summary>
/// Npc role ids of the wardrobe: the girl and the boy are the wardrobe's role ids
/// (hotfix.WardrobeRoleId); the new girl follows them.
/// </summary>
public class NpcRoleType
{
	public const int Gril=hotfix.WardrobeRoleId.girl;
	
	public const int Boy=hotfix.WardrobeRoleId.boy;
	
	public const int NewGril=3;
}
