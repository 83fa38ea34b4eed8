/// <summary>
/// CurrencyType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class CurrencyType
{
	public const int Adventure=1;
	
	public const int banquet=2;
	
	public const int BeatBoss=3;
	
	public const int Candy=4;
	
	public const int CLOVER=5;
	
	public const int Clover=6;
	
	public const int clover=7;
	
	public const int COIN=8;
	
	public const int Coin=9;
	
	public const int coin=10;
	
	public const int DinnerParty=11;
	
	public const int DinnerPartyMerge=12;
	
	public const int Evo4=13;
	
	public const int FourLeafGrass=14;
	
	public const int GameCoin=15;
	
	public const int GOLD=16;
	
	public const int Gold=17;
	
	public const int gold=18;
	
	public const int guessColor=19;
	
	public const int Interactive=20;
	
	public const int JewelMerge=21;
	
	public const int KingDiamand=22;
	
	public const int KlondikeGroupScore=23;
	
	public const int LiCao=24;
	
	public const int Like=25;
	
	public const int LUCKY=26;
	
	public const int Money=27;
	
	public const int MONOPOLY_POINTS=28;
	
	public const int MonopolyIntegral=29;
	
	public const int MonopolyMoney=30;
	
	public const int OlympicScore=31;
	
	public const int PEACH=32;
	
	public const int PkScore=33;
	
	public const int poker=34;
	
	public const int PROSPERITY=35;
	
	public const int Prosperity=36;
	
	public const int prosperity=37;
	
	public const int PuzzleGame=38;
	
	public const int shamrock=39;
	
	public const int SlotCoin=40;
	
	public const int Star=41;
	
	public const int star=42;
	
	public const int StreakClover=43;
	
	public const int TangramGame=44;
	
	public const int Taste=45;
	
	public const int Technological=46;
	
	public const int TiggerSlotToken=47;
	
	public const int TOKEN=48;
	
	public const int Tokens=49;
	
	public const int TriTicket=50;
	
	public const int usedItem=51;
	
	public const int YELLOW=52;
}
