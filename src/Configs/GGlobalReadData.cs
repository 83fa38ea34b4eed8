using System;
using ShineEngine;

/// <summary>
/// 全局配置读取数据(global表的一行)
/// </summary>
public class GGlobalReadData:BaseData
{
	/// <summary>
	/// buff discount enter use ticket
	/// </summary>
	public int BuffDiscountEnterUseTicket;

	/// <summary>
	/// buff discount level
	/// </summary>
	public int BuffDiscountLevel;

	/// <summary>
	/// function id gashapon
	/// </summary>
	public int FunctionID_Gashapon;

	/// <summary>
	/// function id gashapon activity
	/// </summary>
	public int FunctionID_GashaponActivity;

	/// <summary>
	/// function id gift pack new template
	/// </summary>
	public int FunctionID_GiftPackNewTemplate;

	/// <summary>
	/// function id golden flower
	/// </summary>
	public int FunctionID_GoldenFlower;

	/// <summary>
	/// function id golf event
	/// </summary>
	public int FunctionID_GolfEvent;

	/// <summary>
	/// function id golf tri peaks a
	/// </summary>
	public int FunctionID_GolfTriPeaksA;

	/// <summary>
	/// winter holiday fun id3
	/// </summary>
	public int WinterHolidayFunId3;

	/// <summary>
	/// abs login use offline game
	/// </summary>
	public bool absLoginUseOfflineGame;

	/// <summary>
	/// achievement unlock
	/// </summary>
	public int achievementUnlock;

	/// <summary>
	/// activation code input max length
	/// </summary>
	public int activationCodeInputMaxLength;

	/// <summary>
	/// activity golf index
	/// </summary>
	public int activityGolfIndex;

	/// <summary>
	/// activity golf loop
	/// </summary>
	public int[] activityGolfLoop;

	/// <summary>
	/// activity tower cooling time
	/// </summary>
	public long activityTowerCoolingTime;

	/// <summary>
	/// activity tower tickets
	/// </summary>
	public int activityTowerTickets;

	/// <summary>
	/// activity limit level pass group
	/// </summary>
	public int[] activity_limit_level_pass_group;

	/// <summary>
	/// ad crash check login time
	/// </summary>
	public long adCrashCheckLoginTime;

	/// <summary>
	/// ad crash check pause time
	/// </summary>
	public long adCrashCheckPauseTime;

	/// <summary>
	/// ad good id
	/// </summary>
	public int adGoodId;

	/// <summary>
	/// ad pig buy all product id
	/// </summary>
	public int adPigBuyAllProductId;

	/// <summary>
	/// add spare count ad
	/// </summary>
	public int addSpareCountAd;

	/// <summary>
	/// add step shop id
	/// </summary>
	public int addStepShopId;

	/// <summary>
	/// add time shop id
	/// </summary>
	public int addTimeShopId;

	/// <summary>
	/// ads vip id
	/// </summary>
	public int adsVipId;

	/// <summary>
	/// adventure building item group
	/// </summary>
	public DIntData[] adventureBuildingItemGroup;

	/// <summary>
	/// adventure clear action templete
	/// </summary>
	public int adventureClearActionTemplete;

	/// <summary>
	/// adventure clear behavior templete
	/// </summary>
	public DIntData[] adventureClearBehaviorTemplete;

	/// <summary>
	/// adventure level fail
	/// </summary>
	public int adventureLevelFail;

	/// <summary>
	/// adventure level suc
	/// </summary>
	public int adventureLevelSuc;

	/// <summary>
	/// adventure tutorial stay time
	/// </summary>
	public int adventureTutorialStayTime;

	/// <summary>
	/// awesome item holiday
	/// </summary>
	public string awesomeItemHoliday;

	/// <summary>
	/// balloon dialog
	/// </summary>
	public int balloonDialog;

	/// <summary>
	/// balloon guide times
	/// </summary>
	public int balloonGuideTimes;

	/// <summary>
	/// balloon item path
	/// </summary>
	public string balloonItemPath;

	/// <summary>
	/// balloon path
	/// </summary>
	public string balloonPath;

	/// <summary>
	/// balloon space
	/// </summary>
	public float balloonSpace;

	/// <summary>
	/// balloon trigger bet1
	/// </summary>
	public bool balloonTriggerBet1;

	/// <summary>
	/// balloon trigger bet2
	/// </summary>
	public bool balloonTriggerBet2;

	/// <summary>
	/// balloon trigger user type
	/// </summary>
	public int[] balloonTriggerUserType;

	/// <summary>
	/// bet add card item id
	/// </summary>
	public int betAddCardItemId;

	/// <summary>
	/// bet undo item id
	/// </summary>
	public int betUndoItemId;

	/// <summary>
	/// block ads vip id
	/// </summary>
	public int blockAdsVipId;

	/// <summary>
	/// boss id
	/// </summary>
	public int[][] bossId;

	/// <summary>
	/// bp vip no ad open
	/// </summary>
	public bool bpVipNoAdOpen;

	/// <summary>
	/// branch task owen building
	/// </summary>
	public DIntData branchTaskOwenBuilding;

	/// <summary>
	/// build block load open
	/// </summary>
	public bool buildBlockLoadOpen;

	/// <summary>
	/// build item icon
	/// </summary>
	public string buildItemIcon;

	/// <summary>
	/// build item lock icon
	/// </summary>
	public string buildItemLockIcon;

	/// <summary>
	/// build item position offset
	/// </summary>
	public float[] buildItemPositionOffset;

	/// <summary>
	/// building load eff
	/// </summary>
	public string buildingLoadEff;

	/// <summary>
	/// bundle shop fake id
	/// </summary>
	public int bundleShopFakeId;

	/// <summary>
	/// camera dream
	/// </summary>
	public string cameraDream;

	/// <summary>
	/// card collect achievement bundle hotfix info id
	/// </summary>
	public int cardCollectAchievementBundleHotfixInfoId;

	/// <summary>
	/// card collect pack num x2
	/// </summary>
	public string cardCollectPackNumX2;

	/// <summary>
	/// card collect pack num x3
	/// </summary>
	public string cardCollectPackNumX3;

	/// <summary>
	/// card collect pack num x4
	/// </summary>
	public string cardCollectPackNumX4;

	/// <summary>
	/// card inters placement id
	/// </summary>
	public int cardIntersPlacementId;

	/// <summary>
	/// card record is open
	/// </summary>
	public bool cardRecordIsOpen;

	/// <summary>
	/// card restore effective time
	/// </summary>
	public long cardRestoreEffectiveTime;

	/// <summary>
	/// card restore is open
	/// </summary>
	public bool cardRestoreIsOpen;

	/// <summary>
	/// card restore time limit
	/// </summary>
	public int cardRestoreTimeLimit;

	/// <summary>
	/// card restore unlock level
	/// </summary>
	public int cardRestoreUnlockLevel;

	/// <summary>
	/// card restore version
	/// </summary>
	public int cardRestoreVersion;

	/// <summary>
	/// card shadow mat
	/// </summary>
	public string cardShadowMat;

	/// <summary>
	/// card solitaire ad speed
	/// </summary>
	public DIntData[] cardSolitaireAdSpeed;

	/// <summary>
	/// card solitaire auto hint interval
	/// </summary>
	public int cardSolitaireAutoHintInterval;

	/// <summary>
	/// card solitaire extra rewards
	/// </summary>
	public int[] cardSolitaireExtraRewards;

	/// <summary>
	/// card solitaire free num
	/// </summary>
	public int cardSolitaireFreeNum;

	/// <summary>
	/// card solitaire group points rewards
	/// </summary>
	public int[][] cardSolitaireGroupPointsRewards;

	/// <summary>
	/// card solitaire group reward close
	/// </summary>
	public string cardSolitaireGroupRewardClose;

	/// <summary>
	/// card solitaire group reward open
	/// </summary>
	public string cardSolitaireGroupRewardOpen;

	/// <summary>
	/// card solitaire group reward spine
	/// </summary>
	public string cardSolitaireGroupRewardSpine;

	/// <summary>
	/// card solitaire group reward spine action
	/// </summary>
	public string cardSolitaireGroupRewardSpineAction;

	/// <summary>
	/// card solitaire hint
	/// </summary>
	public int cardSolitaireHint;

	/// <summary>
	/// card solitaire hint shop id
	/// </summary>
	public int cardSolitaireHintShopId;

	/// <summary>
	/// card solitaire magic arrow time
	/// </summary>
	public long cardSolitaireMagicArrowTime;

	/// <summary>
	/// card solitaire magic stick icon
	/// </summary>
	public string cardSolitaireMagicStickIcon;

	/// <summary>
	/// card solitaire magic stick prop
	/// </summary>
	public int cardSolitaireMagicStickProp;

	/// <summary>
	/// card solitaire magic stick shop id
	/// </summary>
	public int cardSolitaireMagicStickShopId;

	/// <summary>
	/// card solitaire points icon
	/// </summary>
	public string cardSolitairePointsIcon;

	/// <summary>
	/// card solitaire points max
	/// </summary>
	public int cardSolitairePointsMax;

	/// <summary>
	/// card solitaire points max extra
	/// </summary>
	public int cardSolitairePointsMaxExtra;

	/// <summary>
	/// card solitaire points transfer
	/// </summary>
	public int[][] cardSolitairePointsTransfer;

	/// <summary>
	/// card solitaire rate free
	/// </summary>
	public DIntData[] cardSolitaireRateFree;

	/// <summary>
	/// card solitaire revoke
	/// </summary>
	public int cardSolitaireRevoke;

	/// <summary>
	/// card solitaire revoke shop id
	/// </summary>
	public int cardSolitaireRevokeShopId;

	/// <summary>
	/// card solitaire score change flag
	/// </summary>
	public bool cardSolitaireScoreChangeFlag;

	/// <summary>
	/// card solitaire score rate
	/// </summary>
	public float[] cardSolitaireScoreRate;

	/// <summary>
	/// card solitaire shuffle icon
	/// </summary>
	public string cardSolitaireShuffleIcon;

	/// <summary>
	/// card solitaire shuffle prop
	/// </summary>
	public int cardSolitaireShuffleProp;

	/// <summary>
	/// card solitaire shuffle shop id
	/// </summary>
	public int cardSolitaireShuffleShopId;

	/// <summary>
	/// card solitaire star num
	/// </summary>
	public DIntData cardSolitaireStarNum;

	/// <summary>
	/// card solitaire start action
	/// </summary>
	public int cardSolitaireStartAction;

	/// <summary>
	/// card wild
	/// </summary>
	public string card_wild;

	/// <summary>
	/// change role name times max
	/// </summary>
	public int changeRoleNameTimesMax;

	/// <summary>
	/// charge forbid inters days
	/// </summary>
	public long chargeForbidIntersDays;

	/// <summary>
	/// charge time out
	/// </summary>
	public int chargeTimeOut;

	/// <summary>
	/// clover icon
	/// </summary>
	public string clover_Icon;

	/// <summary>
	/// coin buff item id
	/// </summary>
	public int coinBuffItemId;

	/// <summary>
	/// coin buff pop max
	/// </summary>
	public int coinBuffPopMax;

	/// <summary>
	/// coin spine
	/// </summary>
	public string coin_spine;

	/// <summary>
	/// collect scattered
	/// </summary>
	public bool collectScattered;

	/// <summary>
	/// collection item normal frame
	/// </summary>
	public string collection_itemNormalFrame;

	/// <summary>
	/// collection item special frame
	/// </summary>
	public string collection_itemSpecialFrame;

	/// <summary>
	/// color egg daily max num
	/// </summary>
	public int colorEggDailyMaxNum;

	/// <summary>
	/// color egg init num
	/// </summary>
	public int colorEggInitNum;

	/// <summary>
	/// color egg reset cd
	/// </summary>
	public int colorEggResetCD;

	/// <summary>
	/// common gift1 close
	/// </summary>
	public string commonGift1Close;

	/// <summary>
	/// common gift1 open
	/// </summary>
	public string commonGift1Open;

	/// <summary>
	/// community chat item icon
	/// </summary>
	public string communityChatItemIcon;

	/// <summary>
	/// community room id
	/// </summary>
	public int communityRoomId;

	/// <summary>
	/// compensation
	/// </summary>
	public DIntData compensation;

	/// <summary>
	/// compensation mail id
	/// </summary>
	public int compensationMailId;

	/// <summary>
	/// constell challenge experience skin
	/// </summary>
	public bool constellChallengeExperienceSkin;

	/// <summary>
	/// cross animator circle
	/// </summary>
	public string crossAnimator_Circle;

	/// <summary>
	/// cur level failed count
	/// </summary>
	public int curLevelFailedCount;

	/// <summary>
	/// currency conbo
	/// </summary>
	public int currencyConbo;

	/// <summary>
	/// currency energy
	/// </summary>
	public int currencyEnergy;

	/// <summary>
	/// currency score
	/// </summary>
	public int currencyScore;

	/// <summary>
	/// currency wheel
	/// </summary>
	public int currencyWheel;

	/// <summary>
	/// dailog tips
	/// </summary>
	public string dailogTips;

	/// <summary>
	/// daily rate add division lv
	/// </summary>
	public int dailyRateAddDivisionLv;

	/// <summary>
	/// daily rate add open
	/// </summary>
	public int dailyRateAddOpen;

	/// <summary>
	/// daily rate big lv num
	/// </summary>
	public int dailyRateBigLvNum;

	/// <summary>
	/// daily rate easy p
	/// </summary>
	public float dailyRateEasyP;

	/// <summary>
	/// daily rate hard p
	/// </summary>
	public float dailyRateHardP;

	/// <summary>
	/// daily rate normal p
	/// </summary>
	public float dailyRateNormalP;

	/// <summary>
	/// daily rate small lv coefficient
	/// </summary>
	public float dailyRateSmallLvCoefficient;

	/// <summary>
	/// decorate area
	/// </summary>
	public int[] decorateArea;

