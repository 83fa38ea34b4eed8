/// <summary>
/// Reasons written with rewards and currency changes. The code shows no numbers: they are numbered from
/// a range that no other reason class uses.
/// </summary>
public class ResourceLogType
{
	public const int ConstellChallenge=503501;
}
