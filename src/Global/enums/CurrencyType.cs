/// <summary>
/// Currency ids (role getCurrency/addCurrency/costCurrency, currency configs). The code shows them as
/// literals: gold (coin, 金币) is 1, clover (star, four-leaf grass) is 10, peach 14, the old monopoly
/// token 21 (also the adventure's token: the collect exchange reads its icon from currency 21), the slots'
/// ticket 22 (HSlotUI.TicketId, which a spin costs),
/// prosperity 23, the dinner party token 26 (the banquet's, as its screen shows and checks what the part spends), streak clover 29, the puzzle coin 32, the jewel merge
/// currency 38, the dinner party merge currency 40, the PK currency 58; every spelling of one currency
/// takes its id. The slot coin is compared with the fruit slot shop currency type (its activity
/// currency). The rest show no number and are numbered in name order from 101, above every literal
/// currency id of the code.
/// </summary>
public class CurrencyType
{
	public const int Adventure=21;
	
	public const int banquet=26;
	
	public const int BeatBoss=103;
	
	public const int Candy=104;
	
	public const int CLOVER=10;
	
	public const int Clover=10;
	
	public const int clover=10;
	
	public const int COIN=1;
	
	public const int Coin=1;
	
	public const int coin=1;
	
	public const int DinnerParty=26;
	
	public const int DinnerPartyMerge=40;
	
	public const int Evo4=106;
	
	public const int FourLeafGrass=10;
	
	public const int GameCoin=1;
	
	public const int GOLD=1;
	
	public const int Gold=1;
	
	public const int gold=1;
	
	public const int guessColor=107;
	
	public const int Interactive=108;
	
	public const int JewelMerge=38;
	
	public const int KingDiamand=109;
	
	public const int KlondikeGroupScore=110;
	
	public const int LiCao=10;
	
	public const int Like=111;
	
	public const int LUCKY=112;
	
	public const int Money=113;
	
	public const int MONOPOLY_POINTS=114;
	
	public const int MonopolyIntegral=115;
	
	public const int MonopolyMoney=116;
	
	public const int OlympicScore=117;
	
	public const int PEACH=14;
	
	public const int PkScore=58;
	
	public const int poker=118;
	
	public const int PROSPERITY=23;
	
	public const int Prosperity=23;
	
	public const int prosperity=23;
	
	public const int PuzzleGame=32;
	
	public const int shamrock=10;
	
	public const int SlotCoin=FruitSlotsCurrencyType.activity;
	
	public const int Star=10;
	
	public const int star=10;
	
	public const int StreakClover=29;
	
	public const int TangramGame=119;
	
	public const int Taste=120;
	
	public const int Technological=121;
	
	public const int TiggerSlotToken=22;
	
	public const int TOKEN=21;
	
	public const int Tokens=123;
	
	public const int TriTicket=124;
	
	public const int usedItem=125;
	
	public const int YELLOW=126;
}
