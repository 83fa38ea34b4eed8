/*
 * Keeps the player's feature parts as one field each, builds them, copies their data to and from a
 * list-data object, and decides which log calls produce output and which requests are sent.
 * registParts creates 130 parts, hands each this player through setMe, and stores them in _list.
 * Fourteen of them are also placed in base-class fields such as system, role and bag, so
 * base-class code and code here reach the same object. createListData makes the HPlayerListData
 * that readListData and writeListData cast to and then copy part by part, in the same order as
 * registration. checkLogValid reads the hsystem and hrole parts and the GClientLogInfoConfig row
 * for a log type before log writes anything, and send can drop a request when hsystem.checkOnline
 * answers false.
 */
using ShineEngine;
using Hotfix;
using hotfix;

/// <summary>
/// 热更玩家对象
/// </summary>
public class HPlayer : GPlayer
{
	/// <summary>
	/// Player event of the wheel bet changing, for the screens (HMonopolyGame2UI ends its fruit round on it). No code
	/// here dispatches it; the number is one no other event key uses.
	/// </summary>
	public const int PLAYER_WHEEL_BetChangeCallUI=9100;

	/// <summary>
	/// Also stored in the base field system by registParts. checkLogValid reads its cancleLogValid
	/// flag and send calls its checkOnline, so both methods need registParts to have run first, or
	/// they hit a null field.
	/// </summary>
	public HSystemPart hsystem;

	public HFuncPart hfunc;

	public HActivityPart hactivity;

	/// <summary>
	/// The same object as the base field role. checkLogValid takes the player ID through role and
	/// the level through this field's getHPartData(), so both lookups read one part.
	/// </summary>
	public HRolePart hrole;

	public HScenePart hscene;

	public HCharacterPart hcharacter;

	public HSocialPart hsocial;

	public HBagPart hbag;

	public HMailPart hmail;

	public HQuestPart hquest;

	public HAchievementPart hachievement;

	public BuildingPart building;

	public StorePart store;

	public HFriendPart hfriend;

	public HUnionPart hguild;

	public BundlePart bundle;

	public DailyRewardPart dailyReward;

	public CardTowerPart cardTower;

	public PiggyPart piggyBank;

	public DonutPart donut;

	/// <summary>
	/// The part registParts creates for the union slot. It is also stored in the base field union
	/// and is saved and loaded under data.hunion.
	/// </summary>
	public HUnionPart hunion;

	public HGuidePart hguide;

	public SubscribePart subscribe;

	public KitePart kite;

	public TowerPart tower;

	public AdvertisePart advertise;

	public DailyChallengePart dailyChallenge;

	public OperationsActivity1Part operationsActivity1;

	public ShakePart shake;

	public RadarPart radar;

	public PeachPart peach;

	public DiaryDailyTaskPart diaryDailyTask;

	public BattlePassSeasonPart battlePassSeason;

	public LimitTimePassLevelPart limitTimePassLevel;

	public CollectExchangePart collectExchange;

	public WhatsnewPart whatsnew;

	public DriftingBottlePart driftingBottle;

	public BuildingItemSuitIncomePart buildingItemSuitIncome;

	public FriendMomentsPart friendMoments;

	public BuildingGroupSkinPart buildingGroupSkin;

	public MonthSignPart monthSign;

	public LuckSpinPart luckSpin;

	public MillionairePart millionaire;

	public WardrobePart wardrobe;

	public NpcInteractivePart npcInteractive;

	public FruitSlotsPart fruitSlots;

	public FunEventGroupPart funEventGroup;

	public GolfPart golf;

	public DlcPart dlcSPO;

	public DlcPart dlc;

	public PVESubmitPropPart pveSubmitProp;

	public GashaponPart gashapon;

	public GSubsectionRankPart subsectionRank;

	public FunctionBuildingLevelUPPart functionBuildingLevelUP;

	public VipLevelPart vipLevel;

	public NpcBranchPart npcBranch;

	public PvpCampPart pvpCamp;

	public ActivityLimitTimePassLevelPart activityLimitTimePassLevel;

	public MonoplyPart monoply;

	public TiggerSlotsPart tiggerSlots;

	public TreasureHuntPart treasureHunt;

	public NewTowerPart newTower;

	public BlackJackPart blackJack;

	public CardSolitairePart cardSolitaire;

	public SmashEggPart smashEgg;

	public GuessColorPart guessColor;

	public TreasureHunt2Part treasureHunt2;

	public DotsBoxesPart dotsBoxes;

	public GoldenFlowerPart goldenFlower;

	public LastWinPart lastWin;

	public BuildItemPreSalePart buildItemPreSale;

	public AdventurePart adventure;

	public PhasedAwardPart phasedAward;

	public PersonalAdventurePart personalAdventure;

	public constellChallengePart constellChallenge;

	public ActivityReturnEncorePart activityReturnEncore;

	public GiftPackNewTemplatePart giftPackNewTemplate;

	public PvpCollectExchangePart pvpCollectExchange;

	public FlopCardsPart flopCards;

	public PuzzleGamePart puzzleGame;

	public WinningStreakRankPart winningStreakRank;

	public BeatBossPart beatBoss;

	public TangramGamePart tangramGame;

	public DecoratePart decorate;

	public EmigratedCompetitionPart emigratedCompetition;

	public OtherPart other;

	public AnniversaryPart anniversary;

	public NewPveCommitPropsPart newPveCommitProps;

	public DinnerPartyPart dinnerParty;

	public DegradedGiftPackPart degradedGiftPack;

	public BoardGamePart boardGame;

	public AirBalloonPart airBalloon;

	public CommunityPart community;

	public DebrisExchangeShopPart debrisExchangeShop;

	public EatChickenPart eatChicken;

	public CardCollectPart cardCollect;

