namespace TriPeaks.Global
{
	/// <summary>
	/// Function ids. Where the code shows a function's id as a literal, the name takes it: the level
	/// log's collect exchange tokens (adventure 426, prop submit 229, puzzle 540, new PVE 666, dinner
	/// party 677, team treasure 704, gems 726, excavate 863), the prop submit pair 229/230, the dinner
	/// party merge 790 and the personal adventure 526 (LteFbControl.LteFunctionId), the sheep and knife
	/// games 792 and 834, the block and jam games 954 and 956 (HMiniGameJoinUI.EnterLevel), the slots 258
	/// (HSlotUI), the collect exchange activity 68 (its collect item is read for function 68), the monopoly
	/// 256 (HMonopolyUI sets it as the function a level was entered from, which HSceneControl reads as
	/// MonopolyNew). The others show no number and are numbered in name order from
	/// 60001, clear of every literal function id of the code.
	/// </summary>
	public static class FunctionType
	{
		public const int ACTIVITY569GIFT_PACK = 60001;
		public const int ActivityAdventure = 426;
		public const int ActivityBalloonFly = 60002;
		public const int ActivityBalloonFly2 = 60003;
		public const int ActivityCarnival = 60004;
		public const int ActivityCollectMatch = 60005;
		public const int ActivityDarkHarvest = 60006;
		public const int ActivityDigAndBloom = 60007;
		public const int ActivityDinnerPartySelfServiceCash = 60008;
		public const int ActivityDonateCoin = 60009;
		public const int ActivityDragonBoat = 60010;
		public const int ActivityGiftBagFive = 60011;
		public const int ActivityGiftBagFour = 60012;
		public const int ActivityGiftBagOne = 60013;
		public const int ActivityGiftBagSeven = 60014;
		public const int ActivityGiftBagSix = 60015;
		public const int ActivityGiftBagThree = 60016;
		public const int ActivityGiftBagTwo = 60017;
		public const int ActivityGoldPig = 60018;
		public const int ActivityNewSummer = 60019;
		public const int ActivityNewYearBoat = 60020;
		public const int ActivitySpring = 60021;
		public const int ActivitySpring2 = 60022;
		public const int ActivitySpring3 = 60023;
		public const int ActivityToyBear = 60024;
		public const int ActivityTreasureHunt = 60025;
		public const int ActivityWheat = 60026;
		public const int ADVENTURE_BEGINNER = 60027;
		public const int AnniversaryEvent = 60028;
		public const int bag = 60029;
		public const int BattlePassLevelKeep = 60030;
		public const int BoardGame = 60031;
		public const int BRANCH_TASK = 60032;
		public const int BUILD_PRE_SALE_2 = 60033;
		public const int CollectExchange = 60034;
		public const int CollectExchangeActivity = 68;
		public const int CollectionBags = 60036;
		public const int CommunityTeamTreasure = 704;
		public const int CommunityTeamTreasureId = CommunityTeamTreasure;
		public const int CrossChristmas = 60037;
		public const int DailyChallenge = 60038;
		public const int DinnerParty = 677;
		public const int DinnerPartyMerge = 790;
		public const int DinnerPartyWorld = 60039;
		public const int DreamClub = 60040;
		public const int Excavate = 863;
		public const int Explore = 60041;
		public const int FORTUNE_CLOVER = 60042;
		public const int FurnitureCollect = 60043;
		public const int GemMerge = 726;
		public const int kGuaKaLe = 60044;
		public const int kMainLuckyStar = 60045;
		public const int Knife = 834;
		public const int levelUnlockChance = 60046;
		public const int LUCKSPIN = 60047;
		public const int MiniBlock = 954;
		public const int MiniBrickBreaker = 60049;
		public const int MiniJam = 956;
		public const int MiniKlondike = 60051;
		public const int MiningAdventure = 60052;
		public const int MiniTiggerSlots = 258;
		public const int MiniWaterSort = 60054;
		public const int MonopolyNew = 256;
		public const int NewPveSubmitActivity = 666;
		public const int Nightmare = 60056;
		public const int PersonalAdventure = 526;
		public const int PropsRail = 60057;
		public const int PUZZLE = 540;
		public const int PvpCamp1 = 60058;
		public const int PvpCamp2 = 60059;
		public const int PVPCampRankType1 = 60060;
		public const int PVPCampRankType2 = 60061;
		public const int PvpCardsExchange = 60062;
		public const int PVPCollectExchange = 60063;
		public const int SmashEgg = 60064;
		public const int subsectionRank = 60065;
		public const int ThreeClear = 792;
		public const int TreasureHunt = 60066;
		public const int tripeaksPveSubmitProps1 = 229;
		public const int tripeaksPveSubmitProps2 = 230;
		public const int Type_97 = 60067;
		public const int Ugc2dCollection = 60068;
		public const int wardrobe = 60069;
	}
}
