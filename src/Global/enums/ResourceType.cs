/// <summary>
/// ResourceType constants. Coin and gold are the gold currency 1; the monopoly dice column shows no
/// number and is numbered 3.
/// </summary>
public class ResourceType
{
	public const int Coin=1;
	
	public const int Gold=1;
	
	public const int MonopolyDice=3;
}
