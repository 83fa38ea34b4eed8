/// <summary>
/// CurrencyEnum constants. The star is the clover currency 10 (the code's literal curre...); the fan
/// shows no number and is numbered 1.
/// </summary>
public class CurrencyEnum
{
	public const int FAN=1;
	
	public const int Star=10;
}