	/// <summary>
	/// decorate edit
	/// </summary>
	public string decorateEdit;

	/// <summary>
	/// decorate first area id
	/// </summary>
	public int decorateFirstAreaId;

	/// <summary>
	/// decorate floor
	/// </summary>
	public string decorateFloor;

	/// <summary>
	/// decorate grid size
	/// </summary>
	public float decorateGridSize;

	/// <summary>
	/// decorate npc max
	/// </summary>
	public int decorateNpcMax;

	/// <summary>
	/// decorate root
	/// </summary>
	public string decorateRoot;

	/// <summary>
	/// default main npc
	/// </summary>
	public int[] defaultMainNpc;

	/// <summary>
	/// di charge event
	/// </summary>
	public int[] diChargeEvent;

	/// <summary>
	/// di finish level event
	/// </summary>
	public int[] diFinishLevelEvent;

	/// <summary>
	/// di prosperyty level event
	/// </summary>
	public int[] diProsperytyLevelEvent;

	/// <summary>
	/// dialog default content
	/// </summary>
	public string dialogDefaultContent;

	/// <summary>
	/// dinner party body id
	/// </summary>
	public int dinnerPartyBodyId;

	/// <summary>
	/// dinner party dirty id
	/// </summary>
	public int dinnerPartyDirtyId;

	/// <summary>
	/// diy room id
	/// </summary>
	public int diyRoomId;

	/// <summary>
	/// dlc entrance open
	/// </summary>
	public bool dlcEntranceOpen;

	/// <summary>
	/// dlc finish task animator
	/// </summary>
	public string dlcFinishTaskAnimator;

	/// <summary>
	/// dollar icon
	/// </summary>
	public string dollar_Icon;

	/// <summary>
	/// double recharge item is double
	/// </summary>
	public bool doubleRechargeItemIsDouble;

	/// <summary>
	/// dream club vip id
	/// </summary>
	public int dreamClubVipId;

	/// <summary>
	/// eliminate collect eff
	/// </summary>
	public string eliminateCollectEff;

	/// <summary>
	/// end game return ticket
	/// </summary>
	public int[][] endGameReturnTicket;

	/// <summary>
	/// end game return ticket item id
	/// </summary>
	public int endGameReturnTicketItemId;

	/// <summary>
	/// enter level bet lock tips time
	/// </summary>
	public int enterLevelBetLockTipsTime;

	/// <summary>
	/// enter level multiplier bubble activity
	/// </summary>
	public string enterLevelMultiplierBubbleActivity;

	/// <summary>
	/// enter level multiplier bubble end time
	/// </summary>
	public string enterLevelMultiplierBubbleEndTime;

	/// <summary>
	/// enter level multiplier bubble hide cd
	/// </summary>
	public int enterLevelMultiplierBubbleHideCd;

	/// <summary>
	/// enter level multiplier bubble normal
	/// </summary>
	public string enterLevelMultiplierBubbleNormal;

	/// <summary>
	/// enter level multiplier bubble show cd
	/// </summary>
	public int enterLevelMultiplierBubbleShowCd;

	/// <summary>
	/// enter level multiplier bubble start time
	/// </summary>
	public string enterLevelMultiplierBubbleStartTime;

	/// <summary>
	/// enter level multiplier continue x1 count
	/// </summary>
	public int enterLevelMultiplierContinueX1Count;

	/// <summary>
	/// enter level coin and clover1
	/// </summary>
	public string enterLevel_coinAndClover1;

	/// <summary>
	/// enter level coin and clover2
	/// </summary>
	public string enterLevel_coinAndClover2;

	/// <summary>
	/// enter level coin and clover3
	/// </summary>
	public string enterLevel_coinAndClover3;

	/// <summary>
	/// enter level coin and clover4
	/// </summary>
	public string enterLevel_coinAndClover4;

	/// <summary>
	/// enter level reward is spine
	/// </summary>
	public bool enterLevel_reward_isSpine;

	/// <summary>
	/// enter level reward spine name 1
	/// </summary>
	public string enterLevel_reward_spineName_1;

	/// <summary>
	/// enter level reward spine name 2
	/// </summary>
	public string enterLevel_reward_spineName_2;

	/// <summary>
	/// enter level reward spine name 3
	/// </summary>
	public string enterLevel_reward_spineName_3;

	/// <summary>
	/// enter level reward spine name 4
	/// </summary>
	public string enterLevel_reward_spineName_4;

	/// <summary>
	/// enter level reward spine name idle
	/// </summary>
	public string enterLevel_reward_spineName_idle;

	/// <summary>
	/// enter level reward spine name idle2
	/// </summary>
	public string enterLevel_reward_spineName_idle2;

	/// <summary>
	/// enter level reward spine name idle3
	/// </summary>
	public string enterLevel_reward_spineName_idle3;

	/// <summary>
	/// enter level reward spine name idle4
	/// </summary>
	public string enterLevel_reward_spineName_idle4;

	/// <summary>
	/// enter rate2 open
	/// </summary>
	public int enterRate2Open;

	/// <summary>
	/// enter rate3 open
	/// </summary>
	public int enterRate3Open;

	/// <summary>
	/// escape robot icon path
	/// </summary>
	public string escapeRobotIconPath;

	/// <summary>
	/// event golf loop
	/// </summary>
	public int[] eventGolfLoop;

	/// <summary>
	/// fade border uipath
	/// </summary>
	public string fadeBorderUIPath;

	/// <summary>
	/// fail add step count
	/// </summary>
	public int failAddStepCount;

	/// <summary>
	/// fail add time count
	/// </summary>
	public int failAddTimeCount;

	/// <summary>
	/// fail bundle1 discount
	/// </summary>
	public float failBundle1Discount;

	/// <summary>
	/// fail bundle2 discount
	/// </summary>
	public float failBundle2Discount;

	/// <summary>
	/// fail bundle cownt down
	/// </summary>
	public int failBundleCowntDown;

	/// <summary>
	/// favorate exp
	/// </summary>
	public int[] favorateExp;

	/// <summary>
	/// fb link reward
	/// </summary>
	public int fbLinkReward;

	/// <summary>
	/// first win points doubled image
	/// </summary>
	public string firstWinPointsDoubledImage;

	/// <summary>
	/// floor harves clt num
	/// </summary>
	public int floorHarvesCltNum;

	/// <summary>
	/// floor harvest cooldown
	/// </summary>
	public int floorHarvestCooldown;

	/// <summary>
	/// flop card card back
	/// </summary>
	public string flopCard_cardBack;

	/// <summary>
	/// fly pig max time
	/// </summary>
	public int flyPigMaxTime;

	/// <summary>
	/// fly piggy ad status index
	/// </summary>
	public int flyPiggyAdStatusIndex;

	/// <summary>
	/// fly effect
	/// </summary>
	public string fly_effect;

	/// <summary>
	/// free ad shop id
	/// </summary>
	public int freeAdShopId;

	/// <summary>
	/// fun event group check coexistence cd
	/// </summary>
	public int funEventGroupCheckCoexistenceCD;

	/// <summary>
	/// game level box reward id
	/// </summary>
	public int gameLevelBoxRewardID;

	/// <summary>
	/// game level dynamic build task check count
	/// </summary>
	public int gameLevelDynamic_buildTaskCheckCount;

	/// <summary>
	/// game outer fly activity id
	/// </summary>
	public int[] gameOuterFlyActivityId;

	/// <summary>
	/// game outer fly duration
	/// </summary>
	public float gameOuterFlyDuration;

	/// <summary>
	/// game outer fly interval
	/// </summary>
	public float gameOuterFlyInterval;

	/// <summary>
	/// game outer fly same time
	/// </summary>
	public bool gameOuterFlySameTime;

	/// <summary>
	/// game outer tutorial max level
	/// </summary>
	public int gameOuterTutorialMaxLevel;

	/// <summary>
	/// game outer tutorial stay time
	/// </summary>
	public int gameOuterTutorialStayTime;

	/// <summary>
	/// game ticket cd
	/// </summary>
	public int gameTicketCD;

	/// <summary>
	/// game ticket id
	/// </summary>
	public int gameTicketId;

	/// <summary>
	/// game ticket max
	/// </summary>
	public int gameTicketMax;

	/// <summary>
	/// game ticket open
	/// </summary>
	public int gameTicketOpen;

	/// <summary>
	/// game ticket y
	/// </summary>
	public float gameTicketY;

	/// <summary>
	/// gaminer ticket
	/// </summary>
	public int gaminer_Ticket;

	/// <summary>
	/// gift pack group change building item skin
	/// </summary>
	public int[] giftPackGroupChangeBuildingItemSkin;

	/// <summary>
	/// gift package stage shop fake id
	/// </summary>
	public int giftPackageStageShopFakeId;

	/// <summary>
	/// gm max image upload size
	/// </summary>
	public int gmMaxImageUploadSize;

	/// <summary>
	/// gold usd rate
	/// </summary>
	public float goldUsdRate;

	/// <summary>
	/// gold icon
	/// </summary>
	public string gold_Icon;

	/// <summary>
	/// gold lighter
	/// </summary>
	public string gold_lighter;

	/// <summary>
	/// growth good id
	/// </summary>
	public int growthGoodId;

	/// <summary>
	/// guide screen click eff active
	/// </summary>
	public bool guideScreenClickEffActive;

	/// <summary>
	/// guide undo count
	/// </summary>
	public int guideUndoCount;

	/// <summary>
	/// hall inters placement id
	/// </summary>
	public int hallIntersPlacementId;

	/// <summary>
	/// hand insert black hole
	/// </summary>
	public int handInsertBlackHole;

	/// <summary>
	/// hand insert color wild
	/// </summary>
	public int handInsertColorWild;

	/// <summary>
	/// hand wild gold
	/// </summary>
	public int handWildGold;

	/// <summary>
	/// harvest coin percent
	/// </summary>
	public float harvestCoinPercent;

	/// <summary>
	/// hero ids
	/// </summary>
	public int[] heroIds;

	/// <summary>
	/// icon hot path
	/// </summary>
	public string iconHotPath;

	/// <summary>
	/// icon new path
	/// </summary>
	public string iconNewPath;

	/// <summary>
	/// interactive max
	/// </summary>
	public long interactiveMax;

	/// <summary>
	/// interactive step exp
	/// </summary>
	public int[] interactiveStepExp;

	/// <summary>
	/// is open card pool
	/// </summary>
	public bool isOpenCardPool;

	/// <summary>
	/// is open card shadow
	/// </summary>
	public bool isOpenCardShadow;

	/// <summary>
	/// is open frame check
	/// </summary>
	public bool isOpenFrameCheck;

	/// <summary>
	/// is show snow effect
	/// </summary>
	public bool isShowSnowEffect;

	/// <summary>
	/// is star guarantee open
	/// </summary>
	public bool isStarGuaranteeOpen;

	/// <summary>
	/// item double clover
	/// </summary>
	public int itemDoubleClover;

	/// <summary>
	/// item double gold
	/// </summary>
	public int itemDoubleGold;

	/// <summary>
	/// item id treasure
	/// </summary>
	public int itemIdTreasure;

	/// <summary>
	/// item tag path building
	/// </summary>
	public string itemTagPath_building;

	/// <summary>
	/// item tag path diy
	/// </summary>
	public string itemTagPath_diy;

	/// <summary>
	/// jewel merge auto hint wait
	/// </summary>
	public int jewelMerge_autoHintWait;

	/// <summary>
	/// klondike restore effective time
	/// </summary>
	public long klondikeRestoreEffectiveTime;

	/// <summary>
	/// klondike restore is open
	/// </summary>
	public bool klondikeRestoreIsOpen;

	/// <summary>
	/// klondike restore time limit
	/// </summary>
	public int klondikeRestoreTimeLimit;

	/// <summary>
	/// klondike score gift board path
	/// </summary>
	public string klondikeScoreGiftBoardPath;

	/// <summary>
	/// label purple
	/// </summary>
	public string label_purple;

	/// <summary>
	/// label red
	/// </summary>
	public string label_red;

	/// <summary>
	/// laser gun count
	/// </summary>
	public int laserGunCount;

	/// <summary>
	/// last card winner level
	/// </summary>
	public int lastCardWinnerLevel;

	/// <summary>
	/// last win add zero hand
	/// </summary>
	public string lastWinAddZeroHand;

	/// <summary>
	/// last win gift icon
	/// </summary>
	public string[] lastWinGiftIcon;

	/// <summary>
	/// last win gift icon open
	/// </summary>
	public string[] lastWinGiftIconOpen;

	/// <summary>
	/// last win icon
	/// </summary>
	public string lastWinIcon;

	/// <summary>
	/// last win icon2
	/// </summary>
	public string lastWinIcon2;

	/// <summary>
	/// level back open enter level
	/// </summary>
	public int[] levelBackOpenEnterLevel;

	/// <summary>
	/// level drop item2 func ids
	/// </summary>
	public int[] levelDropItem2FuncIds;

	/// <summary>
	/// level drop item double prefab
	/// </summary>
	public string levelDropItemDoublePrefab;

	/// <summary>
	/// level failed max
	/// </summary>
	public float levelFailedMax;

	/// <summary>
	/// level failed min
	/// </summary>
	public float levelFailedMin;

	/// <summary>
	/// level level enter rate2
	/// </summary>
	public float levelLevelEnterRate2;

	/// <summary>
	/// level level enter rate3
	/// </summary>
	public float levelLevelEnterRate3;

	/// <summary>
	/// level level enter rate4
	/// </summary>
	public float levelLevelEnterRate4;

	/// <summary>
	/// level level max
	/// </summary>
	public int levelLevelMax;

	/// <summary>
	/// level success max
	/// </summary>
	public float levelSuccessMax;

	/// <summary>
	/// level success min
	/// </summary>
	public float levelSuccessMin;

