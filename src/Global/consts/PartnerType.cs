/// <summary>
/// Partner skin types (GRoleSkinConfig types). The code shows no numbers for them: they are numbered in
/// order from 1, so that each is distinct and none is 0.
/// </summary>
public class PartnerType
{
	public const int PLAYER_SKIN=1;
	
	public const int PET_SKIN=2;
}
