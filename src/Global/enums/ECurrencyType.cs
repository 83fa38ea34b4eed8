/// <summary>
/// ECurrencyType currency ids: gold and coin are currency 1, clover and star 10, prosperity 23, the
/// puzzle game coin 32 and the LTE gem 30, as the code's literal currency ids show (see CurrencyType).
/// The others show no number and keep distinct small ids that no literal currency id of the code uses.
/// </summary>
public class ECurrencyType
{
	public const int Clover=10;
	
	public const int Coin=1;
	
	public const int DIAMOND=10;
	
	public const int DONUT_TOKEN=4;
	
	public const int Energy=5;
	
	public const int ETC_PuzzleGameCoin=32;
	
	public const int GOLD=1;
	
	public const int Gold=1;
	
	public const int MayaGem=30;
	
	public const int Prosperity=23;
	
	public const int Stamina=11;
	
	public const int Star=10;
}