	public DIYCollectPart diyCollect;

	public ActivityTaskPart activityTask;

	public JewelMergePart jewelMerge;

	public PvpMultipleRankPart pvpMultipleRank;

	public PrerogativePart prerogative;

	public DreamFloristPart dreamFlorist;

	public DinnerPartyMergePart dinnerPartyMerge;

	public ThreeClearPart threeClear;

	public EscapePart escape;

	public ActivityBattlePassPart activityBattlePass;

	public BingoPart bingo;

	public MiniGamePart miniGame;

	public ExcavateRewardPart excavateReward;

	public PeriodicGiftPart periodicGift;

	public DicePKPart dicePK;

	public ActivityBoxPart activityBox;

	public ExcavateMazePart excavateMaze;

	public BattlePassNewSeasonPart battlePassNewSeason;

	public MainLevelCollectPart mainLevelCollect;

	public SubGamePart subGame;

	public GridTaskPart gridTask;

	public PigSavingPotPart pigSavingPot;

	public NewTownPart newTown;

	public BattlePassProPart battlePassPro;

	public ForestAdventurePart forestAdventure;

	public WinningCardPart winningCard;

	public MultiCorePart multiCore;

	public ExcavateMapPart excavateMap;

	public BoxCollectPart boxCollect;

	public OlympicPart olympic;

	public PkPart pk;

	public BuffActivityPart buffActivity;

	public ContinuousLevelPart continuousLevel;

	public FishingPart fishing;

	public SignInPart signIn;

	/// <summary>
	/// The last part registered. It fills index 129, the final slot of the 130-slot _list.
	/// </summary>
	public MonopolyNewPart monopolyNew;

	/// <summary>
	/// 红点控制(HGameC.redPoint)
	/// </summary>
	public HRedPointControl redPoint => HGameC.redPoint;

	/// <summary>
	/// Does no setup itself. Every part field keeps its default null until registParts assigns it.
	/// </summary>
	public HPlayer()
	{
	}