	/// <summary>
	/// level btn eff level
	/// </summary>
	public int level_btn_eff_level;

	/// <summary>
	/// level failed rate
	/// </summary>
	public float level_failed_rate;

	/// <summary>
	/// limit gift bg
	/// </summary>
	public string limitGiftBg;

	/// <summary>
	/// limit gift icon
	/// </summary>
	public string limitGiftIcon;

	/// <summary>
	/// limit time pass level add score
	/// </summary>
	public int[] limitTimePassLevelAddScore;

	/// <summary>
	/// limited time icon path
	/// </summary>
	public string limitedTimeIconPath;

	/// <summary>
	/// loop build speak id
	/// </summary>
	public int loopBuildSpeakId;

	/// <summary>
	/// loop build speak time
	/// </summary>
	public int loopBuildSpeakTime;

	/// <summary>
	/// loop level end
	/// </summary>
	public int loopLevelEnd;

	/// <summary>
	/// loop level max
	/// </summary>
	public int loopLevelMax;

	/// <summary>
	/// loop level start
	/// </summary>
	public int loopLevelStart;

	/// <summary>
	/// lte bundle hotfix info id
	/// </summary>
	public int lteBundleHotfixInfoID;

	/// <summary>
	/// lte car max count
	/// </summary>
	public int lteCarMaxCount;

	/// <summary>
	/// lte car speed
	/// </summary>
	public float lteCarSpeed;

	/// <summary>
	/// lte coming soon room big icon
	/// </summary>
	public string lteComingSoonRoomBigIcon;

	/// <summary>
	/// lte fb room id
	/// </summary>
	public int lteFbRoomId;

	/// <summary>
	/// lte left list flag
	/// </summary>
	public bool lteLeftListFlag;

	/// <summary>
	/// lte left list item height
	/// </summary>
	public int lteLeftListItemHeight;

	/// <summary>
	/// lte room completed effect
	/// </summary>
	public string lteRoomCompletedEffect;

	/// <summary>
	/// lte room completed scale
	/// </summary>
	public float lteRoomCompletedScale;

	/// <summary>
	/// lte clover image2
	/// </summary>
	public string lte_cloverImage2;

	/// <summary>
	/// lte coin image2
	/// </summary>
	public string lte_coinImage2;

	/// <summary>
	/// lte currency star detail id
	/// </summary>
	public int lte_currencyStarDetailId;

	/// <summary>
	/// lte not coin reward dress id
	/// </summary>
	public int lte_notCoinRewardDressId;

	/// <summary>
	/// map default bg
	/// </summary>
	public string mapDefaultBg;

	/// <summary>
	/// millionaire buy num
	/// </summary>
	public int millionaireBuyNum;

	/// <summary>
	/// millionaire buy start
	/// </summary>
	public long millionaireBuyStart;

	/// <summary>
	/// millionaire buy step
	/// </summary>
	public long millionaireBuyStep;

	/// <summary>
	/// millionaire map path
	/// </summary>
	public string millionaireMapPath;

	/// <summary>
	/// min streak length
	/// </summary>
	public int minStreakLength;

	/// <summary>
	/// mini klondike magic operation
	/// </summary>
	public int miniKlondikeMagicOperation;

	/// <summary>
	/// mini klondike magic score
	/// </summary>
	public int miniKlondikeMagicScore;

	/// <summary>
	/// mini klondike revive magic count
	/// </summary>
	public int miniKlondikeReviveMagicCount;

	/// <summary>
	/// monoply base ponts
	/// </summary>
	public int monoplyBasePonts;

	/// <summary>
	/// monoply base token
	/// </summary>
	public int monoplyBaseToken;

	/// <summary>
	/// monoply board path
	/// </summary>
	public string monoplyBoardPath;

	/// <summary>
	/// monoply coin cube bet
	/// </summary>
	public int monoplyCoinCubeBet;

	/// <summary>
	/// monoply level start
	/// </summary>
	public int monoplyLevelStart;

	/// <summary>
	/// monoply loop reward
	/// </summary>
	public DIntData[] monoplyLoopReward;

	/// <summary>
	/// monoply map id
	/// </summary>
	public int monoplyMapId;

	/// <summary>
	/// monoply pass lv points
	/// </summary>
	public int monoplyPassLvPoints;

	/// <summary>
	/// monoply points cube bet
	/// </summary>
	public int monoplyPointsCubeBet;

	/// <summary>
	/// monoply ticket src
	/// </summary>
	public string monoplyTicketSrc;

	/// <summary>
	/// monoply token cube bet
	/// </summary>
	public int monoplyTokenCubeBet;

	/// <summary>
	/// move hspare space
	/// </summary>
	public int moveHSpareSpace;

	/// <summary>
	/// move item duration
	/// </summary>
	public int moveItemDuration;

	/// <summary>
	/// need log send server
	/// </summary>
	public bool needLogSendServer;

	/// <summary>
	/// need login refresh internet ip
	/// </summary>
	public bool needLoginRefreshInternetIP;

	/// <summary>
	/// need new hand
	/// </summary>
	public bool needNewHand;

	/// <summary>
	/// net gm syn update one
	/// </summary>
	public int net_gm_syn_update_one;

	/// <summary>
	/// new dia ab
	/// </summary>
	public int[] newDiaAb;

	/// <summary>
	/// nightmare cd
	/// </summary>
	public int nightmareCD;

	/// <summary>
	/// nightmare day max
	/// </summary>
	public int nightmareDayMax;

	/// <summary>
	/// nightmare flop card rewards
	/// </summary>
	public int[] nightmareFlopCardRewards;

	/// <summary>
	/// nightmare id ad campaign default
	/// </summary>
	public int nightmareId_adCampaign_default;

	/// <summary>
	/// nightmare item id
	/// </summary>
	public int nightmareItemId;

	/// <summary>
	/// nightmare rewards
	/// </summary>
	public int[] nightmareRewards;

	/// <summary>
	/// nightmare sheep item id
	/// </summary>
	public int nightmareSheepItemId;

	/// <summary>
	/// nightmare streak2
	/// </summary>
	public int nightmareStreak2;

	/// <summary>
	/// nightmare streak3
	/// </summary>
	public int nightmareStreak3;

	/// <summary>
	/// no ad good id
	/// </summary>
	public int noAdGoodId;

	/// <summary>
	/// notify open lv
	/// </summary>
	public int notifyOpenLv;

	/// <summary>
	/// notify luckspin move speed
	/// </summary>
	public int notify_luckspin_moveSpeed;

	/// <summary>
	/// notify luckspin open
	/// </summary>
	public bool notify_luckspin_open;

	/// <summary>
	/// notify luckspin robot interval
	/// </summary>
	public int notify_luckspin_robot_interval;

	/// <summary>
	/// notify luckspin robot show wait
	/// </summary>
	public float notify_luckspin_robot_showWait;

	/// <summary>
	/// notify wardrobe surprise box move speed
	/// </summary>
	public int notify_wardrobeSurpriseBox_moveSpeed;

	/// <summary>
	/// notify wardrobe surprise box open
	/// </summary>
	public bool notify_wardrobeSurpriseBox_open;

	/// <summary>
	/// notify wardrobe surprise box robot interval
	/// </summary>
	public int notify_wardrobeSurpriseBox_robot_interval;

	/// <summary>
	/// notify wardrobe surprise box robot show wait
	/// </summary>
	public float notify_wardrobeSurpriseBox_robot_showWait;

	/// <summary>
	/// npc story gift pack buy cd
	/// </summary>
	public int npcStoryGiftPackBuyCd;

	/// <summary>
	/// npc story gift pack dif coin rate
	/// </summary>
	public int npcStoryGiftPackDifCoinRate;

	/// <summary>
	/// npc story gift pack limit times
	/// </summary>
	public int npcStoryGiftPackLimitTimes;

	/// <summary>
	/// num target desk open
	/// </summary>
	public bool numTargetDeskOpen;

	/// <summary>
	/// open shop function id
	/// </summary>
	public int[] openShopFunctionId;

	/// <summary>
	/// outer screen click eff active
	/// </summary>
	public bool outerScreenClickEffActive;

	/// <summary>
	/// package item count
	/// </summary>
	public int packageItemCount;

	/// <summary>
	/// path bet 1
	/// </summary>
	public string path_bet_1;

	/// <summary>
	/// path bet 2
	/// </summary>
	public string path_bet_2;

	/// <summary>
	/// path bet 3
	/// </summary>
	public string path_bet_3;

	/// <summary>
	/// piggy buy all ad status index
	/// </summary>
	public int piggyBuyAllAdStatusIndex;

	/// <summary>
	/// piggy charge num
	/// </summary>
	public long piggyChargeNum;

	/// <summary>
	/// piggy coin multiple
	/// </summary>
	public long piggyCoinMultiple;

	/// <summary>
	/// piggy consist time
	/// </summary>
	public long piggyConsistTime;

	/// <summary>
	/// piggy cool time
	/// </summary>
	public long piggyCoolTime;

	/// <summary>
	/// piggy double ad status index
	/// </summary>
	public int piggyDoubleAdStatusIndex;

	/// <summary>
	/// piggy max charge num
	/// </summary>
	public long piggyMaxChargeNum;

	/// <summary>
	/// piggy open lv
	/// </summary>
	public int piggyOpenLv;

	/// <summary>
	/// player name length
	/// </summary>
	public int playerNameLength;

	/// <summary>
	/// player signature length
	/// </summary>
	public int playerSignatureLength;

	/// <summary>
	/// preset ad weights
	/// </summary>
	public int[][] presetAdWeights;

	/// <summary>
	/// privacy policy
	/// </summary>
	public string privacyPolicy;

	/// <summary>
	/// progress flash max
	/// </summary>
	public float progressFlashMax;

	/// <summary>
	/// progress flash min
	/// </summary>
	public float progressFlashMin;

	/// <summary>
	/// prop price bet
	/// </summary>
	public bool propPriceBet;

	/// <summary>
	/// prop use bet
	/// </summary>
	public bool propUseBet;

	/// <summary>
	/// prop enough circle
	/// </summary>
	public string prop_enough_circle;

	/// <summary>
	/// prop not enough circle
	/// </summary>
	public string prop_not_enough_circle;

	/// <summary>
	/// prosperity good origin price
	/// </summary>
	public float prosperityGoodOriginPrice;

	/// <summary>
	/// prosperity icon
	/// </summary>
	public string prosperityIcon;

	/// <summary>
	/// prosperity icon with level
	/// </summary>
	public string prosperityIconWithLevel;

	/// <summary>
	/// puzzle control distance
	/// </summary>
	public float puzzleControlDistance;

	/// <summary>
	/// puzzle share type
	/// </summary>
	public int puzzleShareType;

	/// <summary>
	/// ran video reward card
	/// </summary>
	public int ranVideoRewardCard;

	/// <summary>
	/// ran video reward rate
	/// </summary>
	public int[] ranVideoRewardRate;

	/// <summary>
	/// ran video reward video rate
	/// </summary>
	public int[] ranVideoRewardVideoRate;

	/// <summary>
	/// random main line bg
	/// </summary>
	public int randomMainLineBg;

	/// <summary>
	/// rate open day
	/// </summary>
	public int rateOpenDay;

	/// <summary>
	/// rate open lv
	/// </summary>
	public int rateOpenLv;

	/// <summary>
	/// rate remote config type
	/// </summary>
	public int rateRemoteConfigType;

	/// <summary>
	/// receipt seg num
	/// </summary>
	public float receiptSegNum;

	/// <summary>
	/// rect kill aoe
	/// </summary>
	public float rectKillAoe;

	/// <summary>
	/// rect kill cross
	/// </summary>
	public float[] rectKillCross;

	/// <summary>
	/// rect kill h
	/// </summary>
	public float rectKillH;

	/// <summary>
	/// rect kill p
	/// </summary>
	public float rectKillP;

	/// <summary>
	/// refund multi mail id
	/// </summary>
	public int refundMultiMailId;

	/// <summary>
	/// retry inters placement id
	/// </summary>
	public int retryIntersPlacementId;

	/// <summary>
	/// room completed effect
	/// </summary>
	public string roomCompletedEffect;

	/// <summary>
	/// running way build task id3
	/// </summary>
	public int runningWayBuildTaskID3;

	/// <summary>
	/// script desk percent
	/// </summary>
	public float scriptDeskPercent;

	/// <summary>
	/// setting guide open time
	/// </summary>
	public long settingGuideOpenTime;

	/// <summary>
	/// silver vip id
	/// </summary>
	public int silverVipId;

	/// <summary>
	/// single ticket switch
	/// </summary>
	public int[][] singleTicketSwitch;

	/// <summary>
	/// smash egg token bet
	/// </summary>
	public int smashEggTokenBet;

	/// <summary>
	/// spare bomb count
	/// </summary>
	public int spareBombCount;

	/// <summary>
	/// spin time
	/// </summary>
	public float spinTime;

	/// <summary>
	/// spin wait time
	/// </summary>
	public int spinWaitTime;

	/// <summary>
	/// star guarantee group
	/// </summary>
	public DIntData[] starGuaranteeGroup;

	/// <summary>
	/// star spin max
	/// </summary>
	public int starSpinMax;

	/// <summary>
	/// star spin max pop after level
	/// </summary>
	public int starSpinMaxPopAfterLevel;

	/// <summary>
	/// star effect path
	/// </summary>
	public string star_effectPath;

	/// <summary>
	/// star icon
	/// </summary>
	public string star_icon;

	/// <summary>
	/// story interactive interval
	/// </summary>
	public int storyInteractiveInterval;

	/// <summary>
	/// streak datum
	/// </summary>
	public float streakDatum;

	/// <summary>
	/// streak rank item id
	/// </summary>
	public int streakRankItemId;

	/// <summary>
	/// sub game board path
	/// </summary>
	public string subGameBoardPath;

	/// <summary>
	/// sub game open time
	/// </summary>
	public long subGameOpenTime;

