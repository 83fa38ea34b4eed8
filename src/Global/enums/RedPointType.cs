/// <summary>
/// Red point ids of RedPointType, refreshed through the red point control. Where the code shows a
/// feature's id as a literal (the left activity list's redPoint.has(n) per main function id, the parts'
/// refreshOne(n), the outer UI's red point callback) the type takes it; names that stand for the same
/// dot (the one counted in HRedPointControl.toCountOne) take that name's id. The rest show no number
/// and are numbered in name order from 201, above every literal red point id of the code.
/// </summary>
public class RedPointType
{
	/// <summary>
	/// AccurateRecomm, 67, is also RedPointWorkT.WorkThirteenUpdate. Every literal in this type
	/// appears only once, so two names here share a dot only when one is written as an alias of the
	/// other.
	/// </summary>
	public const int AccurateRecomm=67;
	
	public const int Achievement=201;
	
	/// <summary>
	/// achievementGroup is an alias of Achievement. Both refresh dot 201, and changing
	/// Achievement's value moves this one with it.
	/// </summary>
	public const int achievementGroup=Achievement;
	
	public const int Activity=202;
	
	public const int Advertise=203;
	
	public const int Anniversary=81;
	
	public const int Bag=204;
	
	public const int BagDress=60;
	
	public const int BagItem=205;
	
	public const int bagItemUI=BagItem;
	
	public const int bagPavilionUI=BagDress;
	
	/// <summary>
	/// This alias names BagToken, which is declared further down. C# resolves const references in
	/// any order, so bagSuitsUI is 206.
	/// </summary>
	public const int bagSuitsUI=BagToken;
	
	public const int BagToken=206;
	
	/// <summary>
	/// This resolves through a chain: Hq is BattlePassSeason, which is 33, so BattlePassEnter is 33
	/// as well.
	/// </summary>
	public const int BattlePassEnter=Hq;
	
	public const int BattlePassProEnter=CampaignBattlePass;
	
	public const int BattlePassSeason=33;
	
	public const int BattlePassSeasonOfWorld=106;
	
	/// <summary>
	/// Bead resolves to TreasureActivity (53), while BeadActivity resolves to TIGGER_SLOTS (270).
	/// Despite their names, they are two different dots.
	/// </summary>
	public const int Bead=TreasureActivity;
	
	public const int BeadActivity=TIGGER_SLOTS;
	
	public const int Bingo=104;
	
	public const int Bottle=207;
	
	/// <summary>
	/// BottomGift, 66, is RedPoint.PVESubmitProp2.
	/// </summary>
	public const int BottomGift=66;
	
	public const int BoxCollect=117;
	
	public const int BranchTask=208;
	
	public const int BuildingGiftPackBtn=209;
	
	public const int BuildingGroupSkin=210;
	
	public const int CallBackActivity=211;
	
	public const int CallBackBattlePass=212;
	
	public const int CallBackGiftPack=213;
	
	public const int CampaignBattlePass=114;
	
	public const int CardCollect=93;
	
	public const int CardInGame=214;
	
	public const int CardInHall=215;
	
	public const int CardPeriodTransformActivity=216;
	
	public const int CloudAchievementSaveCan=217;
	
	public const int Community=218;
	
	public const int community=Community;
	
	public const int COMMUNITY_CHAT=219;
	
	public const int DailyChallenge=18;
	
	public const int DailyQuestActivity=220;
	
	public const int Decorate=90;
	
	public const int DiaryTask=39;
	
	public const int DinnerParty=101;
	
	public const int DiyCollect=94;
	
	public const int DiyCollectJewel=100;
	
	public const int DragonBoatFestival=221;
	
	public const int DreamFlorist=99;
	
	public const int ExcavateReward=107;
	
	public const int FavorPoint=222;
	
	public const int FBFans=223;
	
	/// <summary>
	/// Fish is an alias of Fishing (224). RedPointConst.HAVE_FISH_PICTURE_REWARD also takes
	/// Fishing, so three names refresh one dot.
	/// </summary>
	public const int Fish=Fishing;
	
	public const int Fishing=224;
	
	/// <summary>
	/// FreezedLand, 70, is RedPoint.PUZZLE. Changing it moves the puzzle part's dot as well.
	/// </summary>
	public const int FreezedLand=70;
	
	public const int FriendFavor=225;
	
	public const int FriendFavorTog=226;
	
	public const int Fruit=44;
	
	public const int Function_DreamFlorist=DreamFlorist;
	
	public const int GameCard=88;
	
	public const int GameHallMemory=227;
	
