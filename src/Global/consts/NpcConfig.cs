/// <summary>
/// NPC constants. The code shows no numbers for them: they are numbered in name order from 41901, a
/// range that no other NPC class uses.
/// </summary>
public class NpcConfig
{
	/// <summary>
	/// Character whose wardrobe suit the dinner party shows (key of currentEquipMap)
	/// </summary>
	public const int WARDROBE_SUITE=41901;
}