	/// <summary>
	/// sub klondike hint prop
	/// </summary>
	public int subKlondikeHintProp;

	/// <summary>
	/// sub klondike hint shop id
	/// </summary>
	public int subKlondikeHintShopId;

	/// <summary>
	/// sub klondike magic stick prop
	/// </summary>
	public int subKlondikeMagicStickProp;

	/// <summary>
	/// sub klondike magic stick shop id
	/// </summary>
	public int subKlondikeMagicStickShopId;

	/// <summary>
	/// sub klondike revoke prop
	/// </summary>
	public int subKlondikeRevokeProp;

	/// <summary>
	/// sub klondike revoke shop id
	/// </summary>
	public int subKlondikeRevokeShopId;

	/// <summary>
	/// sub klondike shuffle prop
	/// </summary>
	public int subKlondikeShuffleProp;

	/// <summary>
	/// sub klondike shuffle shop id
	/// </summary>
	public int subKlondikeShuffleShopId;

	/// <summary>
	/// sub map id
	/// </summary>
	public int subMapId;

	/// <summary>
	/// subsection rank bg level1
	/// </summary>
	public string subsectionRankBgLevel1;

	/// <summary>
	/// subsection rank bg level2
	/// </summary>
	public string subsectionRankBgLevel2;

	/// <summary>
	/// subsection rank bg level3
	/// </summary>
	public string subsectionRankBgLevel3;

	/// <summary>
	/// subsection rank bg normal
	/// </summary>
	public string subsectionRankBgNormal;

	/// <summary>
	/// subsection rank border level1
	/// </summary>
	public string subsectionRankBorderLevel1;

	/// <summary>
	/// subsection rank border level2
	/// </summary>
	public string subsectionRankBorderLevel2;

	/// <summary>
	/// subsection rank border level3
	/// </summary>
	public string subsectionRankBorderLevel3;

	/// <summary>
	/// subsection rank gift level1
	/// </summary>
	public string subsectionRankGiftLevel1;

	/// <summary>
	/// subsection rank gift level2
	/// </summary>
	public string subsectionRankGiftLevel2;

	/// <summary>
	/// subsection rank gift level3
	/// </summary>
	public string subsectionRankGiftLevel3;

	/// <summary>
	/// subsection rank manager type
	/// </summary>
	public DIntData[] subsectionRankManagerType;

	/// <summary>
	/// subsection rank reward close
	/// </summary>
	public string subsectionRankRewardClose;

	/// <summary>
	/// subsection rank reward open
	/// </summary>
	public string subsectionRankRewardOpen;

	/// <summary>
	/// subsection rank reward spine
	/// </summary>
	public string subsectionRankRewardSpine;

	/// <summary>
	/// subsection rank reward spine action
	/// </summary>
	public string subsectionRankRewardSpineAction;

	/// <summary>
	/// task ad step one
	/// </summary>
	public DIntData[] taskAdStepOne;

	/// <summary>
	/// task ad step two
	/// </summary>
	public DIntData[] taskAdStepTwo;

	/// <summary>
	/// task end hero
	/// </summary>
	public DIntData[] taskEndHero;

	/// <summary>
	/// terms of use
	/// </summary>
	public string termsOfUse;

	/// <summary>
	/// think data history event
	/// </summary>
	public bool thinkDataHistoryEvent;

	/// <summary>
	/// ticket icon path
	/// </summary>
	public string ticketIconPath;

	/// <summary>
	/// treasure activity ids
	/// </summary>
	public int[] treasureActivityIds;

	/// <summary>
	/// treasure hunt icon
	/// </summary>
	public string treasureHuntIcon;

	/// <summary>
	/// treasure hunt item limit
	/// </summary>
	public int[] treasureHuntItemLimit;

	/// <summary>
	/// ui open close animation time
	/// </summary>
	public int uiOpenCloseAnimationTime;

	/// <summary>
	/// use more card five add all drop item
	/// </summary>
	public bool useMoreCardFiveAddAllDropItem;

	/// <summary>
	/// use wild add drop item fly time
	/// </summary>
	public int useWildAddDropItemFlyTime;

	/// <summary>
	/// use wild add drop item num
	/// </summary>
	public int useWildAddDropItemNum;

	/// <summary>
	/// use wild card add all drop item
	/// </summary>
	public bool useWildCardAddAllDropItem;

	/// <summary>
	/// vip day open num
	/// </summary>
	public int vipDayOpenNum;

	/// <summary>
	/// vip lv item id
	/// </summary>
	public int vipLvItemId;

	/// <summary>
	/// vip lv points after pass
	/// </summary>
	public int vipLvPointsAfterPass;

	/// <summary>
	/// vip lv points open lv
	/// </summary>
	public int vipLvPointsOpenLv;

	/// <summary>
	/// vip lv stage
	/// </summary>
	public int vipLvStage;

	/// <summary>
	/// wardrobe surprise box special label
	/// </summary>
	public int wardrobeSurpriseBox_specialLabel;

	/// <summary>
	/// wardrobe background boy
	/// </summary>
	public string wardrobe_background_boy;

	/// <summary>
	/// wardrobe background girl
	/// </summary>
	public string wardrobe_background_girl;

	/// <summary>
	/// wardrobe background mirror boy
	/// </summary>
	public string wardrobe_background_mirror_boy;

	/// <summary>
	/// wardrobe background mirror girl
	/// </summary>
	public string wardrobe_background_mirror_girl;

	/// <summary>
	/// wardrobe buy effect
	/// </summary>
	public string wardrobe_buy_effect;

	/// <summary>
	/// whats new gift icon close
	/// </summary>
	public string whatsNewGiftIconClose;

	/// <summary>
	/// whats new gift icon open
	/// </summary>
	public string whatsNewGiftIconOpen;

	/// <summary>
	/// win pop close uitimes
	/// </summary>
	public int winPopCloseUITimes;

	/// <summary>
	/// win pop first game to hall times
	/// </summary>
	public int winPopFirstGameToHallTimes;

	/// <summary>
	/// win pop first login to hall times
	/// </summary>
	public int winPopFirstLoginToHallTimes;

	/// <summary>
	/// win pop game to hall times
	/// </summary>
	public int winPopGameToHallTimes;

	/// <summary>
	/// win pop login to hall times
	/// </summary>
	public int winPopLoginToHallTimes;

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		BuffDiscountEnterUseTicket=stream.readInt();

		BuffDiscountLevel=stream.readInt();

		FunctionID_Gashapon=stream.readInt();

		FunctionID_GashaponActivity=stream.readInt();

		FunctionID_GiftPackNewTemplate=stream.readInt();

		FunctionID_GoldenFlower=stream.readInt();

		FunctionID_GolfEvent=stream.readInt();

		FunctionID_GolfTriPeaksA=stream.readInt();

		WinterHolidayFunId3=stream.readInt();

		absLoginUseOfflineGame=stream.readBoolean();

		achievementUnlock=stream.readInt();

		activationCodeInputMaxLength=stream.readInt();

		activityGolfIndex=stream.readInt();

