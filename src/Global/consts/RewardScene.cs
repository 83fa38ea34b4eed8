/// <summary>
/// Ad placement ids. The code shows no numbers: they are numbered from a range that no other placement
/// class uses.
/// </summary>
public class RewardScene
{
	public const int DailySpinBonus=503701;
}
