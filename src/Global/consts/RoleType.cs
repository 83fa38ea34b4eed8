/// <summary>
/// Role currency types: the star is CurrencyType.Star.
/// </summary>
public class RoleType
{
	public const int star=CurrencyType.Star;
}