	/// <summary>
	/// 注册所有模块
	/// </summary>
	protected override void registParts()
	{
		// The length has to cover every part added below. There are exactly 130 blocks, so the
		// last part lands at index 129; adding one more part without raising this size makes its
		// store throw IndexOutOfRangeException.
		_list=new PlayerBasePart[130];
		// The next free slot in _list. Each block stores its part at this index and then advances
		// it by one.
		int index=0;

		// Each block creates the part, points the matching base-class field at it where there is
		// one, passes this player through setMe, and then stores the part. hsystem comes first, so
		// it sits at _list[0].
		hsystem=new HSystemPart();
		// Base-class code sees the part through system, func, role and the other base fields set
		// in these first blocks. Once this method has run, each H-typed field and its base field
		// hold the same object.
		system=hsystem;
		hsystem.setMe(this);
		_list[index++]=hsystem;

		hfunc=new HFuncPart();
		func=hfunc;
		hfunc.setMe(this);
		_list[index++]=hfunc;

		hactivity=new HActivityPart();
		activity=hactivity;
		hactivity.setMe(this);
		_list[index++]=hactivity;

		hrole=new HRolePart();
		role=hrole;
		hrole.setMe(this);
		_list[index++]=hrole;

		hscene=new HScenePart();
		scene=hscene;
		hscene.setMe(this);
		_list[index++]=hscene;

		hcharacter=new HCharacterPart();
		character=hcharacter;
		hcharacter.setMe(this);
		_list[index++]=hcharacter;

		hsocial=new HSocialPart();
		social=hsocial;
		hsocial.setMe(this);
		_list[index++]=hsocial;

		hbag=new HBagPart();
		bag=hbag;
		hbag.setMe(this);
		_list[index++]=hbag;

		hmail=new HMailPart();
		mail=hmail;
		hmail.setMe(this);
		_list[index++]=hmail;

		hquest=new HQuestPart();
		quest=hquest;
		hquest.setMe(this);
		_list[index++]=hquest;

		// hguide is registered before hfriend and hachievement even though its field is declared
		// after them. Slot order in _list follows this sequence, not the order of the field
		// declarations.
		hguide=new HGuidePart();
		guide=hguide;
		hguide.setMe(this);
		_list[index++]=hguide;

		hfriend=new HFriendPart();
		friend=hfriend;
		hfriend.setMe(this);
		_list[index++]=hfriend;

		hachievement=new HAchievementPart();
		achievement=hachievement;
		hachievement.setMe(this);
		_list[index++]=hachievement;

		// From here on, only hunion also gets a base-class field (union). Every other part from
		// building onward is reached only through its own field on this class.
		building=new BuildingPart();
		building.setMe(this);
		_list[index++]=building;

		store=new StorePart();
		store.setMe(this);
		_list[index++]=store;

		hunion=new HUnionPart();
		union=hunion;
		hunion.setMe(this);
		_list[index++]=hunion;

		bundle=new BundlePart();
		bundle.setMe(this);
		_list[index++]=bundle;

		dailyReward=new DailyRewardPart();
		dailyReward.setMe(this);
		_list[index++]=dailyReward;

		cardTower=new CardTowerPart();
		cardTower.setMe(this);
		_list[index++]=cardTower;

		piggyBank=new PiggyPart();
		piggyBank.setMe(this);
		_list[index++]=piggyBank;

		donut=new DonutPart();
		donut.setMe(this);
		_list[index++]=donut;

		subscribe=new SubscribePart();
		subscribe.setMe(this);
		_list[index++]=subscribe;

		kite=new KitePart();
		kite.setMe(this);
		_list[index++]=kite;

		tower=new TowerPart();
		tower.setMe(this);
		_list[index++]=tower;

		advertise=new AdvertisePart();
		advertise.setMe(this);
		_list[index++]=advertise;

		dailyChallenge=new DailyChallengePart();
		dailyChallenge.setMe(this);
		_list[index++]=dailyChallenge;

		operationsActivity1=new OperationsActivity1Part();
		operationsActivity1.setMe(this);
		_list[index++]=operationsActivity1;

		shake=new ShakePart();
		shake.setMe(this);
		_list[index++]=shake;

		radar=new RadarPart();
		radar.setMe(this);
		_list[index++]=radar;

		peach=new PeachPart();
		peach.setMe(this);
		_list[index++]=peach;

		diaryDailyTask=new DiaryDailyTaskPart();
		diaryDailyTask.setMe(this);
		_list[index++]=diaryDailyTask;

		battlePassSeason=new BattlePassSeasonPart();
		battlePassSeason.setMe(this);
		_list[index++]=battlePassSeason;

		limitTimePassLevel=new LimitTimePassLevelPart();
		limitTimePassLevel.setMe(this);
		_list[index++]=limitTimePassLevel;

		collectExchange=new CollectExchangePart();
		collectExchange.setMe(this);
		_list[index++]=collectExchange;

		whatsnew=new WhatsnewPart();
		whatsnew.setMe(this);
		_list[index++]=whatsnew;

		driftingBottle=new DriftingBottlePart();
		driftingBottle.setMe(this);
		_list[index++]=driftingBottle;

		buildingItemSuitIncome=new BuildingItemSuitIncomePart();
		buildingItemSuitIncome.setMe(this);
		_list[index++]=buildingItemSuitIncome;

		friendMoments=new FriendMomentsPart();
		friendMoments.setMe(this);
		_list[index++]=friendMoments;

		buildingGroupSkin=new BuildingGroupSkinPart();
		buildingGroupSkin.setMe(this);
		_list[index++]=buildingGroupSkin;

		monthSign=new MonthSignPart();
		monthSign.setMe(this);
		_list[index++]=monthSign;

		luckSpin=new LuckSpinPart();
		luckSpin.setMe(this);
		_list[index++]=luckSpin;

		millionaire=new MillionairePart();
		millionaire.setMe(this);
		_list[index++]=millionaire;

		wardrobe=new WardrobePart();
		wardrobe.setMe(this);
		_list[index++]=wardrobe;

		npcInteractive=new NpcInteractivePart();
		npcInteractive.setMe(this);
		_list[index++]=npcInteractive;

		// funEventGroup is created before fruitSlots, the reverse of their field order, so it
		// takes the lower slot in _list.
		funEventGroup=new FunEventGroupPart();
		funEventGroup.setMe(this);
		_list[index++]=funEventGroup;

		fruitSlots=new FruitSlotsPart();
		fruitSlots.setMe(this);
		_list[index++]=fruitSlots;

		golf=new GolfPart();
		golf.setMe(this);
		_list[index++]=golf;

		dlc=new DlcPart();
		dlc.setMe(this);
		_list[index++]=dlc;

		pveSubmitProp=new PVESubmitPropPart();
		pveSubmitProp.setMe(this);
		_list[index++]=pveSubmitProp;

		gashapon=new GashaponPart();
		gashapon.setMe(this);
		_list[index++]=gashapon;

		subsectionRank=new GSubsectionRankPart();
		subsectionRank.setMe(this);
		_list[index++]=subsectionRank;

		functionBuildingLevelUP=new FunctionBuildingLevelUPPart();
		functionBuildingLevelUP.setMe(this);
		_list[index++]=functionBuildingLevelUP;

		vipLevel=new VipLevelPart();
		vipLevel.setMe(this);
		_list[index++]=vipLevel;

		npcBranch=new NpcBranchPart();
		npcBranch.setMe(this);
		_list[index++]=npcBranch;

		pvpCamp=new PvpCampPart();
		pvpCamp.setMe(this);
		_list[index++]=pvpCamp;

		activityLimitTimePassLevel=new ActivityLimitTimePassLevelPart();
		activityLimitTimePassLevel.setMe(this);
		_list[index++]=activityLimitTimePassLevel;

		monoply=new MonoplyPart();
		monoply.setMe(this);
		_list[index++]=monoply;

		tiggerSlots=new TiggerSlotsPart();
		tiggerSlots.setMe(this);
		_list[index++]=tiggerSlots;

		treasureHunt=new TreasureHuntPart();
		treasureHunt.setMe(this);
		_list[index++]=treasureHunt;

		newTower=new NewTowerPart();
		newTower.setMe(this);
		_list[index++]=newTower;

		blackJack=new BlackJackPart();
		blackJack.setMe(this);
		_list[index++]=blackJack;

		cardSolitaire=new CardSolitairePart();
		cardSolitaire.setMe(this);
		_list[index++]=cardSolitaire;

		smashEgg=new SmashEggPart();
		smashEgg.setMe(this);
		_list[index++]=smashEgg;

		guessColor=new GuessColorPart();
		guessColor.setMe(this);
		_list[index++]=guessColor;

		treasureHunt2=new TreasureHunt2Part();
		treasureHunt2.setMe(this);
		_list[index++]=treasureHunt2;

		dotsBoxes=new DotsBoxesPart();
		dotsBoxes.setMe(this);
		_list[index++]=dotsBoxes;

		goldenFlower=new GoldenFlowerPart();
		goldenFlower.setMe(this);
		_list[index++]=goldenFlower;

		lastWin=new LastWinPart();
		lastWin.setMe(this);
		_list[index++]=lastWin;

		buildItemPreSale=new BuildItemPreSalePart();
		buildItemPreSale.setMe(this);
		_list[index++]=buildItemPreSale;

		adventure=new AdventurePart();
		adventure.setMe(this);
		_list[index++]=adventure;

		phasedAward=new PhasedAwardPart();
		phasedAward.setMe(this);
		_list[index++]=phasedAward;

		personalAdventure=new PersonalAdventurePart();
		personalAdventure.setMe(this);
		_list[index++]=personalAdventure;

		constellChallenge=new constellChallengePart();
		constellChallenge.setMe(this);
		_list[index++]=constellChallenge;

		activityReturnEncore=new ActivityReturnEncorePart();
		activityReturnEncore.setMe(this);
		_list[index++]=activityReturnEncore;

		giftPackNewTemplate=new GiftPackNewTemplatePart();
		giftPackNewTemplate.setMe(this);
		_list[index++]=giftPackNewTemplate;

		pvpCollectExchange=new PvpCollectExchangePart();
		pvpCollectExchange.setMe(this);
		_list[index++]=pvpCollectExchange;

		flopCards=new FlopCardsPart();
		flopCards.setMe(this);
		_list[index++]=flopCards;

		puzzleGame=new PuzzleGamePart();
		puzzleGame.setMe(this);
		_list[index++]=puzzleGame;

		winningStreakRank=new WinningStreakRankPart();
		winningStreakRank.setMe(this);
		_list[index++]=winningStreakRank;

		beatBoss=new BeatBossPart();
		beatBoss.setMe(this);
		_list[index++]=beatBoss;

		tangramGame=new TangramGamePart();
		tangramGame.setMe(this);
		_list[index++]=tangramGame;

		decorate=new DecoratePart();
		decorate.setMe(this);
		_list[index++]=decorate;

		emigratedCompetition=new EmigratedCompetitionPart();
		emigratedCompetition.setMe(this);
		_list[index++]=emigratedCompetition;

		other=new OtherPart();
		other.setMe(this);
		_list[index++]=other;

		anniversary=new AnniversaryPart();
		anniversary.setMe(this);
		_list[index++]=anniversary;

		newPveCommitProps=new NewPveCommitPropsPart();
		newPveCommitProps.setMe(this);
		_list[index++]=newPveCommitProps;

		degradedGiftPack=new DegradedGiftPackPart();
		degradedGiftPack.setMe(this);
		_list[index++]=degradedGiftPack;

		dinnerParty=new DinnerPartyPart();
		dinnerParty.setMe(this);
		_list[index++]=dinnerParty;

		boardGame=new BoardGamePart();
		boardGame.setMe(this);
		_list[index++]=boardGame;

		airBalloon=new AirBalloonPart();
		airBalloon.setMe(this);
		_list[index++]=airBalloon;

		community=new CommunityPart();
		community.setMe(this);
		_list[index++]=community;

		debrisExchangeShop=new DebrisExchangeShopPart();
		debrisExchangeShop.setMe(this);
		_list[index++]=debrisExchangeShop;

		eatChicken=new EatChickenPart();
		eatChicken.setMe(this);
		_list[index++]=eatChicken;

		cardCollect=new CardCollectPart();
		cardCollect.setMe(this);
		_list[index++]=cardCollect;

		diyCollect=new DIYCollectPart();
		diyCollect.setMe(this);
		_list[index++]=diyCollect;

		activityTask=new ActivityTaskPart();
		activityTask.setMe(this);
		_list[index++]=activityTask;

		jewelMerge=new JewelMergePart();
		jewelMerge.setMe(this);
		_list[index++]=jewelMerge;

		pvpMultipleRank=new PvpMultipleRankPart();
		pvpMultipleRank.setMe(this);
		_list[index++]=pvpMultipleRank;

		prerogative=new PrerogativePart();
		prerogative.setMe(this);
		_list[index++]=prerogative;

		dreamFlorist=new DreamFloristPart();
		dreamFlorist.setMe(this);
		_list[index++]=dreamFlorist;

		dinnerPartyMerge=new DinnerPartyMergePart();
		dinnerPartyMerge.setMe(this);
		_list[index++]=dinnerPartyMerge;

		threeClear=new ThreeClearPart();
		threeClear.setMe(this);
		_list[index++]=threeClear;

		escape=new EscapePart();
		escape.setMe(this);
		_list[index++]=escape;

		activityBattlePass=new ActivityBattlePassPart();
		activityBattlePass.setMe(this);
		_list[index++]=activityBattlePass;

		bingo=new BingoPart();
		bingo.setMe(this);
		_list[index++]=bingo;

		miniGame=new MiniGamePart();
		miniGame.setMe(this);
		_list[index++]=miniGame;

		excavateReward=new ExcavateRewardPart();
		excavateReward.setMe(this);
		_list[index++]=excavateReward;

		periodicGift=new PeriodicGiftPart();
		periodicGift.setMe(this);
		_list[index++]=periodicGift;

		dicePK=new DicePKPart();
		dicePK.setMe(this);
		_list[index++]=dicePK;

		activityBox=new ActivityBoxPart();
		activityBox.setMe(this);
		_list[index++]=activityBox;

		excavateMaze=new ExcavateMazePart();
		excavateMaze.setMe(this);
		_list[index++]=excavateMaze;

		battlePassNewSeason=new BattlePassNewSeasonPart();
		battlePassNewSeason.setMe(this);
		_list[index++]=battlePassNewSeason;

		mainLevelCollect=new MainLevelCollectPart();
		mainLevelCollect.setMe(this);
		_list[index++]=mainLevelCollect;

		subGame=new SubGamePart();
		subGame.setMe(this);
		_list[index++]=subGame;

		gridTask=new GridTaskPart();
		gridTask.setMe(this);
		_list[index++]=gridTask;

		pigSavingPot=new PigSavingPotPart();
		pigSavingPot.setMe(this);
		_list[index++]=pigSavingPot;

		newTown=new NewTownPart();
		newTown.setMe(this);
		_list[index++]=newTown;

		battlePassPro=new BattlePassProPart();
		battlePassPro.setMe(this);
		_list[index++]=battlePassPro;

		forestAdventure=new ForestAdventurePart();
		forestAdventure.setMe(this);
		_list[index++]=forestAdventure;

		winningCard=new WinningCardPart();
		winningCard.setMe(this);
		_list[index++]=winningCard;

		multiCore=new MultiCorePart();
		multiCore.setMe(this);
		_list[index++]=multiCore;

		excavateMap=new ExcavateMapPart();
		excavateMap.setMe(this);
		_list[index++]=excavateMap;

		boxCollect=new BoxCollectPart();
		boxCollect.setMe(this);
		_list[index++]=boxCollect;

		olympic=new OlympicPart();
		olympic.setMe(this);
		_list[index++]=olympic;

		pk=new PkPart();
		pk.setMe(this);
		_list[index++]=pk;

		buffActivity=new BuffActivityPart();
		buffActivity.setMe(this);
		_list[index++]=buffActivity;

		continuousLevel=new ContinuousLevelPart();
		continuousLevel.setMe(this);
		_list[index++]=continuousLevel;

		fishing=new FishingPart();
		fishing.setMe(this);
		_list[index++]=fishing;

		signIn=new SignInPart();
		signIn.setMe(this);
		_list[index++]=signIn;

		// After this block, index equals 130, the full length of _list.
		monopolyNew=new MonopolyNewPart();
		monopolyNew.setMe(this);
		_list[index++]=monopolyNew;
	}

