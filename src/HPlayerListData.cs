/*
 * Extends GPlayerListData with a fixed data id and one public field for each feature's part data,
 * from guide and system state through bag, mail and quests to the many activity and mini-game
 * parts. The constructor only stamps the id into the inherited _dataID and creates no part
 * objects, so every field here starts as null and must be filled by other code before use. The
 * class is partial, so other declarations of it may add members, and getDataClassName reports the
 * class name as a fixed string.
 */
using ShineEngine;
public partial class HPlayerListData : GPlayerListData
{
  #region Part

  /// <summary>
  /// Declared in the Part region, apart from the long list under Part Creator; like the rest, the
  /// constructor leaves it null, so code reading hguide must check it or make sure it was assigned
  /// first.
  /// </summary>
  public HGuidePartData hguide;
 
  #endregion

  #region Part Creator
  /// <summary>
  /// Public constant, so other code can compare against this class's id without an instance; the
  /// constructor copies it into _dataID, so changing this value changes the id every new instance
  /// carries.
  /// </summary>
  public const int dataID = 13311;
  /// <summary>
  /// Sets only the inherited _dataID; since no base constructor is named, the base parameterless
  /// constructor runs first, and this assignment then replaces whatever value _dataID held after
  /// it.
  /// </summary>
  public HPlayerListData()
  {
    this._dataID = dataID;
  }
  /// <summary>
  /// Each part field from here down has no initializer, so it defaults to null; other code reaches
  /// a part by the field name, not the type, so renaming one means updating every reference to it.
  /// </summary>
  public HSystemPartData hsystem;

  public HFuncPartData hfunc;

  public HActivityPartData hactivity;

  public HRolePartData hrole;

  public HScenePartData hscene;

  public HCharacterPartData hcharacter;

  public HSocialPartData hsocial;

  public HBagPartData hbag;

  public HMailPartData hmail;

  public HQuestPartData hquest;

  public HAchievementPartData hachievement;

  public BuildingPartData building;

  public StorePartData store;

  public HUnionPartData hunion;

  public HFriendPartData hfriend;

  /// <summary>
  /// Has the same type as hunion but is a separate field, so the two can hold different objects, or
  /// one can be null while the other is set.
  /// </summary>
  public HUnionPartData hguild;

  public BundlePartData bundle;

  public DailyRewardPartData dailyReward;

  public CardTowerPartData cardTower;

  public SubscribePartData subscribe;

  public KitePartData kite;

  public TowerPartData tower;

  public DailyChallengePartData dailyChallenge;

  public AdvertisePartData advertise;

  public OperationsActivity1PartData operationsActivity1;

  public ShakePartData shake;

  public RadarPartData radar;

  public PeachPartData peach;

  public DiaryDailyTaskPartData diaryDailyTask;

  public BattlePassSeasonPartData battlePassSeason;

  public LimitTimePassLevelPartData limitTimePassLevel;

  public CollectExchangePartData collectExchange;

  public WhatsnewPartData whatsnew;

  public DriftingBottlePartData driftingBottle;

  public BuildingItemSuitIncomePartData buildingItemSuitIncome;

  public FriendMomentsPartData friendMoments;

  public BuildingGroupSkinPartData buildingGroupSkin;

  public MonthSignPartData monthSign;

  public LuckSpinPartData luckSpin;

  public MillionairePartData millionaire;

  public WardrobePartData wardrobe;

  public NpcInteractivePartData npcInteractive;

  public FunEventGroupPartData funEventGroup;

  public FruitSlotsPartData fruitSlots;

  public GolfPartData golf;

  public DlcPartData dlc;

  public PVESubmitPropPartData pveSubmitProp;

  public GashaponPartData gashapon;

  public GSubsectionRankPartData subsectionRank;

  public FunctionBuildingLevelUPPartData functionBuildingLevelUP;

  /// <summary>
  /// Named piggyBank although its type is PiggyPartData; the pigSavingPot field further down is a
  /// different field of a different type.
  /// </summary>
  public PiggyPartData piggyBank;

