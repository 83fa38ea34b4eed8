/// <summary>
/// ECurrencyType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class ECurrencyType
{
	public const int Clover=1;
	
	public const int Coin=2;
	
	public const int DIAMOND=3;
	
	public const int DONUT_TOKEN=4;
	
	public const int Energy=5;
	
	public const int ETC_PuzzleGameCoin=6;
	
	public const int GOLD=7;
	
	public const int Gold=8;
	
	public const int MayaGem=9;
	
	public const int Prosperity=10;
	
	public const int Stamina=11;
	
	public const int Star=12;
}