	/// <summary>
	/// readListData and writeListData cast the object made here to HPlayerListData. An override
	/// returning a type not derived from HPlayerListData would make those casts throw
	/// InvalidCastException.
	/// </summary>
	public override PlayerListData createListData()
	{
		return new HPlayerListData();
	}

	/// <summary>
	/// 从列表数据读取到各模块
	/// </summary>
	public override void readListData(PlayerListData listData)
	{
		// A listData that is not an HPlayerListData throws InvalidCastException here, before any
		// part is changed.
		HPlayerListData data=(HPlayerListData)listData;

		// Each part receives the data object stored under its own name, in registParts order. If
		// the list data left a field unset, that part is passed null.
		hsystem.setData(data.hsystem);
		hfunc.setData(data.hfunc);
		hactivity.setData(data.hactivity);
		hrole.setData(data.hrole);
		hscene.setData(data.hscene);
		hcharacter.setData(data.hcharacter);
		hsocial.setData(data.hsocial);
		hbag.setData(data.hbag);
		hmail.setData(data.hmail);
		hquest.setData(data.hquest);
		hguide.setData(data.hguide);
		hfriend.setData(data.hfriend);
		hachievement.setData(data.hachievement);
		building.setData(data.building);
		store.setData(data.store);
		hunion.setData(data.hunion);
		bundle.setData(data.bundle);
		dailyReward.setData(data.dailyReward);
		cardTower.setData(data.cardTower);
		piggyBank.setData(data.piggyBank);
		donut.setData(data.donut);
		subscribe.setData(data.subscribe);
		kite.setData(data.kite);
		tower.setData(data.tower);
		advertise.setData(data.advertise);
		dailyChallenge.setData(data.dailyChallenge);
		operationsActivity1.setData(data.operationsActivity1);
		shake.setData(data.shake);
		radar.setData(data.radar);
		peach.setData(data.peach);
		diaryDailyTask.setData(data.diaryDailyTask);
		battlePassSeason.setData(data.battlePassSeason);
		limitTimePassLevel.setData(data.limitTimePassLevel);
		collectExchange.setData(data.collectExchange);
		whatsnew.setData(data.whatsnew);
		driftingBottle.setData(data.driftingBottle);
		buildingItemSuitIncome.setData(data.buildingItemSuitIncome);
		friendMoments.setData(data.friendMoments);
		buildingGroupSkin.setData(data.buildingGroupSkin);
		monthSign.setData(data.monthSign);
		luckSpin.setData(data.luckSpin);
		millionaire.setData(data.millionaire);
		wardrobe.setData(data.wardrobe);
		npcInteractive.setData(data.npcInteractive);
		funEventGroup.setData(data.funEventGroup);
		fruitSlots.setData(data.fruitSlots);
		golf.setData(data.golf);
		dlc.setData(data.dlc);
		pveSubmitProp.setData(data.pveSubmitProp);
		gashapon.setData(data.gashapon);
		subsectionRank.setData(data.subsectionRank);
		functionBuildingLevelUP.setData(data.functionBuildingLevelUP);
		vipLevel.setData(data.vipLevel);
		npcBranch.setData(data.npcBranch);
		pvpCamp.setData(data.pvpCamp);
		activityLimitTimePassLevel.setData(data.activityLimitTimePassLevel);
		monoply.setData(data.monoply);
		tiggerSlots.setData(data.tiggerSlots);
		treasureHunt.setData(data.treasureHunt);
		newTower.setData(data.newTower);
		blackJack.setData(data.blackJack);
		cardSolitaire.setData(data.cardSolitaire);
		smashEgg.setData(data.smashEgg);
		guessColor.setData(data.guessColor);
		treasureHunt2.setData(data.treasureHunt2);
		dotsBoxes.setData(data.dotsBoxes);
		goldenFlower.setData(data.goldenFlower);
		lastWin.setData(data.lastWin);
		buildItemPreSale.setData(data.buildItemPreSale);
		adventure.setData(data.adventure);
		phasedAward.setData(data.phasedAward);
		personalAdventure.setData(data.personalAdventure);
		constellChallenge.setData(data.constellChallenge);
		activityReturnEncore.setData(data.activityReturnEncore);
		giftPackNewTemplate.setData(data.giftPackNewTemplate);
		pvpCollectExchange.setData(data.pvpCollectExchange);
		flopCards.setData(data.flopCards);
		puzzleGame.setData(data.puzzleGame);
		winningStreakRank.setData(data.winningStreakRank);
		beatBoss.setData(data.beatBoss);
		tangramGame.setData(data.tangramGame);
		decorate.setData(data.decorate);
		emigratedCompetition.setData(data.emigratedCompetition);
		other.setData(data.other);
		anniversary.setData(data.anniversary);
		newPveCommitProps.setData(data.newPveCommitProps);
		degradedGiftPack.setData(data.degradedGiftPack);
		dinnerParty.setData(data.dinnerParty);
		boardGame.setData(data.boardGame);
		airBalloon.setData(data.airBalloon);
		community.setData(data.community);
		debrisExchangeShop.setData(data.debrisExchangeShop);
		eatChicken.setData(data.eatChicken);
		cardCollect.setData(data.cardCollect);
		diyCollect.setData(data.diyCollect);
		activityTask.setData(data.activityTask);
		jewelMerge.setData(data.jewelMerge);
		pvpMultipleRank.setData(data.pvpMultipleRank);
		prerogative.setData(data.prerogative);
		dreamFlorist.setData(data.dreamFlorist);
		dinnerPartyMerge.setData(data.dinnerPartyMerge);
		threeClear.setData(data.threeClear);
		escape.setData(data.escape);
		activityBattlePass.setData(data.activityBattlePass);
		bingo.setData(data.bingo);
		miniGame.setData(data.miniGame);
		excavateReward.setData(data.excavateReward);
		periodicGift.setData(data.periodicGift);
		dicePK.setData(data.dicePK);
		activityBox.setData(data.activityBox);
		excavateMaze.setData(data.excavateMaze);
		battlePassNewSeason.setData(data.battlePassNewSeason);
		mainLevelCollect.setData(data.mainLevelCollect);
		subGame.setData(data.subGame);
		gridTask.setData(data.gridTask);
		pigSavingPot.setData(data.pigSavingPot);
		newTown.setData(data.newTown);
		battlePassPro.setData(data.battlePassPro);
		forestAdventure.setData(data.forestAdventure);
		winningCard.setData(data.winningCard);
		multiCore.setData(data.multiCore);
		excavateMap.setData(data.excavateMap);
		boxCollect.setData(data.boxCollect);
		olympic.setData(data.olympic);
		pk.setData(data.pk);
		buffActivity.setData(data.buffActivity);
		continuousLevel.setData(data.continuousLevel);
		fishing.setData(data.fishing);
		signIn.setData(data.signIn);
		monopolyNew.setData(data.monopolyNew);
	}