  public NpcBranchPartData npcBranch;

  public PvpCampPartData pvpCamp;

  public ActivityLimitTimePassLevelPartData activityLimitTimePassLevel;

  public MonoplyPartData monoply;

  public TiggerSlotsPartData tiggerSlots;

  public TreasureHuntPartData treasureHunt;

  public DonutPartData donut;

  public BlackJackPartData blackJack;

  public CardSolitairePartData cardSolitaire;

  public SmashEggPartData smashEgg;

  public GuessColorPartData guessColor;

  public TreasureHunt2PartData treasureHunt2;

  public GoldenFlowerPartData goldenFlower;

  public DotsBoxesPartData dotsBoxes;

  public LastWinPartData lastWin;

  public BuildItemPreSalePartData buildItemPreSale;

  public AdventurePartData adventure;

  public PhasedAwardPartData phasedAward;

  public PersonalAdventurePartData personalAdventure;

  public VipLevelPartData vipLevel;

  public ActivityReturnEncorePartData activityReturnEncore;

  public GiftPackNewTemplatePartData giftPackNewTemplate;

  public PvpCollectExchangePartData pvpCollectExchange;

  public FlopCardsPartData flopCards;

  public PuzzleGamePartData puzzleGame;

  public WinningStreakRankPartData winningStreakRank;

  public BeatBossPartData beatBoss;

  public TangramGamePartData tangramGame;
 
  public DecoratePartData decorate;

  public EmigratedCompetitionPartData emigratedCompetition;

  public OtherPartData other;

  public NewTowerPartData newTower;

  public ConstellChallengePartData constellChallenge;
 
  public DegradedGiftPackPartData degradedGiftPack;

  public DinnerPartyPartData dinnerParty;

  public BoardGamePartData boardGame;

  public AirBalloonPartData airBalloon;

  public DebrisExchangeShopPartData debrisExchangeShop;

  public AnniversaryPartData anniversary;

  public EatChickenPartData eatChicken;

  public CardCollectPartData cardCollect;

  public DIYCollectPartData diyCollect;

  public ActivityTaskPartData activityTask;

  public JewelMergePartData jewelMerge;
 
  public PvpMultipleRankPartData pvpMultipleRank;
 
  public PrerogativePartData prerogative;

  public DreamFloristPartData dreamFlorist;

  public DinnerPartyMergePartData dinnerPartyMerge;

  public ThreeClearPartData threeClear;

  public EscapePartData escape;

  public ActivityBattlePassPartData activityBattlePass;

  public BingoPartData bingo;

  public MiniGamePartData miniGame;

  public ExcavateRewardPartData excavateReward;

  public PeriodicGiftPartData periodicGift;

  public DicePKPartData dicePK;

  public ActivityBoxPartData activityBox;

  public ExcavateMazePartData excavateMaze;

  public BattlePassNewSeasonPartData battlePassNewSeason;

  public MainLevelCollectPartData mainLevelCollect;

  public SubGamePartData subGame;

  public GridTaskPartData gridTask;

  public PigSavingPotPartData pigSavingPot;
 
  public NewTownPartData newTown;

  public BattlePassProPartData battlePassPro;

  public ForestAdventurePartData  forestAdventure;

  public WinningCardPartData winningCard;

  public NewPveCommitPropsPartData newPveCommitProps;

  public ExcavateMapPartData excavateMap;

  public BoxCollectPartData boxCollect;

  public OlympicPartData olympic;

  public PkPartData pk;

  public CommunityPartData community;

  public ContinuousLevelPartData continuousLevel;

  public FishingPartData fishing;

  public SignInPartData signIn;

  public MonopolyNewPartData monopolyNew;

  public MultiCorePartData multiCore;

  public BuffActivityPartData  buffActivity;
  #endregion

  /// <summary>
  /// Returns a literal rather than using nameof or reflection, so renaming the class leaves this
  /// string unchanged unless it is edited too.
  /// </summary>
  public override string getDataClassName()
  {
    return "HPlayerListData";
  }
}
