/// <summary>
/// HCurrencyType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class HCurrencyType
{
	public const int Gem=1;
	
	public const int Gold=2;
}
