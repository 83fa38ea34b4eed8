/// <summary>
/// ActivityType constants. Activity ids of several classes meet in the same calls
/// (checkCanJoinActivity, GActivityConfig.getG, joinFunc), so the ones the code shows no number for are
/// numbered in this class's own range from 70001, clear of every literal activity id of the code.
/// </summary>
public class ActivityType
{
	public const int ActivityBox=921;
	
	public const int ActivityBoxCollect=544;
	
	public const int Adventure=70003;
	
	public const int AdventureLuxia=70004;
	
	public const int AdventureMine=70005;
	
	public const int AdventureShirou=70006;
	
	public const int AnniversaryEvent=70007;
	
	public const int BeatBoss=70008;
	
	public const int BoardGame=70009;
	
	public const int BoxCollect=544;
	
	public const int BUILD_PRE_SALE=70011;
	
	public const int CARD_COLLECT=488;
	
	public const int CardPackCollect=488;
	
	public const int CardSolitaire=57;
	
	public const int DailyChallenge=70015;
	
	public const int DailyChallengeActivityFreeTimes=70016;
	
	public const int DinnerParty=476;
	
	public const int DinnerPartyMerge=70018;
	
	public const int GashaponActivity=70019;
	
	public const int gift_acc_hand_in=70020;
	
	public const int guessColor=70021;
	
	public const int HappyThanksNew=70022;
	
	public const int IsBuyAll=70023;
	
	public const int IsOpenPig=70024;
	
	public const int JewelMerge=496;
	
	public const int kMainLevelStarAccActivity=70026;
	
	public const int Monopoly=45;
	
	/// <summary>
	/// The piggy bank: the pig screens (HPigGuidUI, HPigInfoUI) read its activity as 44.
	/// </summary>
	public const int piggy_bank=44;
	
	public const int pk=70029;
	
	public const int PUZZLE=61402;
	
	public const int PuzzleGame=70031;
	
	public const int RankJuniorNormalPVPCamp=70032;
	
	public const int Tangram_1=70033;
	
	public const int Tangram_2=70034;
	
	public const int Tangram_3=70035;
	
	public const int TangramGame=70036;
	
	public const int TRIPEAKS_FRUIT_SLOTS_IDENTITY=70037;
}
