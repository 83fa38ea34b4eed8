namespace TriPeaks.Global
{
	/// <summary>
	/// Function ids.
	/// </summary>
	public static class FunctionType
	{
		public const int ACTIVITY569GIFT_PACK = 1;
		public const int ActivityAdventure = 2;
		public const int ActivityBalloonFly = 3;
		public const int ActivityBalloonFly2 = 4;
		public const int ActivityCarnival = 5;
		public const int ActivityCollectMatch = 6;
		public const int ActivityDarkHarvest = 7;
		public const int ActivityDigAndBloom = 8;
		public const int ActivityDinnerPartySelfServiceCash = 9;
		public const int ActivityDonateCoin = 10;
		public const int ActivityDragonBoat = 11;
		public const int ActivityGiftBagFive = 12;
		public const int ActivityGiftBagFour = 13;
		public const int ActivityGiftBagOne = 14;
		public const int ActivityGiftBagSeven = 15;
		public const int ActivityGiftBagSix = 16;
		public const int ActivityGiftBagThree = 17;
		public const int ActivityGiftBagTwo = 18;
		public const int ActivityGoldPig = 19;
		public const int ActivityNewSummer = 20;
		public const int ActivityNewYearBoat = 21;
		public const int ActivitySpring = 22;
		public const int ActivitySpring2 = 23;
		public const int ActivitySpring3 = 24;
		public const int ActivityToyBear = 25;
		public const int ActivityTreasureHunt = 26;
		public const int ActivityWheat = 27;
		public const int ADVENTURE_BEGINNER = 28;
		public const int AnniversaryEvent = 29;
		public const int bag = 30;
		public const int BattlePassLevelKeep = 31;
		public const int BoardGame = 32;
		public const int BRANCH_TASK = 33;
		public const int BUILD_PRE_SALE_2 = 34;
		public const int CollectExchange = 35;
		public const int CollectExchangeActivity = 36;
		public const int CollectionBags = 37;
		public const int CommunityTeamTreasure = 38;
		public const int CommunityTeamTreasureId = 39;
		public const int CrossChristmas = 40;
		public const int DailyChallenge = 41;
		public const int DinnerParty = 42;
		public const int DinnerPartyMerge = 43;
		public const int DinnerPartyWorld = 44;
		public const int DreamClub = 45;
		public const int Excavate = 46;
		public const int Explore = 47;
		public const int FORTUNE_CLOVER = 48;
		public const int FurnitureCollect = 49;
		public const int GemMerge = 50;
		public const int kGuaKaLe = 51;
		public const int kMainLuckyStar = 52;
		public const int Knife = 834;
		public const int levelUnlockChance = 53;
		public const int LUCKSPIN = 54;
		public const int MiniBlock = 55;
		public const int MiniBrickBreaker = 56;
		public const int MiniJam = 57;
		public const int MiniKlondike = 58;
		public const int MiningAdventure = 59;
		public const int MiniTiggerSlots = 60;
		public const int MiniWaterSort = 61;
		public const int MonopolyNew = 62;
		public const int NewPveSubmitActivity = 63;
		public const int Nightmare = 64;
		public const int PersonalAdventure = 65;
		public const int PropsRail = 66;
		public const int PUZZLE = 67;
		public const int PvpCamp1 = 68;
		public const int PvpCamp2 = 69;
		public const int PVPCampRankType1 = 70;
		public const int PVPCampRankType2 = 71;
		public const int PvpCardsExchange = 72;
		public const int PVPCollectExchange = 73;
		public const int SmashEgg = 74;
		public const int subsectionRank = 75;
		public const int ThreeClear = 792;
		public const int TreasureHunt = 76;
		public const int tripeaksPveSubmitProps1 = 77;
		public const int tripeaksPveSubmitProps2 = 78;
		public const int Type_97 = 79;
		public const int Ugc2dCollection = 80;
		public const int wardrobe = 81;
	}
}
