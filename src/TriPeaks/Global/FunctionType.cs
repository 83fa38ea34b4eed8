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
		public const int ActivityGoldPig = 12;
		public const int ActivityNewSummer = 13;
		public const int ActivityNewYearBoat = 14;
		public const int ActivitySpring = 15;
		public const int ActivitySpring2 = 16;
		public const int ActivitySpring3 = 17;
		public const int ActivityToyBear = 18;
		public const int ActivityTreasureHunt = 19;
		public const int ActivityWheat = 20;
		public const int BRANCH_TASK = 21;
		public const int CollectExchange = 22;
		public const int CollectExchangeActivity = 23;
		public const int CollectionBags = 24;
		public const int CrossChristmas = 25;
		public const int DailyChallenge = 26;
		public const int DinnerParty = 27;
		public const int DinnerPartyMerge = 28;
		public const int DinnerPartyWorld = 29;
		public const int DreamClub = 30;
		public const int Excavate = 31;
		public const int Explore = 32;
		public const int FORTUNE_CLOVER = 33;
		public const int FurnitureCollect = 34;
		public const int GemMerge = 35;
		public const int kGuaKaLe = 36;
		public const int kMainLuckyStar = 37;
		public const int Knife = 834;
		public const int LUCKSPIN = 38;
		public const int MiniBlock = 39;
		public const int MiniBrickBreaker = 40;
		public const int MiniJam = 41;
		public const int MiniKlondike = 42;
		public const int MiningAdventure = 43;
		public const int MiniTiggerSlots = 44;
		public const int MiniWaterSort = 45;
		public const int MonopolyNew = 46;
		public const int NewPveSubmitActivity = 47;
		public const int Nightmare = 48;
		public const int PropsRail = 49;
		public const int PvpCamp1 = 50;
		public const int PvpCamp2 = 51;
		public const int PvpCardsExchange = 52;
		public const int subsectionRank = 53;
		public const int ThreeClear = 792;
		public const int TreasureHunt = 54;
		public const int tripeaksPveSubmitProps1 = 55;
		public const int tripeaksPveSubmitProps2 = 56;
		public const int Type_97 = 57;
		public const int Ugc2dCollection = 58;
	}
}
