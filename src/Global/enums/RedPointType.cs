/// <summary>
/// Red point ids of RedPointType, refreshed through the red point control. The code shows no numbers
/// for them: they are numbered in name order from 1, a range that no other red point class
/// uses, so that no two share an id (a switch over them may hold cases of several classes).
/// </summary>
public class RedPointType
{
	public const int AccurateRecomm=1;
	
	public const int Achievement=2;
	
	public const int achievementGroup=3;
	
	public const int Activity=4;
	
	public const int Advertise=5;
	
	public const int Anniversary=6;
	
	public const int Bag=7;
	
	public const int BagDress=8;
	
	public const int BagItem=9;
	
	public const int bagItemUI=10;
	
	public const int bagPavilionUI=11;
	
	public const int bagSuitsUI=12;
	
	public const int BagToken=13;
	
	public const int BattlePassEnter=14;
	
	public const int BattlePassProEnter=15;
	
	public const int BattlePassSeason=16;
	
	public const int BattlePassSeasonOfWorld=17;
	
	public const int Bead=18;
	
	public const int BeadActivity=19;
	
	public const int Bingo=20;
	
	public const int Bottle=21;
	
	public const int BottomGift=22;
	
	public const int BoxCollect=23;
	
	public const int BranchTask=24;
	
	public const int BuildingGiftPackBtn=25;
	
	public const int BuildingGroupSkin=26;
	
	public const int CallBackActivity=27;
	
	public const int CallBackBattlePass=28;
	
	public const int CallBackGiftPack=29;
	
	public const int CampaignBattlePass=30;
	
	public const int CardCollect=31;
	
	public const int CardInGame=32;
	
	public const int CardInHall=33;
	
	public const int CardPeriodTransformActivity=34;
	
	public const int CloudAchievementSaveCan=35;
	
	public const int Community=36;
	
	public const int community=37;
	
	public const int COMMUNITY_CHAT=38;
	
	public const int DailyChallenge=39;
	
	public const int DailyQuestActivity=40;
	
	public const int Decorate=41;
	
	public const int DiaryTask=42;
	
	public const int DinnerParty=43;
	
	public const int DiyCollect=44;
	
	public const int DiyCollectJewel=45;
	
	public const int DragonBoatFestival=46;
	
	public const int DreamFlorist=47;
	
	public const int ExcavateReward=48;
	
	public const int FavorPoint=49;
	
	public const int FBFans=50;
	
	public const int Fish=51;
	
	public const int Fishing=52;
	
	public const int FreezedLand=53;
	
	public const int FriendFavor=54;
	
	public const int FriendFavorTog=55;
	
	public const int Fruit=56;
	
	public const int Function_DreamFlorist=57;
	
	public const int GameCard=58;
	
	public const int GameHallMemory=59;
	
	public const int GET_MOEPOLY_SCORE=60;
	
	public const int GridTask=61;
	
	public const int GridTaskEnter=62;
	
	public const int HallMemoryWall=63;
	
	public const int HasMainLevelCollectGroup=64;
	
	public const int HMemoryGetReward=65;
	
	public const int HomeTaskBuildRedPoint=66;
	
	public const int Hq=67;
	
	public const int InGameMemoryVideo=68;
	
	public const int InMapHq=69;
	
	public const int Invite_Task=70;
	
	public const int InviteTask=71;
	
	public const int ItemBagCollect=72;
	
	public const int JewelMerge=73;
	
	public const int LiveTogether=74;
	
	public const int LuckyWheelOneStrip=75;
	
	public const int Mail=76;
	
	public const int MailMain=77;
	
	public const int MailUI=78;
	
	public const int MALLPROGRESS=79;
	
	public const int memory=80;
	
	public const int merlinEmiComp_alchemy=81;
	
	public const int merlinEmiComp_boosterRush=82;
	
	public const int merlinEmiComp_clover_child=83;
	
	public const int merlinEmiComp_fortuneWheel=84;
	
	public const int merlinEmiComp_tangBreaker=85;
	
	public const int merlinEmiComp_winStreak=86;
	
	public const int MiniGame=87;
	
	public const int MomentMine=88;
	
	public const int MomentMoment=89;
	
	public const int MONOPOLY=90;
	
	public const int MonopolyNew=91;
	
	public const int MonopolyNewExchangeShop=92;
	
	public const int MONSTERDROP=93;
	
	public const int MONSTERDROP_SHOP=94;
	
	public const int MONSTERDROPCOLLECT=95;
	
	public const int MONSTERROLL=96;
	
	public const int MonthSign=97;
	
	public const int myself=98;
	
	public const int NewMainTask=99;
	
	public const int NewSeasonUI=100;
	
	public const int NewTown=101;
	
	public const int NewVideo=102;
	
	public const int Npc_Branch=103;
	
	public const int Olympic=104;
	
	public const int OperationPrune=105;
	
	public const int PersonalAdventure=106;
	
	public const int phaseAward=107;
	
	public const int PhasedAward=108;
	
	public const int Pk=109;
	
	public const int pk=110;
	
	public const int playerFans=111;
	
	public const int PVPCampCommitItem=112;
	
	public const int RedPointBuildPad=113;
	
	public const int RefreshSpin=114;
	
	public const int SettingCard=115;
	
	public const int SlotMachines=116;
	
	public const int SmallAmountGiftPack=117;
	
	public const int Store=118;
	
	public const int SubGame=119;
	
	public const int SubscribeReward=120;
	
	public const int Task=121;
	
	public const int TaskBuildGuide=122;
	
	public const int TaskUnderAward=123;
	
	public const int TeamTreasure=124;
	
	public const int TH2=125;
	
	public const int THREE_CLEAR=126;
	
	public const int TIGGER_SLOTS=127;
	
	public const int TouristMapDrawUI=128;
	
	public const int TreasureActivity=129;
	
	public const int TreasureEvent=130;
	
	public const int VIP=131;
	
	public const int VipLevel=132;
	
	public const int Wardrobe=133;
}