		{
			int len1=stream.readLen();
			if(activityGolfLoop==null || activityGolfLoop.Length!=len1)
				activityGolfLoop=new int[len1];
			int[] arr1=activityGolfLoop;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		activityTowerCoolingTime=stream.readLong();

		activityTowerTickets=stream.readInt();

		{
			int len1=stream.readLen();
			if(activity_limit_level_pass_group==null || activity_limit_level_pass_group.Length!=len1)
				activity_limit_level_pass_group=new int[len1];
			int[] arr1=activity_limit_level_pass_group;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		adCrashCheckLoginTime=stream.readLong();

		adCrashCheckPauseTime=stream.readLong();

		adGoodId=stream.readInt();

		adPigBuyAllProductId=stream.readInt();

		addSpareCountAd=stream.readInt();

		addStepShopId=stream.readInt();

		addTimeShopId=stream.readInt();

		adsVipId=stream.readInt();

		{
			int len1=stream.readLen();
			if(adventureBuildingItemGroup==null || adventureBuildingItemGroup.Length!=len1)
				adventureBuildingItemGroup=new DIntData[len1];
			DIntData[] arr1=adventureBuildingItemGroup;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		adventureClearActionTemplete=stream.readInt();

		{
			int len1=stream.readLen();
			if(adventureClearBehaviorTemplete==null || adventureClearBehaviorTemplete.Length!=len1)
				adventureClearBehaviorTemplete=new DIntData[len1];
			DIntData[] arr1=adventureClearBehaviorTemplete;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		adventureLevelFail=stream.readInt();

		adventureLevelSuc=stream.readInt();

		adventureTutorialStayTime=stream.readInt();

		awesomeItemHoliday=stream.readUTF();

		balloonDialog=stream.readInt();

		balloonGuideTimes=stream.readInt();

		balloonItemPath=stream.readUTF();

		balloonPath=stream.readUTF();

		balloonSpace=stream.readFloat();

		balloonTriggerBet1=stream.readBoolean();

		balloonTriggerBet2=stream.readBoolean();

		{
			int len1=stream.readLen();
			if(balloonTriggerUserType==null || balloonTriggerUserType.Length!=len1)
				balloonTriggerUserType=new int[len1];
			int[] arr1=balloonTriggerUserType;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		betAddCardItemId=stream.readInt();

		betUndoItemId=stream.readInt();

		blockAdsVipId=stream.readInt();

		{
			int len1=stream.readLen();
			if(bossId==null || bossId.Length!=len1)
				bossId=new int[len1][];
			int[][] arr1=bossId;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				int len2=stream.readLen();
				int[] arr2=new int[len2];
				for(int i2=0;i2<len2;++i2)
				{
					int val2;
					val2=stream.readInt();
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		bpVipNoAdOpen=stream.readBoolean();

		branchTaskOwenBuilding=new DIntData();
		branchTaskOwenBuilding.readBytesFull(stream);

		buildBlockLoadOpen=stream.readBoolean();

		buildItemIcon=stream.readUTF();

		buildItemLockIcon=stream.readUTF();

		{
			int len1=stream.readLen();
			if(buildItemPositionOffset==null || buildItemPositionOffset.Length!=len1)
				buildItemPositionOffset=new float[len1];
			float[] arr1=buildItemPositionOffset;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		buildingLoadEff=stream.readUTF();

		bundleShopFakeId=stream.readInt();

		cameraDream=stream.readUTF();

		cardCollectAchievementBundleHotfixInfoId=stream.readInt();

		cardCollectPackNumX2=stream.readUTF();

		cardCollectPackNumX3=stream.readUTF();

		cardCollectPackNumX4=stream.readUTF();

		cardIntersPlacementId=stream.readInt();

		cardRecordIsOpen=stream.readBoolean();

		cardRestoreEffectiveTime=stream.readLong();

		cardRestoreIsOpen=stream.readBoolean();

		cardRestoreTimeLimit=stream.readInt();

		cardRestoreUnlockLevel=stream.readInt();

		cardRestoreVersion=stream.readInt();

		cardShadowMat=stream.readUTF();

		{
			int len1=stream.readLen();
			if(cardSolitaireAdSpeed==null || cardSolitaireAdSpeed.Length!=len1)
				cardSolitaireAdSpeed=new DIntData[len1];
			DIntData[] arr1=cardSolitaireAdSpeed;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		cardSolitaireAutoHintInterval=stream.readInt();

		{
			int len1=stream.readLen();
			if(cardSolitaireExtraRewards==null || cardSolitaireExtraRewards.Length!=len1)
				cardSolitaireExtraRewards=new int[len1];
			int[] arr1=cardSolitaireExtraRewards;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		cardSolitaireFreeNum=stream.readInt();

		{
			int len1=stream.readLen();
			if(cardSolitaireGroupPointsRewards==null || cardSolitaireGroupPointsRewards.Length!=len1)
				cardSolitaireGroupPointsRewards=new int[len1][];
			int[][] arr1=cardSolitaireGroupPointsRewards;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				int len2=stream.readLen();
				int[] arr2=new int[len2];
				for(int i2=0;i2<len2;++i2)
				{
					int val2;
					val2=stream.readInt();
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		cardSolitaireGroupRewardClose=stream.readUTF();

		cardSolitaireGroupRewardOpen=stream.readUTF();

		cardSolitaireGroupRewardSpine=stream.readUTF();

		cardSolitaireGroupRewardSpineAction=stream.readUTF();

		cardSolitaireHint=stream.readInt();

		cardSolitaireHintShopId=stream.readInt();

		cardSolitaireMagicArrowTime=stream.readLong();

		cardSolitaireMagicStickIcon=stream.readUTF();

		cardSolitaireMagicStickProp=stream.readInt();

		cardSolitaireMagicStickShopId=stream.readInt();

		cardSolitairePointsIcon=stream.readUTF();

		cardSolitairePointsMax=stream.readInt();

		cardSolitairePointsMaxExtra=stream.readInt();

		{
			int len1=stream.readLen();
			if(cardSolitairePointsTransfer==null || cardSolitairePointsTransfer.Length!=len1)
				cardSolitairePointsTransfer=new int[len1][];
			int[][] arr1=cardSolitairePointsTransfer;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				int len2=stream.readLen();
				int[] arr2=new int[len2];
				for(int i2=0;i2<len2;++i2)
				{
					int val2;
					val2=stream.readInt();
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(cardSolitaireRateFree==null || cardSolitaireRateFree.Length!=len1)
				cardSolitaireRateFree=new DIntData[len1];
			DIntData[] arr1=cardSolitaireRateFree;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		cardSolitaireRevoke=stream.readInt();

		cardSolitaireRevokeShopId=stream.readInt();

		cardSolitaireScoreChangeFlag=stream.readBoolean();

		{
			int len1=stream.readLen();
			if(cardSolitaireScoreRate==null || cardSolitaireScoreRate.Length!=len1)
				cardSolitaireScoreRate=new float[len1];
			float[] arr1=cardSolitaireScoreRate;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		cardSolitaireShuffleIcon=stream.readUTF();

		cardSolitaireShuffleProp=stream.readInt();

		cardSolitaireShuffleShopId=stream.readInt();

		cardSolitaireStarNum=new DIntData();
		cardSolitaireStarNum.readBytesFull(stream);

		cardSolitaireStartAction=stream.readInt();

		card_wild=stream.readUTF();

		changeRoleNameTimesMax=stream.readInt();

		chargeForbidIntersDays=stream.readLong();

		chargeTimeOut=stream.readInt();

		clover_Icon=stream.readUTF();

		coinBuffItemId=stream.readInt();

		coinBuffPopMax=stream.readInt();

		coin_spine=stream.readUTF();

		collectScattered=stream.readBoolean();

		collection_itemNormalFrame=stream.readUTF();

		collection_itemSpecialFrame=stream.readUTF();

		colorEggDailyMaxNum=stream.readInt();

		colorEggInitNum=stream.readInt();

		colorEggResetCD=stream.readInt();

		commonGift1Close=stream.readUTF();

		commonGift1Open=stream.readUTF();

		communityChatItemIcon=stream.readUTF();

		communityRoomId=stream.readInt();

		compensation=new DIntData();
		compensation.readBytesFull(stream);

		compensationMailId=stream.readInt();

		constellChallengeExperienceSkin=stream.readBoolean();

		crossAnimator_Circle=stream.readUTF();

		curLevelFailedCount=stream.readInt();

		currencyConbo=stream.readInt();

		currencyEnergy=stream.readInt();

		currencyScore=stream.readInt();

		currencyWheel=stream.readInt();

		dailogTips=stream.readUTF();

		dailyRateAddDivisionLv=stream.readInt();

		dailyRateAddOpen=stream.readInt();

		dailyRateBigLvNum=stream.readInt();

		dailyRateEasyP=stream.readFloat();

		dailyRateHardP=stream.readFloat();

		dailyRateNormalP=stream.readFloat();

		dailyRateSmallLvCoefficient=stream.readFloat();

		{
			int len1=stream.readLen();
			if(decorateArea==null || decorateArea.Length!=len1)
				decorateArea=new int[len1];
			int[] arr1=decorateArea;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		decorateEdit=stream.readUTF();

		decorateFirstAreaId=stream.readInt();

		decorateFloor=stream.readUTF();

		decorateGridSize=stream.readFloat();

		decorateNpcMax=stream.readInt();

		decorateRoot=stream.readUTF();

		{
			int len1=stream.readLen();
			if(defaultMainNpc==null || defaultMainNpc.Length!=len1)
				defaultMainNpc=new int[len1];
			int[] arr1=defaultMainNpc;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(diChargeEvent==null || diChargeEvent.Length!=len1)
				diChargeEvent=new int[len1];
			int[] arr1=diChargeEvent;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(diFinishLevelEvent==null || diFinishLevelEvent.Length!=len1)
				diFinishLevelEvent=new int[len1];
			int[] arr1=diFinishLevelEvent;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(diProsperytyLevelEvent==null || diProsperytyLevelEvent.Length!=len1)
				diProsperytyLevelEvent=new int[len1];
			int[] arr1=diProsperytyLevelEvent;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		dialogDefaultContent=stream.readUTF();

		dinnerPartyBodyId=stream.readInt();

		dinnerPartyDirtyId=stream.readInt();

		diyRoomId=stream.readInt();

		dlcEntranceOpen=stream.readBoolean();

		dlcFinishTaskAnimator=stream.readUTF();

		dollar_Icon=stream.readUTF();

		doubleRechargeItemIsDouble=stream.readBoolean();

		dreamClubVipId=stream.readInt();

		eliminateCollectEff=stream.readUTF();

		{
			int len1=stream.readLen();
			if(endGameReturnTicket==null || endGameReturnTicket.Length!=len1)
				endGameReturnTicket=new int[len1][];
			int[][] arr1=endGameReturnTicket;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				int len2=stream.readLen();
				int[] arr2=new int[len2];
				for(int i2=0;i2<len2;++i2)
				{
					int val2;
					val2=stream.readInt();
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		endGameReturnTicketItemId=stream.readInt();

		enterLevelBetLockTipsTime=stream.readInt();

		enterLevelMultiplierBubbleActivity=stream.readUTF();

		enterLevelMultiplierBubbleEndTime=stream.readUTF();

		enterLevelMultiplierBubbleHideCd=stream.readInt();

		enterLevelMultiplierBubbleNormal=stream.readUTF();

		enterLevelMultiplierBubbleShowCd=stream.readInt();

		enterLevelMultiplierBubbleStartTime=stream.readUTF();

		enterLevelMultiplierContinueX1Count=stream.readInt();

		enterLevel_coinAndClover1=stream.readUTF();

		enterLevel_coinAndClover2=stream.readUTF();

		enterLevel_coinAndClover3=stream.readUTF();

		enterLevel_coinAndClover4=stream.readUTF();

		enterLevel_reward_isSpine=stream.readBoolean();

		enterLevel_reward_spineName_1=stream.readUTF();

		enterLevel_reward_spineName_2=stream.readUTF();

		enterLevel_reward_spineName_3=stream.readUTF();

		enterLevel_reward_spineName_4=stream.readUTF();

		enterLevel_reward_spineName_idle=stream.readUTF();

		enterLevel_reward_spineName_idle2=stream.readUTF();

		enterLevel_reward_spineName_idle3=stream.readUTF();

		enterLevel_reward_spineName_idle4=stream.readUTF();

		enterRate2Open=stream.readInt();

		enterRate3Open=stream.readInt();

		escapeRobotIconPath=stream.readUTF();

		{
			int len1=stream.readLen();
			if(eventGolfLoop==null || eventGolfLoop.Length!=len1)
				eventGolfLoop=new int[len1];
			int[] arr1=eventGolfLoop;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		fadeBorderUIPath=stream.readUTF();

		failAddStepCount=stream.readInt();

		failAddTimeCount=stream.readInt();

		failBundle1Discount=stream.readFloat();

		failBundle2Discount=stream.readFloat();

		failBundleCowntDown=stream.readInt();

		{
			int len1=stream.readLen();
			if(favorateExp==null || favorateExp.Length!=len1)
				favorateExp=new int[len1];
			int[] arr1=favorateExp;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		fbLinkReward=stream.readInt();

		firstWinPointsDoubledImage=stream.readUTF();

		floorHarvesCltNum=stream.readInt();

		floorHarvestCooldown=stream.readInt();

		flopCard_cardBack=stream.readUTF();

		flyPigMaxTime=stream.readInt();

		flyPiggyAdStatusIndex=stream.readInt();

		fly_effect=stream.readUTF();

		freeAdShopId=stream.readInt();

		funEventGroupCheckCoexistenceCD=stream.readInt();

		gameLevelBoxRewardID=stream.readInt();

		gameLevelDynamic_buildTaskCheckCount=stream.readInt();

		{
			int len1=stream.readLen();
			if(gameOuterFlyActivityId==null || gameOuterFlyActivityId.Length!=len1)
				gameOuterFlyActivityId=new int[len1];
			int[] arr1=gameOuterFlyActivityId;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		gameOuterFlyDuration=stream.readFloat();

		gameOuterFlyInterval=stream.readFloat();

		gameOuterFlySameTime=stream.readBoolean();

		gameOuterTutorialMaxLevel=stream.readInt();

		gameOuterTutorialStayTime=stream.readInt();

		gameTicketCD=stream.readInt();

		gameTicketId=stream.readInt();

		gameTicketMax=stream.readInt();

		gameTicketOpen=stream.readInt();

		gameTicketY=stream.readFloat();

		gaminer_Ticket=stream.readInt();

		{
			int len1=stream.readLen();
			if(giftPackGroupChangeBuildingItemSkin==null || giftPackGroupChangeBuildingItemSkin.Length!=len1)
				giftPackGroupChangeBuildingItemSkin=new int[len1];
			int[] arr1=giftPackGroupChangeBuildingItemSkin;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		giftPackageStageShopFakeId=stream.readInt();

		gmMaxImageUploadSize=stream.readInt();

		goldUsdRate=stream.readFloat();

		gold_Icon=stream.readUTF();

		gold_lighter=stream.readUTF();

		growthGoodId=stream.readInt();

		guideScreenClickEffActive=stream.readBoolean();

		guideUndoCount=stream.readInt();

		hallIntersPlacementId=stream.readInt();

		handInsertBlackHole=stream.readInt();

		handInsertColorWild=stream.readInt();

		handWildGold=stream.readInt();

		harvestCoinPercent=stream.readFloat();

		{
			int len1=stream.readLen();
			if(heroIds==null || heroIds.Length!=len1)
				heroIds=new int[len1];
			int[] arr1=heroIds;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		iconHotPath=stream.readUTF();

		iconNewPath=stream.readUTF();

		interactiveMax=stream.readLong();

		{
			int len1=stream.readLen();
			if(interactiveStepExp==null || interactiveStepExp.Length!=len1)
				interactiveStepExp=new int[len1];
			int[] arr1=interactiveStepExp;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		isOpenCardPool=stream.readBoolean();

		isOpenCardShadow=stream.readBoolean();

		isOpenFrameCheck=stream.readBoolean();

		isShowSnowEffect=stream.readBoolean();

		isStarGuaranteeOpen=stream.readBoolean();

		itemDoubleClover=stream.readInt();

		itemDoubleGold=stream.readInt();

		itemIdTreasure=stream.readInt();

		itemTagPath_building=stream.readUTF();

		itemTagPath_diy=stream.readUTF();

		jewelMerge_autoHintWait=stream.readInt();

		klondikeRestoreEffectiveTime=stream.readLong();

		klondikeRestoreIsOpen=stream.readBoolean();

		klondikeRestoreTimeLimit=stream.readInt();

		klondikeScoreGiftBoardPath=stream.readUTF();

		label_purple=stream.readUTF();

		label_red=stream.readUTF();

		laserGunCount=stream.readInt();

		lastCardWinnerLevel=stream.readInt();

		lastWinAddZeroHand=stream.readUTF();

		{
			int len1=stream.readLen();
			if(lastWinGiftIcon==null || lastWinGiftIcon.Length!=len1)
				lastWinGiftIcon=new string[len1];
			string[] arr1=lastWinGiftIcon;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(lastWinGiftIconOpen==null || lastWinGiftIconOpen.Length!=len1)
				lastWinGiftIconOpen=new string[len1];
			string[] arr1=lastWinGiftIconOpen;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		lastWinIcon=stream.readUTF();

		lastWinIcon2=stream.readUTF();

		{
			int len1=stream.readLen();
			if(levelBackOpenEnterLevel==null || levelBackOpenEnterLevel.Length!=len1)
				levelBackOpenEnterLevel=new int[len1];
			int[] arr1=levelBackOpenEnterLevel;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(levelDropItem2FuncIds==null || levelDropItem2FuncIds.Length!=len1)
				levelDropItem2FuncIds=new int[len1];
			int[] arr1=levelDropItem2FuncIds;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		levelDropItemDoublePrefab=stream.readUTF();

		levelFailedMax=stream.readFloat();

		levelFailedMin=stream.readFloat();

		levelLevelEnterRate2=stream.readFloat();

		levelLevelEnterRate3=stream.readFloat();

		levelLevelEnterRate4=stream.readFloat();

		levelLevelMax=stream.readInt();

		levelSuccessMax=stream.readFloat();

		levelSuccessMin=stream.readFloat();

		level_btn_eff_level=stream.readInt();

		level_failed_rate=stream.readFloat();

		limitGiftBg=stream.readUTF();

		limitGiftIcon=stream.readUTF();

		{
			int len1=stream.readLen();
			if(limitTimePassLevelAddScore==null || limitTimePassLevelAddScore.Length!=len1)
				limitTimePassLevelAddScore=new int[len1];
			int[] arr1=limitTimePassLevelAddScore;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		limitedTimeIconPath=stream.readUTF();

		loopBuildSpeakId=stream.readInt();

		loopBuildSpeakTime=stream.readInt();

		loopLevelEnd=stream.readInt();

		loopLevelMax=stream.readInt();

		loopLevelStart=stream.readInt();

		lteBundleHotfixInfoID=stream.readInt();

		lteCarMaxCount=stream.readInt();

		lteCarSpeed=stream.readFloat();

		lteComingSoonRoomBigIcon=stream.readUTF();

		lteFbRoomId=stream.readInt();

		lteLeftListFlag=stream.readBoolean();

		lteLeftListItemHeight=stream.readInt();

		lteRoomCompletedEffect=stream.readUTF();

		lteRoomCompletedScale=stream.readFloat();

		lte_cloverImage2=stream.readUTF();

		lte_coinImage2=stream.readUTF();

		lte_currencyStarDetailId=stream.readInt();

		lte_notCoinRewardDressId=stream.readInt();

		mapDefaultBg=stream.readUTF();

		millionaireBuyNum=stream.readInt();

		millionaireBuyStart=stream.readLong();

		millionaireBuyStep=stream.readLong();

		millionaireMapPath=stream.readUTF();

		minStreakLength=stream.readInt();

		miniKlondikeMagicOperation=stream.readInt();

		miniKlondikeMagicScore=stream.readInt();

		miniKlondikeReviveMagicCount=stream.readInt();

		monoplyBasePonts=stream.readInt();

		monoplyBaseToken=stream.readInt();

		monoplyBoardPath=stream.readUTF();

		monoplyCoinCubeBet=stream.readInt();

		monoplyLevelStart=stream.readInt();

		{
			int len1=stream.readLen();
			if(monoplyLoopReward==null || monoplyLoopReward.Length!=len1)
				monoplyLoopReward=new DIntData[len1];
			DIntData[] arr1=monoplyLoopReward;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		monoplyMapId=stream.readInt();

		monoplyPassLvPoints=stream.readInt();

		monoplyPointsCubeBet=stream.readInt();

		monoplyTicketSrc=stream.readUTF();

		monoplyTokenCubeBet=stream.readInt();

		moveHSpareSpace=stream.readInt();

		moveItemDuration=stream.readInt();

		needLogSendServer=stream.readBoolean();

		needLoginRefreshInternetIP=stream.readBoolean();

		needNewHand=stream.readBoolean();

		net_gm_syn_update_one=stream.readInt();

		{
			int len1=stream.readLen();
			if(newDiaAb==null || newDiaAb.Length!=len1)
				newDiaAb=new int[len1];
			int[] arr1=newDiaAb;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		nightmareCD=stream.readInt();

		nightmareDayMax=stream.readInt();

		{
			int len1=stream.readLen();
			if(nightmareFlopCardRewards==null || nightmareFlopCardRewards.Length!=len1)
				nightmareFlopCardRewards=new int[len1];
			int[] arr1=nightmareFlopCardRewards;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		nightmareId_adCampaign_default=stream.readInt();

		nightmareItemId=stream.readInt();

		{
			int len1=stream.readLen();
			if(nightmareRewards==null || nightmareRewards.Length!=len1)
				nightmareRewards=new int[len1];
			int[] arr1=nightmareRewards;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		nightmareSheepItemId=stream.readInt();

		nightmareStreak2=stream.readInt();

		nightmareStreak3=stream.readInt();

		noAdGoodId=stream.readInt();

		notifyOpenLv=stream.readInt();

		notify_luckspin_moveSpeed=stream.readInt();

		notify_luckspin_open=stream.readBoolean();

		notify_luckspin_robot_interval=stream.readInt();

		notify_luckspin_robot_showWait=stream.readFloat();

		notify_wardrobeSurpriseBox_moveSpeed=stream.readInt();

		notify_wardrobeSurpriseBox_open=stream.readBoolean();

		notify_wardrobeSurpriseBox_robot_interval=stream.readInt();

		notify_wardrobeSurpriseBox_robot_showWait=stream.readFloat();

		npcStoryGiftPackBuyCd=stream.readInt();

		npcStoryGiftPackDifCoinRate=stream.readInt();

		npcStoryGiftPackLimitTimes=stream.readInt();

		numTargetDeskOpen=stream.readBoolean();

		{
			int len1=stream.readLen();
			if(openShopFunctionId==null || openShopFunctionId.Length!=len1)
				openShopFunctionId=new int[len1];
			int[] arr1=openShopFunctionId;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		outerScreenClickEffActive=stream.readBoolean();

		packageItemCount=stream.readInt();

		path_bet_1=stream.readUTF();

		path_bet_2=stream.readUTF();

		path_bet_3=stream.readUTF();

		piggyBuyAllAdStatusIndex=stream.readInt();

		piggyChargeNum=stream.readLong();

		piggyCoinMultiple=stream.readLong();

		piggyConsistTime=stream.readLong();

		piggyCoolTime=stream.readLong();

		piggyDoubleAdStatusIndex=stream.readInt();

		piggyMaxChargeNum=stream.readLong();

		piggyOpenLv=stream.readInt();

		playerNameLength=stream.readInt();

		playerSignatureLength=stream.readInt();

		{
			int len1=stream.readLen();
			if(presetAdWeights==null || presetAdWeights.Length!=len1)
				presetAdWeights=new int[len1][];
			int[][] arr1=presetAdWeights;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				int len2=stream.readLen();
				int[] arr2=new int[len2];
				for(int i2=0;i2<len2;++i2)
				{
					int val2;
					val2=stream.readInt();
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		privacyPolicy=stream.readUTF();

		progressFlashMax=stream.readFloat();

		progressFlashMin=stream.readFloat();

		propPriceBet=stream.readBoolean();

		propUseBet=stream.readBoolean();

		prop_enough_circle=stream.readUTF();

		prop_not_enough_circle=stream.readUTF();

		prosperityGoodOriginPrice=stream.readFloat();

		prosperityIcon=stream.readUTF();

		prosperityIconWithLevel=stream.readUTF();

		puzzleControlDistance=stream.readFloat();

		puzzleShareType=stream.readInt();

		ranVideoRewardCard=stream.readInt();

		{
			int len1=stream.readLen();
			if(ranVideoRewardRate==null || ranVideoRewardRate.Length!=len1)
				ranVideoRewardRate=new int[len1];
			int[] arr1=ranVideoRewardRate;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(ranVideoRewardVideoRate==null || ranVideoRewardVideoRate.Length!=len1)
				ranVideoRewardVideoRate=new int[len1];
			int[] arr1=ranVideoRewardVideoRate;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		randomMainLineBg=stream.readInt();

		rateOpenDay=stream.readInt();

		rateOpenLv=stream.readInt();

		rateRemoteConfigType=stream.readInt();

		receiptSegNum=stream.readFloat();

		rectKillAoe=stream.readFloat();

		{
			int len1=stream.readLen();
			if(rectKillCross==null || rectKillCross.Length!=len1)
				rectKillCross=new float[len1];
			float[] arr1=rectKillCross;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		rectKillH=stream.readFloat();

		rectKillP=stream.readFloat();

		refundMultiMailId=stream.readInt();

		retryIntersPlacementId=stream.readInt();

		roomCompletedEffect=stream.readUTF();

		runningWayBuildTaskID3=stream.readInt();

		scriptDeskPercent=stream.readFloat();

		settingGuideOpenTime=stream.readLong();

		silverVipId=stream.readInt();

		{
			int len1=stream.readLen();
			if(singleTicketSwitch==null || singleTicketSwitch.Length!=len1)
				singleTicketSwitch=new int[len1][];
			int[][] arr1=singleTicketSwitch;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				int len2=stream.readLen();
				int[] arr2=new int[len2];
				for(int i2=0;i2<len2;++i2)
				{
					int val2;
					val2=stream.readInt();
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		smashEggTokenBet=stream.readInt();

		spareBombCount=stream.readInt();

		spinTime=stream.readFloat();

		spinWaitTime=stream.readInt();

		{
			int len1=stream.readLen();
			if(starGuaranteeGroup==null || starGuaranteeGroup.Length!=len1)
				starGuaranteeGroup=new DIntData[len1];
			DIntData[] arr1=starGuaranteeGroup;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		starSpinMax=stream.readInt();

		starSpinMaxPopAfterLevel=stream.readInt();

		star_effectPath=stream.readUTF();

		star_icon=stream.readUTF();

		storyInteractiveInterval=stream.readInt();

		streakDatum=stream.readFloat();

		streakRankItemId=stream.readInt();

		subGameBoardPath=stream.readUTF();

		subGameOpenTime=stream.readLong();

		subKlondikeHintProp=stream.readInt();

		subKlondikeHintShopId=stream.readInt();

		subKlondikeMagicStickProp=stream.readInt();

		subKlondikeMagicStickShopId=stream.readInt();

		subKlondikeRevokeProp=stream.readInt();

		subKlondikeRevokeShopId=stream.readInt();

		subKlondikeShuffleProp=stream.readInt();

		subKlondikeShuffleShopId=stream.readInt();

		subMapId=stream.readInt();

		subsectionRankBgLevel1=stream.readUTF();

		subsectionRankBgLevel2=stream.readUTF();

		subsectionRankBgLevel3=stream.readUTF();

		subsectionRankBgNormal=stream.readUTF();

		subsectionRankBorderLevel1=stream.readUTF();

		subsectionRankBorderLevel2=stream.readUTF();

		subsectionRankBorderLevel3=stream.readUTF();

		subsectionRankGiftLevel1=stream.readUTF();

		subsectionRankGiftLevel2=stream.readUTF();

		subsectionRankGiftLevel3=stream.readUTF();

		{
			int len1=stream.readLen();
			if(subsectionRankManagerType==null || subsectionRankManagerType.Length!=len1)
				subsectionRankManagerType=new DIntData[len1];
			DIntData[] arr1=subsectionRankManagerType;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		subsectionRankRewardClose=stream.readUTF();

		subsectionRankRewardOpen=stream.readUTF();

		subsectionRankRewardSpine=stream.readUTF();

		subsectionRankRewardSpineAction=stream.readUTF();

		{
			int len1=stream.readLen();
			if(taskAdStepOne==null || taskAdStepOne.Length!=len1)
				taskAdStepOne=new DIntData[len1];
			DIntData[] arr1=taskAdStepOne;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(taskAdStepTwo==null || taskAdStepTwo.Length!=len1)
				taskAdStepTwo=new DIntData[len1];
			DIntData[] arr1=taskAdStepTwo;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(taskEndHero==null || taskEndHero.Length!=len1)
				taskEndHero=new DIntData[len1];
			DIntData[] arr1=taskEndHero;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		termsOfUse=stream.readUTF();

		thinkDataHistoryEvent=stream.readBoolean();

		ticketIconPath=stream.readUTF();

		{
			int len1=stream.readLen();
			if(treasureActivityIds==null || treasureActivityIds.Length!=len1)
				treasureActivityIds=new int[len1];
			int[] arr1=treasureActivityIds;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		treasureHuntIcon=stream.readUTF();

		{
			int len1=stream.readLen();
			if(treasureHuntItemLimit==null || treasureHuntItemLimit.Length!=len1)
				treasureHuntItemLimit=new int[len1];
			int[] arr1=treasureHuntItemLimit;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		uiOpenCloseAnimationTime=stream.readInt();

		useMoreCardFiveAddAllDropItem=stream.readBoolean();

		useWildAddDropItemFlyTime=stream.readInt();

		useWildAddDropItemNum=stream.readInt();

		useWildCardAddAllDropItem=stream.readBoolean();

		vipDayOpenNum=stream.readInt();

		vipLvItemId=stream.readInt();

		vipLvPointsAfterPass=stream.readInt();

		vipLvPointsOpenLv=stream.readInt();

		vipLvStage=stream.readInt();

		wardrobeSurpriseBox_specialLabel=stream.readInt();

		wardrobe_background_boy=stream.readUTF();

		wardrobe_background_girl=stream.readUTF();

		wardrobe_background_mirror_boy=stream.readUTF();

		wardrobe_background_mirror_girl=stream.readUTF();

		wardrobe_buy_effect=stream.readUTF();

		whatsNewGiftIconClose=stream.readUTF();

		whatsNewGiftIconOpen=stream.readUTF();

		winPopCloseUITimes=stream.readInt();

		winPopFirstGameToHallTimes=stream.readInt();

		winPopFirstLoginToHallTimes=stream.readInt();

		winPopGameToHallTimes=stream.readInt();

		winPopLoginToHallTimes=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(BuffDiscountEnterUseTicket);

		stream.writeInt(BuffDiscountLevel);

		stream.writeInt(FunctionID_Gashapon);

		stream.writeInt(FunctionID_GashaponActivity);

		stream.writeInt(FunctionID_GiftPackNewTemplate);

		stream.writeInt(FunctionID_GoldenFlower);

		stream.writeInt(FunctionID_GolfEvent);

		stream.writeInt(FunctionID_GolfTriPeaksA);

		stream.writeInt(WinterHolidayFunId3);

		stream.writeBoolean(absLoginUseOfflineGame);

		stream.writeInt(achievementUnlock);

		stream.writeInt(activationCodeInputMaxLength);

		stream.writeInt(activityGolfIndex);

		if(activityGolfLoop!=null)
		{
			int[] arr1=activityGolfLoop;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("activityGolfLoop");
		}

		stream.writeLong(activityTowerCoolingTime);

		stream.writeInt(activityTowerTickets);

		if(activity_limit_level_pass_group!=null)
		{
			int[] arr1=activity_limit_level_pass_group;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("activity_limit_level_pass_group");
		}

		stream.writeLong(adCrashCheckLoginTime);

		stream.writeLong(adCrashCheckPauseTime);

		stream.writeInt(adGoodId);

		stream.writeInt(adPigBuyAllProductId);

		stream.writeInt(addSpareCountAd);

		stream.writeInt(addStepShopId);

		stream.writeInt(addTimeShopId);

		stream.writeInt(adsVipId);

		if(adventureBuildingItemGroup!=null)
		{
			DIntData[] arr1=adventureBuildingItemGroup;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("adventureBuildingItemGroup");
				}
			}
		}
		else
		{
			nullObjError("adventureBuildingItemGroup");
		}

		stream.writeInt(adventureClearActionTemplete);

		if(adventureClearBehaviorTemplete!=null)
		{
			DIntData[] arr1=adventureClearBehaviorTemplete;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("adventureClearBehaviorTemplete");
				}
			}
		}
		else
		{
			nullObjError("adventureClearBehaviorTemplete");
		}

		stream.writeInt(adventureLevelFail);

		stream.writeInt(adventureLevelSuc);

		stream.writeInt(adventureTutorialStayTime);

		stream.writeUTF(awesomeItemHoliday);

		stream.writeInt(balloonDialog);

		stream.writeInt(balloonGuideTimes);

		stream.writeUTF(balloonItemPath);

		stream.writeUTF(balloonPath);

		stream.writeFloat(balloonSpace);

		stream.writeBoolean(balloonTriggerBet1);

		stream.writeBoolean(balloonTriggerBet2);

		if(balloonTriggerUserType!=null)
		{
			int[] arr1=balloonTriggerUserType;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("balloonTriggerUserType");
		}

		stream.writeInt(betAddCardItemId);

		stream.writeInt(betUndoItemId);

		stream.writeInt(blockAdsVipId);

		if(bossId!=null)
		{
			int[][] arr1=bossId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				if(val1!=null)
				{
					int[] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int val2=arr2[i2];
						stream.writeInt(val2);
					}
				}
				else
				{
					nullObjError("bossId");
				}
			}
		}
		else
		{
			nullObjError("bossId");
		}

		stream.writeBoolean(bpVipNoAdOpen);

		if(branchTaskOwenBuilding!=null)
		{
			branchTaskOwenBuilding.writeBytesFull(stream);
		}
		else
		{
			nullObjError("branchTaskOwenBuilding");
		}

		stream.writeBoolean(buildBlockLoadOpen);

		stream.writeUTF(buildItemIcon);

		stream.writeUTF(buildItemLockIcon);

		if(buildItemPositionOffset!=null)
		{
			float[] arr1=buildItemPositionOffset;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("buildItemPositionOffset");
		}

		stream.writeUTF(buildingLoadEff);

		stream.writeInt(bundleShopFakeId);

		stream.writeUTF(cameraDream);

		stream.writeInt(cardCollectAchievementBundleHotfixInfoId);

		stream.writeUTF(cardCollectPackNumX2);

		stream.writeUTF(cardCollectPackNumX3);

		stream.writeUTF(cardCollectPackNumX4);

		stream.writeInt(cardIntersPlacementId);

		stream.writeBoolean(cardRecordIsOpen);

		stream.writeLong(cardRestoreEffectiveTime);

		stream.writeBoolean(cardRestoreIsOpen);

		stream.writeInt(cardRestoreTimeLimit);

		stream.writeInt(cardRestoreUnlockLevel);

		stream.writeInt(cardRestoreVersion);

		stream.writeUTF(cardShadowMat);

		if(cardSolitaireAdSpeed!=null)
		{
			DIntData[] arr1=cardSolitaireAdSpeed;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("cardSolitaireAdSpeed");
				}
			}
		}
		else
		{
			nullObjError("cardSolitaireAdSpeed");
		}

		stream.writeInt(cardSolitaireAutoHintInterval);

		if(cardSolitaireExtraRewards!=null)
		{
			int[] arr1=cardSolitaireExtraRewards;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("cardSolitaireExtraRewards");
		}

		stream.writeInt(cardSolitaireFreeNum);

		if(cardSolitaireGroupPointsRewards!=null)
		{
			int[][] arr1=cardSolitaireGroupPointsRewards;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				if(val1!=null)
				{
					int[] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int val2=arr2[i2];
						stream.writeInt(val2);
					}
				}
				else
				{
					nullObjError("cardSolitaireGroupPointsRewards");
				}
			}
		}
		else
		{
			nullObjError("cardSolitaireGroupPointsRewards");
		}

		stream.writeUTF(cardSolitaireGroupRewardClose);

		stream.writeUTF(cardSolitaireGroupRewardOpen);

		stream.writeUTF(cardSolitaireGroupRewardSpine);

		stream.writeUTF(cardSolitaireGroupRewardSpineAction);

		stream.writeInt(cardSolitaireHint);

		stream.writeInt(cardSolitaireHintShopId);

		stream.writeLong(cardSolitaireMagicArrowTime);

		stream.writeUTF(cardSolitaireMagicStickIcon);

		stream.writeInt(cardSolitaireMagicStickProp);

		stream.writeInt(cardSolitaireMagicStickShopId);

		stream.writeUTF(cardSolitairePointsIcon);

		stream.writeInt(cardSolitairePointsMax);

		stream.writeInt(cardSolitairePointsMaxExtra);

		if(cardSolitairePointsTransfer!=null)
		{
			int[][] arr1=cardSolitairePointsTransfer;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				if(val1!=null)
				{
					int[] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int val2=arr2[i2];
						stream.writeInt(val2);
					}
				}
				else
				{
					nullObjError("cardSolitairePointsTransfer");
				}
			}
		}
		else
		{
			nullObjError("cardSolitairePointsTransfer");
		}

		if(cardSolitaireRateFree!=null)
		{
			DIntData[] arr1=cardSolitaireRateFree;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("cardSolitaireRateFree");
				}
			}
		}
		else
		{
			nullObjError("cardSolitaireRateFree");
		}

		stream.writeInt(cardSolitaireRevoke);

		stream.writeInt(cardSolitaireRevokeShopId);

		stream.writeBoolean(cardSolitaireScoreChangeFlag);

		if(cardSolitaireScoreRate!=null)
		{
			float[] arr1=cardSolitaireScoreRate;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("cardSolitaireScoreRate");
		}

		stream.writeUTF(cardSolitaireShuffleIcon);

		stream.writeInt(cardSolitaireShuffleProp);

		stream.writeInt(cardSolitaireShuffleShopId);

		if(cardSolitaireStarNum!=null)
		{
			cardSolitaireStarNum.writeBytesFull(stream);
		}
		else
		{
			nullObjError("cardSolitaireStarNum");
		}

		stream.writeInt(cardSolitaireStartAction);

		stream.writeUTF(card_wild);

		stream.writeInt(changeRoleNameTimesMax);

		stream.writeLong(chargeForbidIntersDays);

		stream.writeInt(chargeTimeOut);

		stream.writeUTF(clover_Icon);

		stream.writeInt(coinBuffItemId);

		stream.writeInt(coinBuffPopMax);

		stream.writeUTF(coin_spine);

		stream.writeBoolean(collectScattered);

		stream.writeUTF(collection_itemNormalFrame);

		stream.writeUTF(collection_itemSpecialFrame);

		stream.writeInt(colorEggDailyMaxNum);

		stream.writeInt(colorEggInitNum);

		stream.writeInt(colorEggResetCD);

		stream.writeUTF(commonGift1Close);

		stream.writeUTF(commonGift1Open);

		stream.writeUTF(communityChatItemIcon);

		stream.writeInt(communityRoomId);

		if(compensation!=null)
		{
			compensation.writeBytesFull(stream);
		}
		else
		{
			nullObjError("compensation");
		}

		stream.writeInt(compensationMailId);

		stream.writeBoolean(constellChallengeExperienceSkin);

		stream.writeUTF(crossAnimator_Circle);

		stream.writeInt(curLevelFailedCount);

		stream.writeInt(currencyConbo);

		stream.writeInt(currencyEnergy);

		stream.writeInt(currencyScore);

		stream.writeInt(currencyWheel);

		stream.writeUTF(dailogTips);

		stream.writeInt(dailyRateAddDivisionLv);

		stream.writeInt(dailyRateAddOpen);

		stream.writeInt(dailyRateBigLvNum);

		stream.writeFloat(dailyRateEasyP);

		stream.writeFloat(dailyRateHardP);

		stream.writeFloat(dailyRateNormalP);

		stream.writeFloat(dailyRateSmallLvCoefficient);

		if(decorateArea!=null)
		{
			int[] arr1=decorateArea;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("decorateArea");
		}

		stream.writeUTF(decorateEdit);

		stream.writeInt(decorateFirstAreaId);

		stream.writeUTF(decorateFloor);

		stream.writeFloat(decorateGridSize);

		stream.writeInt(decorateNpcMax);

		stream.writeUTF(decorateRoot);

		if(defaultMainNpc!=null)
		{
			int[] arr1=defaultMainNpc;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("defaultMainNpc");
		}

		if(diChargeEvent!=null)
		{
			int[] arr1=diChargeEvent;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("diChargeEvent");
		}

		if(diFinishLevelEvent!=null)
		{
			int[] arr1=diFinishLevelEvent;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("diFinishLevelEvent");
		}

		if(diProsperytyLevelEvent!=null)
		{
			int[] arr1=diProsperytyLevelEvent;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("diProsperytyLevelEvent");
		}

		stream.writeUTF(dialogDefaultContent);

		stream.writeInt(dinnerPartyBodyId);

		stream.writeInt(dinnerPartyDirtyId);

		stream.writeInt(diyRoomId);

		stream.writeBoolean(dlcEntranceOpen);

		stream.writeUTF(dlcFinishTaskAnimator);

		stream.writeUTF(dollar_Icon);

		stream.writeBoolean(doubleRechargeItemIsDouble);

		stream.writeInt(dreamClubVipId);

		stream.writeUTF(eliminateCollectEff);

		if(endGameReturnTicket!=null)
		{
			int[][] arr1=endGameReturnTicket;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				if(val1!=null)
				{
					int[] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int val2=arr2[i2];
						stream.writeInt(val2);
					}
				}
				else
				{
					nullObjError("endGameReturnTicket");
				}
			}
		}
		else
		{
			nullObjError("endGameReturnTicket");
		}

		stream.writeInt(endGameReturnTicketItemId);

		stream.writeInt(enterLevelBetLockTipsTime);

		stream.writeUTF(enterLevelMultiplierBubbleActivity);

		stream.writeUTF(enterLevelMultiplierBubbleEndTime);

		stream.writeInt(enterLevelMultiplierBubbleHideCd);

		stream.writeUTF(enterLevelMultiplierBubbleNormal);

		stream.writeInt(enterLevelMultiplierBubbleShowCd);

		stream.writeUTF(enterLevelMultiplierBubbleStartTime);

		stream.writeInt(enterLevelMultiplierContinueX1Count);

		stream.writeUTF(enterLevel_coinAndClover1);

		stream.writeUTF(enterLevel_coinAndClover2);

		stream.writeUTF(enterLevel_coinAndClover3);

		stream.writeUTF(enterLevel_coinAndClover4);

		stream.writeBoolean(enterLevel_reward_isSpine);

		stream.writeUTF(enterLevel_reward_spineName_1);

		stream.writeUTF(enterLevel_reward_spineName_2);

		stream.writeUTF(enterLevel_reward_spineName_3);

		stream.writeUTF(enterLevel_reward_spineName_4);

		stream.writeUTF(enterLevel_reward_spineName_idle);

		stream.writeUTF(enterLevel_reward_spineName_idle2);

		stream.writeUTF(enterLevel_reward_spineName_idle3);

		stream.writeUTF(enterLevel_reward_spineName_idle4);

		stream.writeInt(enterRate2Open);

		stream.writeInt(enterRate3Open);

		stream.writeUTF(escapeRobotIconPath);

		if(eventGolfLoop!=null)
		{
			int[] arr1=eventGolfLoop;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("eventGolfLoop");
		}

		stream.writeUTF(fadeBorderUIPath);

		stream.writeInt(failAddStepCount);

		stream.writeInt(failAddTimeCount);

		stream.writeFloat(failBundle1Discount);

		stream.writeFloat(failBundle2Discount);

		stream.writeInt(failBundleCowntDown);

		if(favorateExp!=null)
		{
			int[] arr1=favorateExp;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("favorateExp");
		}

		stream.writeInt(fbLinkReward);

		stream.writeUTF(firstWinPointsDoubledImage);

		stream.writeInt(floorHarvesCltNum);

		stream.writeInt(floorHarvestCooldown);

		stream.writeUTF(flopCard_cardBack);

		stream.writeInt(flyPigMaxTime);

		stream.writeInt(flyPiggyAdStatusIndex);

		stream.writeUTF(fly_effect);

		stream.writeInt(freeAdShopId);

		stream.writeInt(funEventGroupCheckCoexistenceCD);

		stream.writeInt(gameLevelBoxRewardID);

		stream.writeInt(gameLevelDynamic_buildTaskCheckCount);

		if(gameOuterFlyActivityId!=null)
		{
			int[] arr1=gameOuterFlyActivityId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("gameOuterFlyActivityId");
		}

		stream.writeFloat(gameOuterFlyDuration);

		stream.writeFloat(gameOuterFlyInterval);

		stream.writeBoolean(gameOuterFlySameTime);

		stream.writeInt(gameOuterTutorialMaxLevel);

		stream.writeInt(gameOuterTutorialStayTime);

		stream.writeInt(gameTicketCD);

		stream.writeInt(gameTicketId);

		stream.writeInt(gameTicketMax);

		stream.writeInt(gameTicketOpen);

		stream.writeFloat(gameTicketY);

		stream.writeInt(gaminer_Ticket);

		if(giftPackGroupChangeBuildingItemSkin!=null)
		{
			int[] arr1=giftPackGroupChangeBuildingItemSkin;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("giftPackGroupChangeBuildingItemSkin");
		}

		stream.writeInt(giftPackageStageShopFakeId);

		stream.writeInt(gmMaxImageUploadSize);

		stream.writeFloat(goldUsdRate);

		stream.writeUTF(gold_Icon);

		stream.writeUTF(gold_lighter);

		stream.writeInt(growthGoodId);

		stream.writeBoolean(guideScreenClickEffActive);

		stream.writeInt(guideUndoCount);

		stream.writeInt(hallIntersPlacementId);

		stream.writeInt(handInsertBlackHole);

		stream.writeInt(handInsertColorWild);

		stream.writeInt(handWildGold);

		stream.writeFloat(harvestCoinPercent);

		if(heroIds!=null)
		{
			int[] arr1=heroIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("heroIds");
		}

		stream.writeUTF(iconHotPath);

		stream.writeUTF(iconNewPath);

		stream.writeLong(interactiveMax);

		if(interactiveStepExp!=null)
		{
			int[] arr1=interactiveStepExp;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("interactiveStepExp");
		}

		stream.writeBoolean(isOpenCardPool);

		stream.writeBoolean(isOpenCardShadow);

		stream.writeBoolean(isOpenFrameCheck);

		stream.writeBoolean(isShowSnowEffect);

		stream.writeBoolean(isStarGuaranteeOpen);

		stream.writeInt(itemDoubleClover);

		stream.writeInt(itemDoubleGold);

		stream.writeInt(itemIdTreasure);

		stream.writeUTF(itemTagPath_building);

		stream.writeUTF(itemTagPath_diy);

		stream.writeInt(jewelMerge_autoHintWait);

		stream.writeLong(klondikeRestoreEffectiveTime);

		stream.writeBoolean(klondikeRestoreIsOpen);

		stream.writeInt(klondikeRestoreTimeLimit);

		stream.writeUTF(klondikeScoreGiftBoardPath);

		stream.writeUTF(label_purple);

		stream.writeUTF(label_red);

		stream.writeInt(laserGunCount);

		stream.writeInt(lastCardWinnerLevel);

		stream.writeUTF(lastWinAddZeroHand);

		if(lastWinGiftIcon!=null)
		{
			string[] arr1=lastWinGiftIcon;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("lastWinGiftIcon");
		}

		if(lastWinGiftIconOpen!=null)
		{
			string[] arr1=lastWinGiftIconOpen;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("lastWinGiftIconOpen");
		}

		stream.writeUTF(lastWinIcon);

		stream.writeUTF(lastWinIcon2);

		if(levelBackOpenEnterLevel!=null)
		{
			int[] arr1=levelBackOpenEnterLevel;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("levelBackOpenEnterLevel");
		}

		if(levelDropItem2FuncIds!=null)
		{
			int[] arr1=levelDropItem2FuncIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("levelDropItem2FuncIds");
		}

		stream.writeUTF(levelDropItemDoublePrefab);

		stream.writeFloat(levelFailedMax);

		stream.writeFloat(levelFailedMin);

		stream.writeFloat(levelLevelEnterRate2);

		stream.writeFloat(levelLevelEnterRate3);

		stream.writeFloat(levelLevelEnterRate4);

		stream.writeInt(levelLevelMax);

		stream.writeFloat(levelSuccessMax);

		stream.writeFloat(levelSuccessMin);

		stream.writeInt(level_btn_eff_level);

		stream.writeFloat(level_failed_rate);

		stream.writeUTF(limitGiftBg);

		stream.writeUTF(limitGiftIcon);

		if(limitTimePassLevelAddScore!=null)
		{
			int[] arr1=limitTimePassLevelAddScore;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("limitTimePassLevelAddScore");
		}

		stream.writeUTF(limitedTimeIconPath);

		stream.writeInt(loopBuildSpeakId);

		stream.writeInt(loopBuildSpeakTime);

		stream.writeInt(loopLevelEnd);

		stream.writeInt(loopLevelMax);

		stream.writeInt(loopLevelStart);

		stream.writeInt(lteBundleHotfixInfoID);

		stream.writeInt(lteCarMaxCount);

		stream.writeFloat(lteCarSpeed);

		stream.writeUTF(lteComingSoonRoomBigIcon);

		stream.writeInt(lteFbRoomId);

		stream.writeBoolean(lteLeftListFlag);

		stream.writeInt(lteLeftListItemHeight);

		stream.writeUTF(lteRoomCompletedEffect);

		stream.writeFloat(lteRoomCompletedScale);

		stream.writeUTF(lte_cloverImage2);

		stream.writeUTF(lte_coinImage2);

		stream.writeInt(lte_currencyStarDetailId);

		stream.writeInt(lte_notCoinRewardDressId);

		stream.writeUTF(mapDefaultBg);

		stream.writeInt(millionaireBuyNum);

		stream.writeLong(millionaireBuyStart);

		stream.writeLong(millionaireBuyStep);

		stream.writeUTF(millionaireMapPath);

		stream.writeInt(minStreakLength);

		stream.writeInt(miniKlondikeMagicOperation);

		stream.writeInt(miniKlondikeMagicScore);

		stream.writeInt(miniKlondikeReviveMagicCount);

		stream.writeInt(monoplyBasePonts);

		stream.writeInt(monoplyBaseToken);

		stream.writeUTF(monoplyBoardPath);

		stream.writeInt(monoplyCoinCubeBet);

		stream.writeInt(monoplyLevelStart);

		if(monoplyLoopReward!=null)
		{
			DIntData[] arr1=monoplyLoopReward;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("monoplyLoopReward");
				}
			}
		}
		else
		{
			nullObjError("monoplyLoopReward");
		}

		stream.writeInt(monoplyMapId);

		stream.writeInt(monoplyPassLvPoints);

		stream.writeInt(monoplyPointsCubeBet);

		stream.writeUTF(monoplyTicketSrc);

		stream.writeInt(monoplyTokenCubeBet);

		stream.writeInt(moveHSpareSpace);

		stream.writeInt(moveItemDuration);

		stream.writeBoolean(needLogSendServer);

		stream.writeBoolean(needLoginRefreshInternetIP);

		stream.writeBoolean(needNewHand);

		stream.writeInt(net_gm_syn_update_one);

		if(newDiaAb!=null)
		{
			int[] arr1=newDiaAb;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("newDiaAb");
		}

		stream.writeInt(nightmareCD);

		stream.writeInt(nightmareDayMax);

		if(nightmareFlopCardRewards!=null)
		{
			int[] arr1=nightmareFlopCardRewards;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("nightmareFlopCardRewards");
		}

		stream.writeInt(nightmareId_adCampaign_default);

		stream.writeInt(nightmareItemId);

		if(nightmareRewards!=null)
		{
			int[] arr1=nightmareRewards;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("nightmareRewards");
		}

		stream.writeInt(nightmareSheepItemId);

		stream.writeInt(nightmareStreak2);

		stream.writeInt(nightmareStreak3);

		stream.writeInt(noAdGoodId);

		stream.writeInt(notifyOpenLv);

		stream.writeInt(notify_luckspin_moveSpeed);

		stream.writeBoolean(notify_luckspin_open);

		stream.writeInt(notify_luckspin_robot_interval);

		stream.writeFloat(notify_luckspin_robot_showWait);

		stream.writeInt(notify_wardrobeSurpriseBox_moveSpeed);

		stream.writeBoolean(notify_wardrobeSurpriseBox_open);

		stream.writeInt(notify_wardrobeSurpriseBox_robot_interval);

		stream.writeFloat(notify_wardrobeSurpriseBox_robot_showWait);

		stream.writeInt(npcStoryGiftPackBuyCd);

		stream.writeInt(npcStoryGiftPackDifCoinRate);

		stream.writeInt(npcStoryGiftPackLimitTimes);

		stream.writeBoolean(numTargetDeskOpen);

		if(openShopFunctionId!=null)
		{
			int[] arr1=openShopFunctionId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("openShopFunctionId");
		}

		stream.writeBoolean(outerScreenClickEffActive);

		stream.writeInt(packageItemCount);

		stream.writeUTF(path_bet_1);

		stream.writeUTF(path_bet_2);

		stream.writeUTF(path_bet_3);

		stream.writeInt(piggyBuyAllAdStatusIndex);

		stream.writeLong(piggyChargeNum);

		stream.writeLong(piggyCoinMultiple);

		stream.writeLong(piggyConsistTime);

		stream.writeLong(piggyCoolTime);

		stream.writeInt(piggyDoubleAdStatusIndex);

		stream.writeLong(piggyMaxChargeNum);

		stream.writeInt(piggyOpenLv);

		stream.writeInt(playerNameLength);

		stream.writeInt(playerSignatureLength);

		if(presetAdWeights!=null)
		{
			int[][] arr1=presetAdWeights;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				if(val1!=null)
				{
					int[] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int val2=arr2[i2];
						stream.writeInt(val2);
					}
				}
				else
				{
					nullObjError("presetAdWeights");
				}
			}
		}
		else
		{
			nullObjError("presetAdWeights");
		}

		stream.writeUTF(privacyPolicy);

		stream.writeFloat(progressFlashMax);

		stream.writeFloat(progressFlashMin);

		stream.writeBoolean(propPriceBet);

		stream.writeBoolean(propUseBet);

		stream.writeUTF(prop_enough_circle);

		stream.writeUTF(prop_not_enough_circle);

		stream.writeFloat(prosperityGoodOriginPrice);

		stream.writeUTF(prosperityIcon);

		stream.writeUTF(prosperityIconWithLevel);

		stream.writeFloat(puzzleControlDistance);

		stream.writeInt(puzzleShareType);

		stream.writeInt(ranVideoRewardCard);

		if(ranVideoRewardRate!=null)
		{
			int[] arr1=ranVideoRewardRate;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("ranVideoRewardRate");
		}

		if(ranVideoRewardVideoRate!=null)
		{
			int[] arr1=ranVideoRewardVideoRate;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("ranVideoRewardVideoRate");
		}

		stream.writeInt(randomMainLineBg);

		stream.writeInt(rateOpenDay);

		stream.writeInt(rateOpenLv);

		stream.writeInt(rateRemoteConfigType);

		stream.writeFloat(receiptSegNum);

		stream.writeFloat(rectKillAoe);

		if(rectKillCross!=null)
		{
			float[] arr1=rectKillCross;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("rectKillCross");
		}

		stream.writeFloat(rectKillH);

		stream.writeFloat(rectKillP);

		stream.writeInt(refundMultiMailId);

		stream.writeInt(retryIntersPlacementId);

		stream.writeUTF(roomCompletedEffect);

		stream.writeInt(runningWayBuildTaskID3);

		stream.writeFloat(scriptDeskPercent);

		stream.writeLong(settingGuideOpenTime);

		stream.writeInt(silverVipId);

		if(singleTicketSwitch!=null)
		{
			int[][] arr1=singleTicketSwitch;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				if(val1!=null)
				{
					int[] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int val2=arr2[i2];
						stream.writeInt(val2);
					}
				}
				else
				{
					nullObjError("singleTicketSwitch");
				}
			}
		}
		else
		{
			nullObjError("singleTicketSwitch");
		}

		stream.writeInt(smashEggTokenBet);

		stream.writeInt(spareBombCount);

		stream.writeFloat(spinTime);

		stream.writeInt(spinWaitTime);

		if(starGuaranteeGroup!=null)
		{
			DIntData[] arr1=starGuaranteeGroup;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("starGuaranteeGroup");
				}
			}
		}
		else
		{
			nullObjError("starGuaranteeGroup");
		}

		stream.writeInt(starSpinMax);

		stream.writeInt(starSpinMaxPopAfterLevel);

		stream.writeUTF(star_effectPath);

		stream.writeUTF(star_icon);

		stream.writeInt(storyInteractiveInterval);

		stream.writeFloat(streakDatum);

		stream.writeInt(streakRankItemId);

		stream.writeUTF(subGameBoardPath);

		stream.writeLong(subGameOpenTime);

		stream.writeInt(subKlondikeHintProp);

		stream.writeInt(subKlondikeHintShopId);

		stream.writeInt(subKlondikeMagicStickProp);

		stream.writeInt(subKlondikeMagicStickShopId);

		stream.writeInt(subKlondikeRevokeProp);

		stream.writeInt(subKlondikeRevokeShopId);

		stream.writeInt(subKlondikeShuffleProp);

		stream.writeInt(subKlondikeShuffleShopId);

		stream.writeInt(subMapId);

		stream.writeUTF(subsectionRankBgLevel1);

		stream.writeUTF(subsectionRankBgLevel2);

		stream.writeUTF(subsectionRankBgLevel3);

		stream.writeUTF(subsectionRankBgNormal);

		stream.writeUTF(subsectionRankBorderLevel1);

		stream.writeUTF(subsectionRankBorderLevel2);

		stream.writeUTF(subsectionRankBorderLevel3);

		stream.writeUTF(subsectionRankGiftLevel1);

		stream.writeUTF(subsectionRankGiftLevel2);

		stream.writeUTF(subsectionRankGiftLevel3);

		if(subsectionRankManagerType!=null)
		{
			DIntData[] arr1=subsectionRankManagerType;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("subsectionRankManagerType");
				}
			}
		}
		else
		{
			nullObjError("subsectionRankManagerType");
		}

		stream.writeUTF(subsectionRankRewardClose);

		stream.writeUTF(subsectionRankRewardOpen);

		stream.writeUTF(subsectionRankRewardSpine);

		stream.writeUTF(subsectionRankRewardSpineAction);

		if(taskAdStepOne!=null)
		{
			DIntData[] arr1=taskAdStepOne;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("taskAdStepOne");
				}
			}
		}
		else
		{
			nullObjError("taskAdStepOne");
		}

		if(taskAdStepTwo!=null)
		{
			DIntData[] arr1=taskAdStepTwo;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("taskAdStepTwo");
				}
			}
		}
		else
		{
			nullObjError("taskAdStepTwo");
		}

		if(taskEndHero!=null)
		{
			DIntData[] arr1=taskEndHero;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("taskEndHero");
				}
			}
		}
		else
		{
			nullObjError("taskEndHero");
		}

		stream.writeUTF(termsOfUse);

		stream.writeBoolean(thinkDataHistoryEvent);

		stream.writeUTF(ticketIconPath);

		if(treasureActivityIds!=null)
		{
			int[] arr1=treasureActivityIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("treasureActivityIds");
		}

		stream.writeUTF(treasureHuntIcon);

		if(treasureHuntItemLimit!=null)
		{
			int[] arr1=treasureHuntItemLimit;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("treasureHuntItemLimit");
		}

		stream.writeInt(uiOpenCloseAnimationTime);

		stream.writeBoolean(useMoreCardFiveAddAllDropItem);

		stream.writeInt(useWildAddDropItemFlyTime);

		stream.writeInt(useWildAddDropItemNum);

		stream.writeBoolean(useWildCardAddAllDropItem);

		stream.writeInt(vipDayOpenNum);

		stream.writeInt(vipLvItemId);

		stream.writeInt(vipLvPointsAfterPass);

		stream.writeInt(vipLvPointsOpenLv);

		stream.writeInt(vipLvStage);

		stream.writeInt(wardrobeSurpriseBox_specialLabel);

		stream.writeUTF(wardrobe_background_boy);

		stream.writeUTF(wardrobe_background_girl);

		stream.writeUTF(wardrobe_background_mirror_boy);

		stream.writeUTF(wardrobe_background_mirror_girl);

		stream.writeUTF(wardrobe_buy_effect);

		stream.writeUTF(whatsNewGiftIconClose);

		stream.writeUTF(whatsNewGiftIconOpen);

		stream.writeInt(winPopCloseUITimes);

		stream.writeInt(winPopFirstGameToHallTimes);

		stream.writeInt(winPopFirstLoginToHallTimes);

		stream.writeInt(winPopGameToHallTimes);

		stream.writeInt(winPopLoginToHallTimes);

		stream.endWriteObj(_off);
	}
}