	/// <summary>
	/// 将各模块数据写入列表数据
	/// </summary>
	public override void writeListData(PlayerListData listData)
	{
		// As in readListData, this throws InvalidCastException when listData is not an
		// HPlayerListData.
		HPlayerListData data=(HPlayerListData)listData;

		// makePartData returns a base-typed part data, so each result is cast to that part's own
		// data type. A part returning a different type throws InvalidCastException here; the
		// fields assigned before it stay written and the ones after it keep their old values.
		data.hsystem=(HSystemPartData)hsystem.makePartData();
		data.hfunc=(HFuncPartData)hfunc.makePartData();
		data.hactivity=(HActivityPartData)hactivity.makePartData();
		data.hrole=(HRolePartData)hrole.makePartData();
		data.hscene=(HScenePartData)hscene.makePartData();
		data.hcharacter=(HCharacterPartData)hcharacter.makePartData();
		data.hsocial=(HSocialPartData)hsocial.makePartData();
		data.hbag=(HBagPartData)hbag.makePartData();
		data.hmail=(HMailPartData)hmail.makePartData();
		data.hquest=(HQuestPartData)hquest.makePartData();
		data.hguide=(HGuidePartData)hguide.makePartData();
		data.hfriend=(HFriendPartData)hfriend.makePartData();
		data.hachievement=(HAchievementPartData)hachievement.makePartData();
		data.building=(BuildingPartData)building.makePartData();
		data.store=(StorePartData)store.makePartData();
		data.hunion=(HUnionPartData)hunion.makePartData();
		data.bundle=(BundlePartData)bundle.makePartData();
		data.dailyReward=(DailyRewardPartData)dailyReward.makePartData();
		data.cardTower=(CardTowerPartData)cardTower.makePartData();
		data.piggyBank=(PiggyPartData)piggyBank.makePartData();
		data.donut=(DonutPartData)donut.makePartData();
		data.subscribe=(SubscribePartData)subscribe.makePartData();
		data.kite=(KitePartData)kite.makePartData();
		data.tower=(TowerPartData)tower.makePartData();
		data.advertise=(AdvertisePartData)advertise.makePartData();
		data.dailyChallenge=(DailyChallengePartData)dailyChallenge.makePartData();
		data.operationsActivity1=(OperationsActivity1PartData)operationsActivity1.makePartData();
		data.shake=(ShakePartData)shake.makePartData();
		data.radar=(RadarPartData)radar.makePartData();
		data.peach=(PeachPartData)peach.makePartData();
		data.diaryDailyTask=(DiaryDailyTaskPartData)diaryDailyTask.makePartData();
		data.battlePassSeason=(BattlePassSeasonPartData)battlePassSeason.makePartData();
		data.limitTimePassLevel=(LimitTimePassLevelPartData)limitTimePassLevel.makePartData();
		data.collectExchange=(CollectExchangePartData)collectExchange.makePartData();
		data.whatsnew=(WhatsnewPartData)whatsnew.makePartData();
		data.driftingBottle=(DriftingBottlePartData)driftingBottle.makePartData();
		data.buildingItemSuitIncome=(BuildingItemSuitIncomePartData)buildingItemSuitIncome.makePartData();
		data.friendMoments=(FriendMomentsPartData)friendMoments.makePartData();
		data.buildingGroupSkin=(BuildingGroupSkinPartData)buildingGroupSkin.makePartData();
		data.monthSign=(MonthSignPartData)monthSign.makePartData();
		data.luckSpin=(LuckSpinPartData)luckSpin.makePartData();
		data.millionaire=(MillionairePartData)millionaire.makePartData();
		data.wardrobe=(WardrobePartData)wardrobe.makePartData();
		data.npcInteractive=(NpcInteractivePartData)npcInteractive.makePartData();
		data.funEventGroup=(FunEventGroupPartData)funEventGroup.makePartData();
		data.fruitSlots=(FruitSlotsPartData)fruitSlots.makePartData();
		data.golf=(GolfPartData)golf.makePartData();
		data.dlc=(DlcPartData)dlc.makePartData();
		data.pveSubmitProp=(PVESubmitPropPartData)pveSubmitProp.makePartData();
		data.gashapon=(GashaponPartData)gashapon.makePartData();
		data.subsectionRank=(GSubsectionRankPartData)subsectionRank.makePartData();
		data.functionBuildingLevelUP=(FunctionBuildingLevelUPPartData)functionBuildingLevelUP.makePartData();
		data.vipLevel=(VipLevelPartData)vipLevel.makePartData();
		data.npcBranch=(NpcBranchPartData)npcBranch.makePartData();
		data.pvpCamp=(PvpCampPartData)pvpCamp.makePartData();
		data.activityLimitTimePassLevel=(ActivityLimitTimePassLevelPartData)activityLimitTimePassLevel.makePartData();
		data.monoply=(MonoplyPartData)monoply.makePartData();
		data.tiggerSlots=(TiggerSlotsPartData)tiggerSlots.makePartData();
		data.treasureHunt=(TreasureHuntPartData)treasureHunt.makePartData();
		data.newTower=(NewTowerPartData)newTower.makePartData();
		data.blackJack=(BlackJackPartData)blackJack.makePartData();
		data.cardSolitaire=(CardSolitairePartData)cardSolitaire.makePartData();
		data.smashEgg=(SmashEggPartData)smashEgg.makePartData();
		data.guessColor=(GuessColorPartData)guessColor.makePartData();
		data.treasureHunt2=(TreasureHunt2PartData)treasureHunt2.makePartData();
		data.dotsBoxes=(DotsBoxesPartData)dotsBoxes.makePartData();
		data.goldenFlower=(GoldenFlowerPartData)goldenFlower.makePartData();
		data.lastWin=(LastWinPartData)lastWin.makePartData();
		data.buildItemPreSale=(BuildItemPreSalePartData)buildItemPreSale.makePartData();
		data.adventure=(AdventurePartData)adventure.makePartData();
		data.phasedAward=(PhasedAwardPartData)phasedAward.makePartData();
		data.personalAdventure=(PersonalAdventurePartData)personalAdventure.makePartData();
		data.constellChallenge=(ConstellChallengePartData)constellChallenge.makePartData();
		data.activityReturnEncore=(ActivityReturnEncorePartData)activityReturnEncore.makePartData();
		data.giftPackNewTemplate=(GiftPackNewTemplatePartData)giftPackNewTemplate.makePartData();
		data.pvpCollectExchange=(PvpCollectExchangePartData)pvpCollectExchange.makePartData();
		data.flopCards=(FlopCardsPartData)flopCards.makePartData();
		data.puzzleGame=(PuzzleGamePartData)puzzleGame.makePartData();
		data.winningStreakRank=(WinningStreakRankPartData)winningStreakRank.makePartData();
		data.beatBoss=(BeatBossPartData)beatBoss.makePartData();
		data.tangramGame=(TangramGamePartData)tangramGame.makePartData();
		data.decorate=(DecoratePartData)decorate.makePartData();
		data.emigratedCompetition=(EmigratedCompetitionPartData)emigratedCompetition.makePartData();
		data.other=(OtherPartData)other.makePartData();
		data.anniversary=(AnniversaryPartData)anniversary.makePartData();
		data.newPveCommitProps=(NewPveCommitPropsPartData)newPveCommitProps.makePartData();
		data.degradedGiftPack=(DegradedGiftPackPartData)degradedGiftPack.makePartData();
		data.dinnerParty=(DinnerPartyPartData)dinnerParty.makePartData();
		data.boardGame=(BoardGamePartData)boardGame.makePartData();
		data.airBalloon=(AirBalloonPartData)airBalloon.makePartData();
		data.community=(CommunityPartData)community.makePartData();
		data.debrisExchangeShop=(DebrisExchangeShopPartData)debrisExchangeShop.makePartData();
		data.eatChicken=(EatChickenPartData)eatChicken.makePartData();
		data.cardCollect=(CardCollectPartData)cardCollect.makePartData();
		data.diyCollect=(DIYCollectPartData)diyCollect.makePartData();
		data.activityTask=(ActivityTaskPartData)activityTask.makePartData();
		data.jewelMerge=(JewelMergePartData)jewelMerge.makePartData();
		data.pvpMultipleRank=(PvpMultipleRankPartData)pvpMultipleRank.makePartData();
		data.prerogative=(PrerogativePartData)prerogative.makePartData();
		data.dreamFlorist=(DreamFloristPartData)dreamFlorist.makePartData();
		data.dinnerPartyMerge=(DinnerPartyMergePartData)dinnerPartyMerge.makePartData();
		data.threeClear=(ThreeClearPartData)threeClear.makePartData();
		data.escape=(EscapePartData)escape.makePartData();
		data.activityBattlePass=(ActivityBattlePassPartData)activityBattlePass.makePartData();
		data.bingo=(BingoPartData)bingo.makePartData();
		data.miniGame=(MiniGamePartData)miniGame.makePartData();
		data.excavateReward=(ExcavateRewardPartData)excavateReward.makePartData();
		data.periodicGift=(PeriodicGiftPartData)periodicGift.makePartData();
		data.dicePK=(DicePKPartData)dicePK.makePartData();
		data.activityBox=(ActivityBoxPartData)activityBox.makePartData();
		data.excavateMaze=(ExcavateMazePartData)excavateMaze.makePartData();
		data.battlePassNewSeason=(BattlePassNewSeasonPartData)battlePassNewSeason.makePartData();
		data.mainLevelCollect=(MainLevelCollectPartData)mainLevelCollect.makePartData();
		data.subGame=(SubGamePartData)subGame.makePartData();
		data.gridTask=(GridTaskPartData)gridTask.makePartData();
		data.pigSavingPot=(PigSavingPotPartData)pigSavingPot.makePartData();
		data.newTown=(NewTownPartData)newTown.makePartData();
		data.battlePassPro=(BattlePassProPartData)battlePassPro.makePartData();
		data.forestAdventure=(ForestAdventurePartData)forestAdventure.makePartData();
		data.winningCard=(WinningCardPartData)winningCard.makePartData();
		data.multiCore=(MultiCorePartData)multiCore.makePartData();
		data.excavateMap=(ExcavateMapPartData)excavateMap.makePartData();
		data.boxCollect=(BoxCollectPartData)boxCollect.makePartData();
		data.olympic=(OlympicPartData)olympic.makePartData();
		data.pk=(PkPartData)pk.makePartData();
		data.buffActivity=(BuffActivityPartData)buffActivity.makePartData();
		data.continuousLevel=(ContinuousLevelPartData)continuousLevel.makePartData();
		data.fishing=(FishingPartData)fishing.makePartData();
		data.signIn=(SignInPartData)signIn.makePartData();
		data.monopolyNew=(MonopolyNewPartData)monopolyNew.makePartData();
	}

