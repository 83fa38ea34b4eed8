/// <summary>
/// Purchase types passed with a purchase. The code shows no numbers: they follow in order from 1.
/// </summary>
public enum PayType
{
	Treasure=1,
}
