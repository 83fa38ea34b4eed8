/// <summary>
/// Quest main types under which parts register their task callbacks. They are numbered from a range
/// that no other main type uses, so that no two parts share one.
/// </summary>
public enum MainType
{
	Treasure=500401,
}
