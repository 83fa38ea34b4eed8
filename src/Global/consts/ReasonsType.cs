/// <summary>
/// Reasons written with currency changes. The code shows no numbers: they are numbered from a range
/// that no other reason class uses.
/// </summary>
public class ReasonsType
{
	public const int InSystem_Normal=503401;
}