	public const int GET_MOEPOLY_SCORE=228;
	
	public const int GridTask=229;
	
	public const int GridTaskEnter=GridTask;
	
	public const int HallMemoryWall=230;
	
	public const int HasMainLevelCollectGroup=231;
	
	/// <summary>
	/// HMemoryGetReward, memory and myself are all aliases of GameHallMemory. Each of them resolves
	/// to 227.
	/// </summary>
	public const int HMemoryGetReward=GameHallMemory;
	
	public const int HomeTaskBuildRedPoint=232;
	
	/// <summary>
	/// Alias chains like this one must end at a literal. A cycle between const aliases does not
	/// compile.
	/// </summary>
	public const int Hq=BattlePassSeason;
	
	public const int InGameMemoryVideo=233;
	
	/// <summary>
	/// InMapHq resolves to BattlePassSeasonOfWorld, 106. That id is distinct from Hq's 33.
	/// </summary>
	public const int InMapHq=BattlePassSeasonOfWorld;
	
	public const int Invite_Task=InviteTask;
	
	public const int InviteTask=234;
	
	public const int ItemBagCollect=235;
	
	public const int JewelMerge=95;
	
	public const int LiveTogether=236;
	
	public const int LuckyWheelOneStrip=237;
	
	public const int Mail=238;
	
	public const int MailMain=239;
	
	/// <summary>
	/// MailUI keeps its literal 25. It is a different dot from Mail (238) and MailMain (239).
	/// </summary>
	public const int MailUI=25;
	
	public const int MALLPROGRESS=240;
	
	public const int memory=GameHallMemory;
	
	public const int merlinEmiComp_alchemy=241;
	
	public const int merlinEmiComp_boosterRush=242;
	
	public const int merlinEmiComp_clover_child=243;
	
	public const int merlinEmiComp_fortuneWheel=244;
	
	public const int merlinEmiComp_tangBreaker=245;
	
	public const int merlinEmiComp_winStreak=246;
	
	public const int MiniGame=103;
	
	public const int MomentMine=247;
	
	public const int MomentMoment=248;
	
	public const int MONOPOLY=64;
	
	public const int MonopolyNew=249;
	
	public const int MonopolyNewExchangeShop=250;
	
	public const int MONSTERDROP=251;
	
	public const int MONSTERDROP_SHOP=252;
	
	public const int MONSTERDROPCOLLECT=253;
	
	public const int MONSTERROLL=254;
	
	/// <summary>
	/// MonthSign is an alias of LiveTogether, so it resolves to 236.
	/// </summary>
	public const int MonthSign=LiveTogether;
	
	public const int myself=GameHallMemory;
	
	public const int NewMainTask=111;
	
	public const int NewSeasonUI=110;
	
	public const int NewTown=115;
	
	public const int NewVideo=InGameMemoryVideo;
	
	public const int Npc_Branch=57;
	
	public const int Olympic=255;
	
	/// <summary>
	/// OperationPrune, 65, is RedPoint.PVESubmitProp.
	/// </summary>
	public const int OperationPrune=65;
	
	public const int PersonalAdventure=256;
	
	public const int phaseAward=PhasedAward;
	
	public const int PhasedAward=257;
	
	public const int Pk=258;
	
	public const int pk=Pk;
	
	public const int playerFans=FBFans;
	
	public const int PVPCampCommitItem=259;
	
	public const int RedPointBuildPad=260;
	
	public const int RefreshSpin=261;
	
	public const int SettingCard=262;
	
	public const int SlotMachines=55;
	
	public const int SmallAmountGiftPack=263;
	
	public const int Store=264;
	
	public const int SubGame=112;
	
	public const int SubscribeReward=265;
	
	public const int Task=14;
	
	public const int TaskBuildGuide=266;
	
	public const int TaskUnderAward=267;
	
	public const int TeamTreasure=268;
	
	/// <summary>
	/// TH2 is an alias of TreasureEvent and resolves to 105.
	/// </summary>
	public const int TH2=TreasureEvent;
	
	public const int THREE_CLEAR=269;
	
	public const int TIGGER_SLOTS=270;
	
	public const int TouristMapDrawUI=271;
	
	public const int TreasureActivity=53;
	
	public const int TreasureEvent=105;
	
	public const int VIP=272;
	
	public const int VipLevel=273;
	
	/// <summary>
	/// Wardrobe is the highest id. The unnumbered names run from 201 to 274, and each of those ids
	/// is used only once.
	/// </summary>
	public const int Wardrobe=274;
}
