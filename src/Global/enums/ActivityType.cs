/// <summary>
/// ActivityType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class ActivityType
{
	public const int ActivityBox=1;
	
	public const int ActivityBoxCollect=2;
	
	public const int Adventure=3;
	
	public const int AdventureLuxia=4;
	
	public const int AdventureMine=5;
	
	public const int AdventureShirou=6;
	
	public const int AnniversaryEvent=7;
	
	public const int BeatBoss=8;
	
	public const int BoardGame=9;
	
	public const int BoxCollect=10;
	
	public const int BUILD_PRE_SALE=11;
	
	public const int CARD_COLLECT=12;
	
	public const int CardPackCollect=13;
	
	public const int CardSolitaire=14;
	
	public const int DailyChallenge=15;
	
	public const int DailyChallengeActivityFreeTimes=16;
	
	public const int DinnerParty=17;
	
	public const int DinnerPartyMerge=18;
	
	public const int GashaponActivity=19;
	
	public const int gift_acc_hand_in=20;
	
	public const int guessColor=21;
	
	public const int HappyThanksNew=22;
	
	public const int IsBuyAll=23;
	
	public const int IsOpenPig=24;
	
	public const int JewelMerge=25;
	
	public const int kMainLevelStarAccActivity=26;
	
	public const int Monopoly=27;
	
	public const int piggy_bank=28;
	
	public const int pk=29;
	
	public const int PUZZLE=30;
	
	public const int PuzzleGame=31;
	
	public const int RankJuniorNormalPVPCamp=32;
	
	public const int Tangram_1=33;
	
	public const int Tangram_2=34;
	
	public const int Tangram_3=35;
	
	public const int TangramGame=36;
	
	public const int TRIPEAKS_FRUIT_SLOTS_IDENTITY=37;
}
