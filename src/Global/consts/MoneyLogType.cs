/// <summary>
/// Reasons written with bag and currency changes. The code shows no numbers: they are numbered from a
/// range that no other reason class uses.
/// </summary>
public class MoneyLogType
{
	public const int FlopCards=503201;
}