	/// <summary>
	/// 输出日志
	/// </summary>
	public void log(int logType,string str)
	{
		// When checkLogValid returns false, the string is dropped and nothing is written.
		if(checkLogValid(logType))
		{
			// The config is looked up again here because checkLogValid returns only a bool.
			// sLogType from the config selects the output channel passed to Ctrl.toLog. A logType
			// with no config, let through by cancleLogValid, is written as a plain log (1).
			GClientLogInfoConfig config=GClientLogInfoConfig.getG(logType);
			Ctrl.toLog(str,config!=null ? config.sLogType : 1);
		}
	}

	/// <summary>
	/// 输出日志
	/// </summary>
	public void log(int logType,params object[] objs)
	{
		// StringUtils.objectsToString runs only after the check passes, so a log type that is
		// filtered out skips joining the objects.
		if(checkLogValid(logType))
		{
			// Looked up again for the same reason as in the string overload, with the same
			// fallback to channel 1.
			GClientLogInfoConfig config=GClientLogInfoConfig.getG(logType);
			Ctrl.toLog(StringUtils.objectsToString(objs),config!=null ? config.sLogType : 1);
		}
	}

	/// <summary>
	/// 检查该类日志是否可输出
	/// </summary>
	public bool checkLogValid(int logType)
	{
		// Setting cancleLogValid bypasses every check below: the missing-config case, the 1 to 5
		// range of sLogType, isOpen and the player filters. With it set, any logType passes.
		if(hsystem.cancleLogValid)
		{
			return true;
		}

		GClientLogInfoConfig config=GClientLogInfoConfig.getG(logType);

		// A type with no config row is refused here. The fallback channel in log is therefore
		// reached only when cancleLogValid let such a type through.
		if(config==null)
		{
			return false;
		}

		// Only channels 1 through 5 are accepted. A row with sLogType 0 or 6 is refused even when
		// isOpen is true.
		if(config.sLogType<1 || config.sLogType>5)
		{
			return false;
		}

		if(!config.isOpen)
		{
			// A closed row is refused for every player, white-listed ones included, because this
			// runs before the player lists are checked.
			return false;
		}

		// Until the system part reports inited, the player filters are skipped. Any open row with
		// a valid channel then passes, whatever the player ID or level.
		if(system.inited())
		{
			//黑名单
			if(config.blackPlayerIDSet.contains(role.playerID))
			{
				return false;
			}

			//不在白名单时按等级过滤
			if(!config.whitePlayerIDSet.contains(role.playerID))
			{
				// The white list only skips the level range. A player ID on both lists is still
				// refused, because the black-list check above runs first.
				int level=hrole.getHPartData().levelLevel;

				// A bound of -1 turns off that side of the range. With minLevel 10 and maxLevel
				// -1, a level 8 player is refused here and a level 30 player passes; with minLevel
				// 10 and maxLevel 20, level 25 is refused by the next check.
				if(config.minLevel!=-1 && level<config.minLevel)
				{
					return false;
				}

				if(config.maxLevel!=-1 && level>config.maxLevel)
				{
					return false;
				}
			}
		}

		// Reached when every check that applies has passed, including the case where system is not
		// yet inited and only the row checks ran.
		return true;
	}

	/// <summary>
	/// 发送消息
	/// </summary>
	public void send(BaseRequest request,bool checkOnline=false)
	{
		// With checkOnline left at its default of false, the request goes straight to base.send.
		// With true, a false answer from hsystem.checkOnline drops the request without sending it
		// and without telling the caller.
		if(checkOnline && !hsystem.checkOnline(true))
		{
			return;
		}

		base.send(request);
	}
}
