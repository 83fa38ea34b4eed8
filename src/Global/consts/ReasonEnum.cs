/// <summary>
/// Reasons written with bag changes. The code shows no numbers: they are numbered from a range that no
/// other reason class uses.
/// </summary>
public class ReasonEnum
{
	public const int THREE_DAY_REWARD=520001;
}
