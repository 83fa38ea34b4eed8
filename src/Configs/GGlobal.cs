using System;
using ShineEngine;

/// <summary>
/// 全局配置(读global表后的静态常量)
/// </summary>
public class GGlobal
{
	/// <summary>
	/// buff discount enter use ticket
	/// </summary>
	public static int BuffDiscountEnterUseTicket;

	/// <summary>
	/// buff discount level
	/// </summary>
	public static int BuffDiscountLevel;

	/// <summary>
	/// function id gashapon
	/// </summary>
	public static int FunctionID_Gashapon;

	/// <summary>
	/// function id gashapon activity
	/// </summary>
	public static int FunctionID_GashaponActivity;

	/// <summary>
	/// function id gift pack new template
	/// </summary>
	public static int FunctionID_GiftPackNewTemplate;

	/// <summary>
	/// function id golden flower
	/// </summary>
	public static int FunctionID_GoldenFlower;

	/// <summary>
	/// function id golf event
	/// </summary>
	public static int FunctionID_GolfEvent;

	/// <summary>
	/// function id golf tri peaks a
	/// </summary>
	public static int FunctionID_GolfTriPeaksA;

	/// <summary>
	/// winter holiday fun id3
	/// </summary>
	public static int WinterHolidayFunId3;

	/// <summary>
	/// abs login use offline game
	/// </summary>
	public static bool absLoginUseOfflineGame;

	/// <summary>
	/// achievement unlock
	/// </summary>
	public static int achievementUnlock;

	/// <summary>
	/// activation code input max length
	/// </summary>
	public static int activationCodeInputMaxLength;

	/// <summary>
	/// activity golf index
	/// </summary>
	public static int activityGolfIndex;

	/// <summary>
	/// activity golf loop
	/// </summary>
	public static int[] activityGolfLoop;

	/// <summary>
	/// activity tower cooling time
	/// </summary>
	public static long activityTowerCoolingTime;

	/// <summary>
	/// activity tower tickets
	/// </summary>
	public static int activityTowerTickets;

	/// <summary>
	/// activity limit level pass group
	/// </summary>
	public static int[] activity_limit_level_pass_group;

	/// <summary>
	/// ad crash check login time
	/// </summary>
	public static long adCrashCheckLoginTime;

	/// <summary>
	/// ad crash check pause time
	/// </summary>
	public static long adCrashCheckPauseTime;

	/// <summary>
	/// ad good id
	/// </summary>
	public static int adGoodId;

	/// <summary>
	/// ad pig buy all product id
	/// </summary>
	public static int adPigBuyAllProductId;

	/// <summary>
	/// add spare count ad
	/// </summary>
	public static int addSpareCountAd;

	/// <summary>
	/// add step shop id
	/// </summary>
	public static int addStepShopId;

	/// <summary>
	/// add time shop id
	/// </summary>
	public static int addTimeShopId;

	/// <summary>
	/// ads vip id
	/// </summary>
	public static int adsVipId;

	/// <summary>
	/// adventure building item group
	/// </summary>
	public static DIntData[] adventureBuildingItemGroup;

	/// <summary>
	/// adventure clear action templete
	/// </summary>
	public static int adventureClearActionTemplete;

	/// <summary>
	/// adventure clear behavior templete
	/// </summary>
	public static DIntData[] adventureClearBehaviorTemplete;

	/// <summary>
	/// adventure level fail
	/// </summary>
	public static int adventureLevelFail;

	/// <summary>
	/// adventure level suc
	/// </summary>
	public static int adventureLevelSuc;

	/// <summary>
	/// adventure tutorial stay time
	/// </summary>
	public static int adventureTutorialStayTime;

	/// <summary>
	/// awesome item holiday
	/// </summary>
	public static string awesomeItemHoliday;

	/// <summary>
	/// balloon dialog
	/// </summary>
	public static int balloonDialog;

	/// <summary>
	/// balloon guide times
	/// </summary>
	public static int balloonGuideTimes;

	/// <summary>
	/// balloon item path
	/// </summary>
	public static string balloonItemPath;

	/// <summary>
	/// balloon path
	/// </summary>
	public static string balloonPath;

	/// <summary>
	/// balloon space
	/// </summary>
	public static float balloonSpace;

	/// <summary>
	/// balloon trigger bet1
	/// </summary>
	public static bool balloonTriggerBet1;

	/// <summary>
	/// balloon trigger bet2
	/// </summary>
	public static bool balloonTriggerBet2;

	/// <summary>
	/// balloon trigger user type
	/// </summary>
	public static int[] balloonTriggerUserType;

	/// <summary>
	/// bet add card item id
	/// </summary>
	public static int betAddCardItemId;

	/// <summary>
	/// bet undo item id
	/// </summary>
	public static int betUndoItemId;

	/// <summary>
	/// block ads vip id
	/// </summary>
	public static int blockAdsVipId;

	/// <summary>
	/// boss id
	/// </summary>
	public static int[][] bossId;

	/// <summary>
	/// bp vip no ad open
	/// </summary>
	public static bool bpVipNoAdOpen;

	/// <summary>
	/// branch task owen building
	/// </summary>
	public static DIntData branchTaskOwenBuilding;

	/// <summary>
	/// build block load open
	/// </summary>
	public static bool buildBlockLoadOpen;

	/// <summary>
	/// build item icon
	/// </summary>
	public static string buildItemIcon;

	/// <summary>
	/// build item lock icon
	/// </summary>
	public static string buildItemLockIcon;

	/// <summary>
	/// build item position offset
	/// </summary>
	public static float[] buildItemPositionOffset;

	/// <summary>
	/// building load eff
	/// </summary>
	public static string buildingLoadEff;

	/// <summary>
	/// bundle shop fake id
	/// </summary>
	public static int bundleShopFakeId;

	/// <summary>
	/// camera dream
	/// </summary>
	public static string cameraDream;

	/// <summary>
	/// card collect achievement bundle hotfix info id
	/// </summary>
	public static int cardCollectAchievementBundleHotfixInfoId;

	/// <summary>
	/// card collect pack num x2
	/// </summary>
	public static string cardCollectPackNumX2;

	/// <summary>
	/// card collect pack num x3
	/// </summary>
	public static string cardCollectPackNumX3;

	/// <summary>
	/// card collect pack num x4
	/// </summary>
	public static string cardCollectPackNumX4;

	/// <summary>
	/// card inters placement id
	/// </summary>
	public static int cardIntersPlacementId;

	/// <summary>
	/// card record is open
	/// </summary>
	public static bool cardRecordIsOpen;

	/// <summary>
	/// card restore effective time
	/// </summary>
	public static long cardRestoreEffectiveTime;

	/// <summary>
	/// card restore is open
	/// </summary>
	public static bool cardRestoreIsOpen;

	/// <summary>
	/// card restore time limit
	/// </summary>
	public static int cardRestoreTimeLimit;

	/// <summary>
	/// card restore unlock level
	/// </summary>
	public static int cardRestoreUnlockLevel;

	/// <summary>
	/// card restore version
	/// </summary>
	public static int cardRestoreVersion;

	/// <summary>
	/// card shadow mat
	/// </summary>
	public static string cardShadowMat;

	/// <summary>
	/// card solitaire ad speed
	/// </summary>
	public static DIntData[] cardSolitaireAdSpeed;

	/// <summary>
	/// card solitaire auto hint interval
	/// </summary>
	public static int cardSolitaireAutoHintInterval;

	/// <summary>
	/// card solitaire extra rewards
	/// </summary>
	public static int[] cardSolitaireExtraRewards;

	/// <summary>
	/// card solitaire free num
	/// </summary>
	public static int cardSolitaireFreeNum;

	/// <summary>
	/// card solitaire group points rewards
	/// </summary>
	public static int[][] cardSolitaireGroupPointsRewards;

	/// <summary>
	/// card solitaire group reward close
	/// </summary>
	public static string cardSolitaireGroupRewardClose;

	/// <summary>
	/// card solitaire group reward open
	/// </summary>
	public static string cardSolitaireGroupRewardOpen;

	/// <summary>
	/// card solitaire group reward spine
	/// </summary>
	public static string cardSolitaireGroupRewardSpine;

	/// <summary>
	/// card solitaire group reward spine action
	/// </summary>
	public static string cardSolitaireGroupRewardSpineAction;

	/// <summary>
	/// card solitaire hint
	/// </summary>
	public static int cardSolitaireHint;

	/// <summary>
	/// card solitaire hint shop id
	/// </summary>
	public static int cardSolitaireHintShopId;

	/// <summary>
	/// card solitaire magic arrow time
	/// </summary>
	public static long cardSolitaireMagicArrowTime;

	/// <summary>
	/// card solitaire magic stick icon
	/// </summary>
	public static string cardSolitaireMagicStickIcon;

	/// <summary>
	/// card solitaire magic stick prop
	/// </summary>
	public static int cardSolitaireMagicStickProp;

	/// <summary>
	/// card solitaire magic stick shop id
	/// </summary>
	public static int cardSolitaireMagicStickShopId;

	/// <summary>
	/// card solitaire points icon
	/// </summary>
	public static string cardSolitairePointsIcon;

	/// <summary>
	/// card solitaire points max
	/// </summary>
	public static int cardSolitairePointsMax;

	/// <summary>
	/// card solitaire points max extra
	/// </summary>
	public static int cardSolitairePointsMaxExtra;

	/// <summary>
	/// card solitaire points transfer
	/// </summary>
	public static int[][] cardSolitairePointsTransfer;

	/// <summary>
	/// card solitaire rate free
	/// </summary>
	public static DIntData[] cardSolitaireRateFree;

	/// <summary>
	/// card solitaire revoke
	/// </summary>
	public static int cardSolitaireRevoke;

	/// <summary>
	/// card solitaire revoke shop id
	/// </summary>
	public static int cardSolitaireRevokeShopId;

	/// <summary>
	/// card solitaire score change flag
	/// </summary>
	public static bool cardSolitaireScoreChangeFlag;

	/// <summary>
	/// card solitaire score rate
	/// </summary>
	public static float[] cardSolitaireScoreRate;

	/// <summary>
	/// card solitaire shuffle icon
	/// </summary>
	public static string cardSolitaireShuffleIcon;

	/// <summary>
	/// card solitaire shuffle prop
	/// </summary>
	public static int cardSolitaireShuffleProp;

	/// <summary>
	/// card solitaire shuffle shop id
	/// </summary>
	public static int cardSolitaireShuffleShopId;

	/// <summary>
	/// card solitaire star num
	/// </summary>
	public static DIntData cardSolitaireStarNum;

	/// <summary>
	/// card solitaire start action
	/// </summary>
	public static int cardSolitaireStartAction;

	/// <summary>
	/// card wild
	/// </summary>
	public static string card_wild;

	/// <summary>
	/// change role name times max
	/// </summary>
	public static int changeRoleNameTimesMax;

	/// <summary>
	/// charge forbid inters days
	/// </summary>
	public static long chargeForbidIntersDays;

	/// <summary>
	/// charge time out
	/// </summary>
	public static int chargeTimeOut;

	/// <summary>
	/// clover icon
	/// </summary>
	public static string clover_Icon;

	/// <summary>
	/// coin buff item id
	/// </summary>
	public static int coinBuffItemId;

	/// <summary>
	/// coin buff pop max
	/// </summary>
	public static int coinBuffPopMax;

	/// <summary>
	/// coin spine
	/// </summary>
	public static string coin_spine;

	/// <summary>
	/// collect scattered
	/// </summary>
	public static bool collectScattered;

	/// <summary>
	/// collection item normal frame
	/// </summary>
	public static string collection_itemNormalFrame;

	/// <summary>
	/// collection item special frame
	/// </summary>
	public static string collection_itemSpecialFrame;

	/// <summary>
	/// color egg daily max num
	/// </summary>
	public static int colorEggDailyMaxNum;

	/// <summary>
	/// color egg init num
	/// </summary>
	public static int colorEggInitNum;

	/// <summary>
	/// color egg reset cd
	/// </summary>
	public static int colorEggResetCD;

	/// <summary>
	/// common gift1 close
	/// </summary>
	public static string commonGift1Close;

	/// <summary>
	/// common gift1 open
	/// </summary>
	public static string commonGift1Open;

	/// <summary>
	/// community chat item icon
	/// </summary>
	public static string communityChatItemIcon;

	/// <summary>
	/// community room id
	/// </summary>
	public static int communityRoomId;

	/// <summary>
	/// compensation
	/// </summary>
	public static DIntData compensation;

	/// <summary>
	/// compensation mail id
	/// </summary>
	public static int compensationMailId;

	/// <summary>
	/// constell challenge experience skin
	/// </summary>
	public static bool constellChallengeExperienceSkin;

	/// <summary>
	/// cross animator circle
	/// </summary>
	public static string crossAnimator_Circle;

	/// <summary>
	/// cur level failed count
	/// </summary>
	public static int curLevelFailedCount;

	/// <summary>
	/// currency conbo
	/// </summary>
	public static int currencyConbo;

	/// <summary>
	/// currency energy
	/// </summary>
	public static int currencyEnergy;

	/// <summary>
	/// currency score
	/// </summary>
	public static int currencyScore;

	/// <summary>
	/// currency wheel
	/// </summary>
	public static int currencyWheel;

	/// <summary>
	/// dailog tips
	/// </summary>
	public static string dailogTips;

	/// <summary>
	/// daily rate add division lv
	/// </summary>
	public static int dailyRateAddDivisionLv;

	/// <summary>
	/// daily rate add open
	/// </summary>
	public static int dailyRateAddOpen;

	/// <summary>
	/// daily rate big lv num
	/// </summary>
	public static int dailyRateBigLvNum;

	/// <summary>
	/// daily rate easy p
	/// </summary>
	public static float dailyRateEasyP;

	/// <summary>
	/// daily rate hard p
	/// </summary>
	public static float dailyRateHardP;

	/// <summary>
	/// daily rate normal p
	/// </summary>
	public static float dailyRateNormalP;

	/// <summary>
	/// daily rate small lv coefficient
	/// </summary>
	public static float dailyRateSmallLvCoefficient;

	/// <summary>
	/// decorate area
	/// </summary>
	public static int[] decorateArea;

	/// <summary>
	/// decorate edit
	/// </summary>
	public static string decorateEdit;

	/// <summary>
	/// decorate first area id
	/// </summary>
	public static int decorateFirstAreaId;

	/// <summary>
	/// decorate floor
	/// </summary>
	public static string decorateFloor;

	/// <summary>
	/// decorate grid size
	/// </summary>
	public static float decorateGridSize;

	/// <summary>
	/// decorate npc max
	/// </summary>
	public static int decorateNpcMax;

	/// <summary>
	/// decorate root
	/// </summary>
	public static string decorateRoot;

	/// <summary>
	/// default main npc
	/// </summary>
	public static int[] defaultMainNpc;

	/// <summary>
	/// di charge event
	/// </summary>
	public static int[] diChargeEvent;

	/// <summary>
	/// di finish level event
	/// </summary>
	public static int[] diFinishLevelEvent;

	/// <summary>
	/// di prosperyty level event
	/// </summary>
	public static int[] diProsperytyLevelEvent;

	/// <summary>
	/// dialog default content
	/// </summary>
	public static string dialogDefaultContent;

	/// <summary>
	/// dinner party body id
	/// </summary>
	public static int dinnerPartyBodyId;

	/// <summary>
	/// dinner party dirty id
	/// </summary>
	public static int dinnerPartyDirtyId;

	/// <summary>
	/// diy room id
	/// </summary>
	public static int diyRoomId;

	/// <summary>
	/// dlc entrance open
	/// </summary>
	public static bool dlcEntranceOpen;

	/// <summary>
	/// dlc finish task animator
	/// </summary>
	public static string dlcFinishTaskAnimator;

	/// <summary>
	/// dollar icon
	/// </summary>
	public static string dollar_Icon;

	/// <summary>
	/// double recharge item is double
	/// </summary>
	public static bool doubleRechargeItemIsDouble;

	/// <summary>
	/// dream club vip id
	/// </summary>
	public static int dreamClubVipId;

	/// <summary>
	/// eliminate collect eff
	/// </summary>
	public static string eliminateCollectEff;

	/// <summary>
	/// end game return ticket
	/// </summary>
	public static int[][] endGameReturnTicket;

	/// <summary>
	/// end game return ticket item id
	/// </summary>
	public static int endGameReturnTicketItemId;

	/// <summary>
	/// enter level bet lock tips time
	/// </summary>
	public static int enterLevelBetLockTipsTime;

	/// <summary>
	/// enter level multiplier bubble activity
	/// </summary>
	public static string enterLevelMultiplierBubbleActivity;

	/// <summary>
	/// enter level multiplier bubble end time
	/// </summary>
	public static string enterLevelMultiplierBubbleEndTime;

	/// <summary>
	/// enter level multiplier bubble hide cd
	/// </summary>
	public static int enterLevelMultiplierBubbleHideCd;

	/// <summary>
	/// enter level multiplier bubble normal
	/// </summary>
	public static string enterLevelMultiplierBubbleNormal;

	/// <summary>
	/// enter level multiplier bubble show cd
	/// </summary>
	public static int enterLevelMultiplierBubbleShowCd;

	/// <summary>
	/// enter level multiplier bubble start time
	/// </summary>
	public static string enterLevelMultiplierBubbleStartTime;

	/// <summary>
	/// enter level multiplier continue x1 count
	/// </summary>
	public static int enterLevelMultiplierContinueX1Count;

	/// <summary>
	/// enter level coin and clover1
	/// </summary>
	public static string enterLevel_coinAndClover1;

	/// <summary>
	/// enter level coin and clover2
	/// </summary>
	public static string enterLevel_coinAndClover2;

	/// <summary>
	/// enter level coin and clover3
	/// </summary>
	public static string enterLevel_coinAndClover3;

	/// <summary>
	/// enter level coin and clover4
	/// </summary>
	public static string enterLevel_coinAndClover4;

	/// <summary>
	/// enter level reward is spine
	/// </summary>
	public static bool enterLevel_reward_isSpine;

	/// <summary>
	/// enter level reward spine name 1
	/// </summary>
	public static string enterLevel_reward_spineName_1;

	/// <summary>
	/// enter level reward spine name 2
	/// </summary>
	public static string enterLevel_reward_spineName_2;

	/// <summary>
	/// enter level reward spine name 3
	/// </summary>
	public static string enterLevel_reward_spineName_3;

	/// <summary>
	/// enter level reward spine name 4
	/// </summary>
	public static string enterLevel_reward_spineName_4;

	/// <summary>
	/// enter level reward spine name idle
	/// </summary>
	public static string enterLevel_reward_spineName_idle;

	/// <summary>
	/// enter level reward spine name idle2
	/// </summary>
	public static string enterLevel_reward_spineName_idle2;

	/// <summary>
	/// enter level reward spine name idle3
	/// </summary>
	public static string enterLevel_reward_spineName_idle3;

	/// <summary>
	/// enter level reward spine name idle4
	/// </summary>
	public static string enterLevel_reward_spineName_idle4;

	/// <summary>
	/// enter rate2 open
	/// </summary>
	public static int enterRate2Open;

	/// <summary>
	/// enter rate3 open
	/// </summary>
	public static int enterRate3Open;

	/// <summary>
	/// escape robot icon path
	/// </summary>
	public static string escapeRobotIconPath;

	/// <summary>
	/// event golf loop
	/// </summary>
	public static int[] eventGolfLoop;

	/// <summary>
	/// fade border uipath
	/// </summary>
	public static string fadeBorderUIPath;

	/// <summary>
	/// fail add step count
	/// </summary>
	public static int failAddStepCount;

	/// <summary>
	/// fail add time count
	/// </summary>
	public static int failAddTimeCount;

	/// <summary>
	/// fail bundle1 discount
	/// </summary>
	public static float failBundle1Discount;

	/// <summary>
	/// fail bundle2 discount
	/// </summary>
	public static float failBundle2Discount;

	/// <summary>
	/// fail bundle cownt down
	/// </summary>
	public static int failBundleCowntDown;

	/// <summary>
	/// favorate exp
	/// </summary>
	public static int[] favorateExp;

	/// <summary>
	/// fb link reward
	/// </summary>
	public static int fbLinkReward;

	/// <summary>
	/// first win points doubled image
	/// </summary>
	public static string firstWinPointsDoubledImage;

	/// <summary>
	/// floor harves clt num
	/// </summary>
	public static int floorHarvesCltNum;

	/// <summary>
	/// floor harvest cooldown
	/// </summary>
	public static int floorHarvestCooldown;

	/// <summary>
	/// flop card card back
	/// </summary>
	public static string flopCard_cardBack;

	/// <summary>
	/// fly pig max time
	/// </summary>
	public static int flyPigMaxTime;

	/// <summary>
	/// fly piggy ad status index
	/// </summary>
	public static int flyPiggyAdStatusIndex;

	/// <summary>
	/// fly effect
	/// </summary>
	public static string fly_effect;

	/// <summary>
	/// free ad shop id
	/// </summary>
	public static int freeAdShopId;

	/// <summary>
	/// fun event group check coexistence cd
	/// </summary>
	public static int funEventGroupCheckCoexistenceCD;

	/// <summary>
	/// game level box reward id
	/// </summary>
	public static int gameLevelBoxRewardID;

	/// <summary>
	/// game level dynamic build task check count
	/// </summary>
	public static int gameLevelDynamic_buildTaskCheckCount;

	/// <summary>
	/// game outer fly activity id
	/// </summary>
	public static int[] gameOuterFlyActivityId;

	/// <summary>
	/// game outer fly duration
	/// </summary>
	public static float gameOuterFlyDuration;

	/// <summary>
	/// game outer fly interval
	/// </summary>
	public static float gameOuterFlyInterval;

	/// <summary>
	/// game outer fly same time
	/// </summary>
	public static bool gameOuterFlySameTime;

	/// <summary>
	/// game outer tutorial max level
	/// </summary>
	public static int gameOuterTutorialMaxLevel;

	/// <summary>
	/// game outer tutorial stay time
	/// </summary>
	public static int gameOuterTutorialStayTime;

	/// <summary>
	/// game ticket cd
	/// </summary>
	public static int gameTicketCD;

	/// <summary>
	/// game ticket id
	/// </summary>
	public static int gameTicketId;

	/// <summary>
	/// game ticket max
	/// </summary>
	public static int gameTicketMax;

	/// <summary>
	/// game ticket open
	/// </summary>
	public static int gameTicketOpen;

	/// <summary>
	/// game ticket y
	/// </summary>
	public static float gameTicketY;

	/// <summary>
	/// gaminer ticket
	/// </summary>
	public static int gaminer_Ticket;

	/// <summary>
	/// gift pack group change building item skin
	/// </summary>
	public static int[] giftPackGroupChangeBuildingItemSkin;

	/// <summary>
	/// gift package stage shop fake id
	/// </summary>
	public static int giftPackageStageShopFakeId;

	/// <summary>
	/// gm max image upload size
	/// </summary>
	public static int gmMaxImageUploadSize;

	/// <summary>
	/// gold usd rate
	/// </summary>
	public static float goldUsdRate;

	/// <summary>
	/// gold icon
	/// </summary>
	public static string gold_Icon;

	/// <summary>
	/// gold lighter
	/// </summary>
	public static string gold_lighter;

	/// <summary>
	/// growth good id
	/// </summary>
	public static int growthGoodId;

	/// <summary>
	/// guide screen click eff active
	/// </summary>
	public static bool guideScreenClickEffActive;

	/// <summary>
	/// guide undo count
	/// </summary>
	public static int guideUndoCount;

	/// <summary>
	/// hall inters placement id
	/// </summary>
	public static int hallIntersPlacementId;

	/// <summary>
	/// hand insert black hole
	/// </summary>
	public static int handInsertBlackHole;

	/// <summary>
	/// hand insert color wild
	/// </summary>
	public static int handInsertColorWild;

	/// <summary>
	/// hand wild gold
	/// </summary>
	public static int handWildGold;

	/// <summary>
	/// harvest coin percent
	/// </summary>
	public static float harvestCoinPercent;

	/// <summary>
	/// hero ids
	/// </summary>
	public static int[] heroIds;

	/// <summary>
	/// icon hot path
	/// </summary>
	public static string iconHotPath;

	/// <summary>
	/// icon new path
	/// </summary>
	public static string iconNewPath;

	/// <summary>
	/// interactive max
	/// </summary>
	public static long interactiveMax;

	/// <summary>
	/// interactive step exp
	/// </summary>
	public static int[] interactiveStepExp;

	/// <summary>
	/// is open card pool
	/// </summary>
	public static bool isOpenCardPool;

	/// <summary>
	/// is open card shadow
	/// </summary>
	public static bool isOpenCardShadow;

	/// <summary>
	/// is open frame check
	/// </summary>
	public static bool isOpenFrameCheck;

	/// <summary>
	/// is show snow effect
	/// </summary>
	public static bool isShowSnowEffect;

	/// <summary>
	/// is star guarantee open
	/// </summary>
	public static bool isStarGuaranteeOpen;

	/// <summary>
	/// item double clover
	/// </summary>
	public static int itemDoubleClover;

	/// <summary>
	/// item double gold
	/// </summary>
	public static int itemDoubleGold;

	/// <summary>
	/// item id treasure
	/// </summary>
	public static int itemIdTreasure;

	/// <summary>
	/// item tag path building
	/// </summary>
	public static string itemTagPath_building;

	/// <summary>
	/// item tag path diy
	/// </summary>
	public static string itemTagPath_diy;

	/// <summary>
	/// jewel merge auto hint wait
	/// </summary>
	public static int jewelMerge_autoHintWait;

	/// <summary>
	/// klondike restore effective time
	/// </summary>
	public static long klondikeRestoreEffectiveTime;

	/// <summary>
	/// klondike restore is open
	/// </summary>
	public static bool klondikeRestoreIsOpen;

	/// <summary>
	/// klondike restore time limit
	/// </summary>
	public static int klondikeRestoreTimeLimit;

	/// <summary>
	/// klondike score gift board path
	/// </summary>
	public static string klondikeScoreGiftBoardPath;

	/// <summary>
	/// label purple
	/// </summary>
	public static string label_purple;

	/// <summary>
	/// label red
	/// </summary>
	public static string label_red;

	/// <summary>
	/// laser gun count
	/// </summary>
	public static int laserGunCount;

	/// <summary>
	/// last card winner level
	/// </summary>
	public static int lastCardWinnerLevel;

	/// <summary>
	/// last win add zero hand
	/// </summary>
	public static string lastWinAddZeroHand;

	/// <summary>
	/// last win gift icon
	/// </summary>
	public static string[] lastWinGiftIcon;

	/// <summary>
	/// last win gift icon open
	/// </summary>
	public static string[] lastWinGiftIconOpen;

	/// <summary>
	/// last win icon
	/// </summary>
	public static string lastWinIcon;

	/// <summary>
	/// last win icon2
	/// </summary>
	public static string lastWinIcon2;

	/// <summary>
	/// level back open enter level
	/// </summary>
	public static int[] levelBackOpenEnterLevel;

	/// <summary>
	/// level drop item2 func ids
	/// </summary>
	public static int[] levelDropItem2FuncIds;

	/// <summary>
	/// level drop item double prefab
	/// </summary>
	public static string levelDropItemDoublePrefab;

	/// <summary>
	/// level failed max
	/// </summary>
	public static float levelFailedMax;

	/// <summary>
	/// level failed min
	/// </summary>
	public static float levelFailedMin;

	/// <summary>
	/// level level enter rate2
	/// </summary>
	public static float levelLevelEnterRate2;

	/// <summary>
	/// level level enter rate3
	/// </summary>
	public static float levelLevelEnterRate3;

	/// <summary>
	/// level level enter rate4
	/// </summary>
	public static float levelLevelEnterRate4;

	/// <summary>
	/// level level max
	/// </summary>
	public static int levelLevelMax;

	/// <summary>
	/// level success max
	/// </summary>
	public static float levelSuccessMax;

	/// <summary>
	/// level success min
	/// </summary>
	public static float levelSuccessMin;

	/// <summary>
	/// level btn eff level
	/// </summary>
	public static int level_btn_eff_level;

	/// <summary>
	/// level failed rate
	/// </summary>
	public static float level_failed_rate;

	/// <summary>
	/// limit gift bg
	/// </summary>
	public static string limitGiftBg;

	/// <summary>
	/// limit gift icon
	/// </summary>
	public static string limitGiftIcon;

	/// <summary>
	/// limit time pass level add score
	/// </summary>
	public static int[] limitTimePassLevelAddScore;

	/// <summary>
	/// limited time icon path
	/// </summary>
	public static string limitedTimeIconPath;

	/// <summary>
	/// loop build speak id
	/// </summary>
	public static int loopBuildSpeakId;

	/// <summary>
	/// loop build speak time
	/// </summary>
	public static int loopBuildSpeakTime;

	/// <summary>
	/// loop level end
	/// </summary>
	public static int loopLevelEnd;

	/// <summary>
	/// loop level max
	/// </summary>
	public static int loopLevelMax;

	/// <summary>
	/// loop level start
	/// </summary>
	public static int loopLevelStart;

	/// <summary>
	/// lte bundle hotfix info id
	/// </summary>
	public static int lteBundleHotfixInfoID;

	/// <summary>
	/// lte car max count
	/// </summary>
	public static int lteCarMaxCount;

	/// <summary>
	/// lte car speed
	/// </summary>
	public static float lteCarSpeed;

	/// <summary>
	/// lte coming soon room big icon
	/// </summary>
	public static string lteComingSoonRoomBigIcon;

	/// <summary>
	/// lte fb room id
	/// </summary>
	public static int lteFbRoomId;

	/// <summary>
	/// lte left list flag
	/// </summary>
	public static bool lteLeftListFlag;

	/// <summary>
	/// lte left list item height
	/// </summary>
	public static int lteLeftListItemHeight;

	/// <summary>
	/// lte room completed effect
	/// </summary>
	public static string lteRoomCompletedEffect;

	/// <summary>
	/// lte room completed scale
	/// </summary>
	public static float lteRoomCompletedScale;

	/// <summary>
	/// lte clover image2
	/// </summary>
	public static string lte_cloverImage2;

	/// <summary>
	/// lte coin image2
	/// </summary>
	public static string lte_coinImage2;

	/// <summary>
	/// lte currency star detail id
	/// </summary>
	public static int lte_currencyStarDetailId;

	/// <summary>
	/// lte not coin reward dress id
	/// </summary>
	public static int lte_notCoinRewardDressId;

	/// <summary>
	/// map default bg
	/// </summary>
	public static string mapDefaultBg;

	/// <summary>
	/// millionaire buy num
	/// </summary>
	public static int millionaireBuyNum;

	/// <summary>
	/// millionaire buy start
	/// </summary>
	public static long millionaireBuyStart;

	/// <summary>
	/// millionaire buy step
	/// </summary>
	public static long millionaireBuyStep;

	/// <summary>
	/// millionaire map path
	/// </summary>
	public static string millionaireMapPath;

	/// <summary>
	/// min streak length
	/// </summary>
	public static int minStreakLength;

	/// <summary>
	/// mini klondike magic operation
	/// </summary>
	public static int miniKlondikeMagicOperation;

	/// <summary>
	/// mini klondike magic score
	/// </summary>
	public static int miniKlondikeMagicScore;

	/// <summary>
	/// mini klondike revive magic count
	/// </summary>
	public static int miniKlondikeReviveMagicCount;

	/// <summary>
	/// monoply base ponts
	/// </summary>
	public static int monoplyBasePonts;

	/// <summary>
	/// monoply base token
	/// </summary>
	public static int monoplyBaseToken;

	/// <summary>
	/// monoply board path
	/// </summary>
	public static string monoplyBoardPath;

	/// <summary>
	/// monoply coin cube bet
	/// </summary>
	public static int monoplyCoinCubeBet;

	/// <summary>
	/// monoply level start
	/// </summary>
	public static int monoplyLevelStart;

	/// <summary>
	/// monoply loop reward
	/// </summary>
	public static DIntData[] monoplyLoopReward;

	/// <summary>
	/// monoply map id
	/// </summary>
	public static int monoplyMapId;

	/// <summary>
	/// monoply pass lv points
	/// </summary>
	public static int monoplyPassLvPoints;

	/// <summary>
	/// monoply points cube bet
	/// </summary>
	public static int monoplyPointsCubeBet;

	/// <summary>
	/// monoply ticket src
	/// </summary>
	public static string monoplyTicketSrc;

	/// <summary>
	/// monoply token cube bet
	/// </summary>
	public static int monoplyTokenCubeBet;

	/// <summary>
	/// move hspare space
	/// </summary>
	public static int moveHSpareSpace;

	/// <summary>
	/// move item duration
	/// </summary>
	public static int moveItemDuration;

	/// <summary>
	/// need log send server
	/// </summary>
	public static bool needLogSendServer;

	/// <summary>
	/// need login refresh internet ip
	/// </summary>
	public static bool needLoginRefreshInternetIP;

	/// <summary>
	/// need new hand
	/// </summary>
	public static bool needNewHand;

	/// <summary>
	/// net gm syn update one
	/// </summary>
	public static int net_gm_syn_update_one;

	/// <summary>
	/// new dia ab
	/// </summary>
	public static int[] newDiaAb;

	/// <summary>
	/// nightmare cd
	/// </summary>
	public static int nightmareCD;

	/// <summary>
	/// nightmare day max
	/// </summary>
	public static int nightmareDayMax;

	/// <summary>
	/// nightmare flop card rewards
	/// </summary>
	public static int[] nightmareFlopCardRewards;

	/// <summary>
	/// nightmare id ad campaign default
	/// </summary>
	public static int nightmareId_adCampaign_default;

	/// <summary>
	/// nightmare item id
	/// </summary>
	public static int nightmareItemId;

	/// <summary>
	/// nightmare rewards
	/// </summary>
	public static int[] nightmareRewards;

	/// <summary>
	/// nightmare sheep item id
	/// </summary>
	public static int nightmareSheepItemId;

	/// <summary>
	/// nightmare streak2
	/// </summary>
	public static int nightmareStreak2;

	/// <summary>
	/// nightmare streak3
	/// </summary>
	public static int nightmareStreak3;

	/// <summary>
	/// no ad good id
	/// </summary>
	public static int noAdGoodId;

	/// <summary>
	/// notify open lv
	/// </summary>
	public static int notifyOpenLv;

	/// <summary>
	/// notify luckspin move speed
	/// </summary>
	public static int notify_luckspin_moveSpeed;

	/// <summary>
	/// notify luckspin open
	/// </summary>
	public static bool notify_luckspin_open;

	/// <summary>
	/// notify luckspin robot interval
	/// </summary>
	public static int notify_luckspin_robot_interval;

	/// <summary>
	/// notify luckspin robot show wait
	/// </summary>
	public static float notify_luckspin_robot_showWait;

	/// <summary>
	/// notify wardrobe surprise box move speed
	/// </summary>
	public static int notify_wardrobeSurpriseBox_moveSpeed;

	/// <summary>
	/// notify wardrobe surprise box open
	/// </summary>
	public static bool notify_wardrobeSurpriseBox_open;

	/// <summary>
	/// notify wardrobe surprise box robot interval
	/// </summary>
	public static int notify_wardrobeSurpriseBox_robot_interval;

	/// <summary>
	/// notify wardrobe surprise box robot show wait
	/// </summary>
	public static float notify_wardrobeSurpriseBox_robot_showWait;

	/// <summary>
	/// npc story gift pack buy cd
	/// </summary>
	public static int npcStoryGiftPackBuyCd;

	/// <summary>
	/// npc story gift pack dif coin rate
	/// </summary>
	public static int npcStoryGiftPackDifCoinRate;

	/// <summary>
	/// npc story gift pack limit times
	/// </summary>
	public static int npcStoryGiftPackLimitTimes;

	/// <summary>
	/// num target desk open
	/// </summary>
	public static bool numTargetDeskOpen;

	/// <summary>
	/// open shop function id
	/// </summary>
	public static int[] openShopFunctionId;

	/// <summary>
	/// outer screen click eff active
	/// </summary>
	public static bool outerScreenClickEffActive;

	/// <summary>
	/// package item count
	/// </summary>
	public static int packageItemCount;

	/// <summary>
	/// path bet 1
	/// </summary>
	public static string path_bet_1;

	/// <summary>
	/// path bet 2
	/// </summary>
	public static string path_bet_2;

	/// <summary>
	/// path bet 3
	/// </summary>
	public static string path_bet_3;

	/// <summary>
	/// piggy buy all ad status index
	/// </summary>
	public static int piggyBuyAllAdStatusIndex;

	/// <summary>
	/// piggy charge num
	/// </summary>
	public static long piggyChargeNum;

	/// <summary>
	/// piggy coin multiple
	/// </summary>
	public static long piggyCoinMultiple;

	/// <summary>
	/// piggy consist time
	/// </summary>
	public static long piggyConsistTime;

	/// <summary>
	/// piggy cool time
	/// </summary>
	public static long piggyCoolTime;

	/// <summary>
	/// piggy double ad status index
	/// </summary>
	public static int piggyDoubleAdStatusIndex;

	/// <summary>
	/// piggy max charge num
	/// </summary>
	public static long piggyMaxChargeNum;

	/// <summary>
	/// piggy open lv
	/// </summary>
	public static int piggyOpenLv;

	/// <summary>
	/// player name length
	/// </summary>
	public static int playerNameLength;

	/// <summary>
	/// player signature length
	/// </summary>
	public static int playerSignatureLength;

	/// <summary>
	/// preset ad weights
	/// </summary>
	public static int[][] presetAdWeights;

	/// <summary>
	/// privacy policy
	/// </summary>
	public static string privacyPolicy;

	/// <summary>
	/// progress flash max
	/// </summary>
	public static float progressFlashMax;

	/// <summary>
	/// progress flash min
	/// </summary>
	public static float progressFlashMin;

	/// <summary>
	/// prop price bet
	/// </summary>
	public static bool propPriceBet;

	/// <summary>
	/// prop use bet
	/// </summary>
	public static bool propUseBet;

	/// <summary>
	/// prop enough circle
	/// </summary>
	public static string prop_enough_circle;

	/// <summary>
	/// prop not enough circle
	/// </summary>
	public static string prop_not_enough_circle;

	/// <summary>
	/// prosperity good origin price
	/// </summary>
	public static float prosperityGoodOriginPrice;

	/// <summary>
	/// prosperity icon
	/// </summary>
	public static string prosperityIcon;

	/// <summary>
	/// prosperity icon with level
	/// </summary>
	public static string prosperityIconWithLevel;

	/// <summary>
	/// puzzle control distance
	/// </summary>
	public static float puzzleControlDistance;

	/// <summary>
	/// puzzle share type
	/// </summary>
	public static int puzzleShareType;

	/// <summary>
	/// ran video reward card
	/// </summary>
	public static int ranVideoRewardCard;

	/// <summary>
	/// ran video reward rate
	/// </summary>
	public static int[] ranVideoRewardRate;

	/// <summary>
	/// ran video reward video rate
	/// </summary>
	public static int[] ranVideoRewardVideoRate;

	/// <summary>
	/// random main line bg
	/// </summary>
	public static int randomMainLineBg;

	/// <summary>
	/// rate open day
	/// </summary>
	public static int rateOpenDay;

	/// <summary>
	/// rate open lv
	/// </summary>
	public static int rateOpenLv;

	/// <summary>
	/// rate remote config type
	/// </summary>
	public static int rateRemoteConfigType;

	/// <summary>
	/// receipt seg num
	/// </summary>
	public static float receiptSegNum;

	/// <summary>
	/// rect kill aoe
	/// </summary>
	public static float rectKillAoe;

	/// <summary>
	/// rect kill cross
	/// </summary>
	public static float[] rectKillCross;

	/// <summary>
	/// rect kill h
	/// </summary>
	public static float rectKillH;

	/// <summary>
	/// rect kill p
	/// </summary>
	public static float rectKillP;

	/// <summary>
	/// refund multi mail id
	/// </summary>
	public static int refundMultiMailId;

	/// <summary>
	/// retry inters placement id
	/// </summary>
	public static int retryIntersPlacementId;

	/// <summary>
	/// room completed effect
	/// </summary>
	public static string roomCompletedEffect;

	/// <summary>
	/// running way build task id3
	/// </summary>
	public static int runningWayBuildTaskID3;

	/// <summary>
	/// script desk percent
	/// </summary>
	public static float scriptDeskPercent;

	/// <summary>
	/// setting guide open time
	/// </summary>
	public static long settingGuideOpenTime;

	/// <summary>
	/// silver vip id
	/// </summary>
	public static int silverVipId;

	/// <summary>
	/// single ticket switch
	/// </summary>
	public static int[][] singleTicketSwitch;

	/// <summary>
	/// smash egg token bet
	/// </summary>
	public static int smashEggTokenBet;

	/// <summary>
	/// spare bomb count
	/// </summary>
	public static int spareBombCount;

	/// <summary>
	/// spin time
	/// </summary>
	public static float spinTime;

	/// <summary>
	/// spin wait time
	/// </summary>
	public static int spinWaitTime;

	/// <summary>
	/// star guarantee group
	/// </summary>
	public static DIntData[] starGuaranteeGroup;

	/// <summary>
	/// star spin max
	/// </summary>
	public static int starSpinMax;

	/// <summary>
	/// star spin max pop after level
	/// </summary>
	public static int starSpinMaxPopAfterLevel;

	/// <summary>
	/// star effect path
	/// </summary>
	public static string star_effectPath;

	/// <summary>
	/// star icon
	/// </summary>
	public static string star_icon;

	/// <summary>
	/// story interactive interval
	/// </summary>
	public static int storyInteractiveInterval;

	/// <summary>
	/// streak datum
	/// </summary>
	public static float streakDatum;

	/// <summary>
	/// streak rank item id
	/// </summary>
	public static int streakRankItemId;

	/// <summary>
	/// sub game board path
	/// </summary>
	public static string subGameBoardPath;

	/// <summary>
	/// sub game open time
	/// </summary>
	public static long subGameOpenTime;

	/// <summary>
	/// sub klondike hint prop
	/// </summary>
	public static int subKlondikeHintProp;

	/// <summary>
	/// sub klondike hint shop id
	/// </summary>
	public static int subKlondikeHintShopId;

	/// <summary>
	/// sub klondike magic stick prop
	/// </summary>
	public static int subKlondikeMagicStickProp;

	/// <summary>
	/// sub klondike magic stick shop id
	/// </summary>
	public static int subKlondikeMagicStickShopId;

	/// <summary>
	/// sub klondike revoke prop
	/// </summary>
	public static int subKlondikeRevokeProp;

	/// <summary>
	/// sub klondike revoke shop id
	/// </summary>
	public static int subKlondikeRevokeShopId;

	/// <summary>
	/// sub klondike shuffle prop
	/// </summary>
	public static int subKlondikeShuffleProp;

	/// <summary>
	/// sub klondike shuffle shop id
	/// </summary>
	public static int subKlondikeShuffleShopId;

	/// <summary>
	/// sub map id
	/// </summary>
	public static int subMapId;

	/// <summary>
	/// subsection rank bg level1
	/// </summary>
	public static string subsectionRankBgLevel1;

	/// <summary>
	/// subsection rank bg level2
	/// </summary>
	public static string subsectionRankBgLevel2;

	/// <summary>
	/// subsection rank bg level3
	/// </summary>
	public static string subsectionRankBgLevel3;

	/// <summary>
	/// subsection rank bg normal
	/// </summary>
	public static string subsectionRankBgNormal;

	/// <summary>
	/// subsection rank border level1
	/// </summary>
	public static string subsectionRankBorderLevel1;

	/// <summary>
	/// subsection rank border level2
	/// </summary>
	public static string subsectionRankBorderLevel2;

	/// <summary>
	/// subsection rank border level3
	/// </summary>
	public static string subsectionRankBorderLevel3;

	/// <summary>
	/// subsection rank gift level1
	/// </summary>
	public static string subsectionRankGiftLevel1;

	/// <summary>
	/// subsection rank gift level2
	/// </summary>
	public static string subsectionRankGiftLevel2;

	/// <summary>
	/// subsection rank gift level3
	/// </summary>
	public static string subsectionRankGiftLevel3;

	/// <summary>
	/// subsection rank manager type
	/// </summary>
	public static DIntData[] subsectionRankManagerType;

	/// <summary>
	/// subsection rank reward close
	/// </summary>
	public static string subsectionRankRewardClose;

	/// <summary>
	/// subsection rank reward open
	/// </summary>
	public static string subsectionRankRewardOpen;

	/// <summary>
	/// subsection rank reward spine
	/// </summary>
	public static string subsectionRankRewardSpine;

	/// <summary>
	/// subsection rank reward spine action
	/// </summary>
	public static string subsectionRankRewardSpineAction;

	/// <summary>
	/// task ad step one
	/// </summary>
	public static DIntData[] taskAdStepOne;

	/// <summary>
	/// task ad step two
	/// </summary>
	public static DIntData[] taskAdStepTwo;

	/// <summary>
	/// task end hero
	/// </summary>
	public static DIntData[] taskEndHero;

	/// <summary>
	/// terms of use
	/// </summary>
	public static string termsOfUse;

	/// <summary>
	/// think data history event
	/// </summary>
	public static bool thinkDataHistoryEvent;

	/// <summary>
	/// ticket icon path
	/// </summary>
	public static string ticketIconPath;

	/// <summary>
	/// treasure activity ids
	/// </summary>
	public static int[] treasureActivityIds;

	/// <summary>
	/// treasure hunt icon
	/// </summary>
	public static string treasureHuntIcon;

	/// <summary>
	/// treasure hunt item limit
	/// </summary>
	public static int[] treasureHuntItemLimit;

	/// <summary>
	/// ui open close animation time
	/// </summary>
	public static int uiOpenCloseAnimationTime;

	/// <summary>
	/// use more card five add all drop item
	/// </summary>
	public static bool useMoreCardFiveAddAllDropItem;

	/// <summary>
	/// use wild add drop item fly time
	/// </summary>
	public static int useWildAddDropItemFlyTime;

	/// <summary>
	/// use wild add drop item num
	/// </summary>
	public static int useWildAddDropItemNum;

	/// <summary>
	/// use wild card add all drop item
	/// </summary>
	public static bool useWildCardAddAllDropItem;

	/// <summary>
	/// vip day open num
	/// </summary>
	public static int vipDayOpenNum;

	/// <summary>
	/// vip lv item id
	/// </summary>
	public static int vipLvItemId;

	/// <summary>
	/// vip lv points after pass
	/// </summary>
	public static int vipLvPointsAfterPass;

	/// <summary>
	/// vip lv points open lv
	/// </summary>
	public static int vipLvPointsOpenLv;

	/// <summary>
	/// vip lv stage
	/// </summary>
	public static int vipLvStage;

	/// <summary>
	/// wardrobe surprise box special label
	/// </summary>
	public static int wardrobeSurpriseBox_specialLabel;

	/// <summary>
	/// wardrobe background boy
	/// </summary>
	public static string wardrobe_background_boy;

	/// <summary>
	/// wardrobe background girl
	/// </summary>
	public static string wardrobe_background_girl;

	/// <summary>
	/// wardrobe background mirror boy
	/// </summary>
	public static string wardrobe_background_mirror_boy;

	/// <summary>
	/// wardrobe background mirror girl
	/// </summary>
	public static string wardrobe_background_mirror_girl;

	/// <summary>
	/// wardrobe buy effect
	/// </summary>
	public static string wardrobe_buy_effect;

	/// <summary>
	/// whats new gift icon close
	/// </summary>
	public static string whatsNewGiftIconClose;

	/// <summary>
	/// whats new gift icon open
	/// </summary>
	public static string whatsNewGiftIconOpen;

	/// <summary>
	/// win pop close uitimes
	/// </summary>
	public static int winPopCloseUITimes;

	/// <summary>
	/// win pop first game to hall times
	/// </summary>
	public static int winPopFirstGameToHallTimes;

	/// <summary>
	/// win pop first login to hall times
	/// </summary>
	public static int winPopFirstLoginToHallTimes;

	/// <summary>
	/// win pop game to hall times
	/// </summary>
	public static int winPopGameToHallTimes;

	/// <summary>
	/// win pop login to hall times
	/// </summary>
	public static int winPopLoginToHallTimes;

	/// <summary>
	/// 从读取数据设置
	/// </summary>
	public static void readFromData(GGlobalReadData data)
	{
		BuffDiscountEnterUseTicket=data.BuffDiscountEnterUseTicket;
		BuffDiscountLevel=data.BuffDiscountLevel;
		FunctionID_Gashapon=data.FunctionID_Gashapon;
		FunctionID_GashaponActivity=data.FunctionID_GashaponActivity;
		FunctionID_GiftPackNewTemplate=data.FunctionID_GiftPackNewTemplate;
		FunctionID_GoldenFlower=data.FunctionID_GoldenFlower;
		FunctionID_GolfEvent=data.FunctionID_GolfEvent;
		FunctionID_GolfTriPeaksA=data.FunctionID_GolfTriPeaksA;
		WinterHolidayFunId3=data.WinterHolidayFunId3;
		absLoginUseOfflineGame=data.absLoginUseOfflineGame;
		achievementUnlock=data.achievementUnlock;
		activationCodeInputMaxLength=data.activationCodeInputMaxLength;
		activityGolfIndex=data.activityGolfIndex;
		activityGolfLoop=data.activityGolfLoop;
		activityTowerCoolingTime=data.activityTowerCoolingTime;
		activityTowerTickets=data.activityTowerTickets;
		activity_limit_level_pass_group=data.activity_limit_level_pass_group;
		adCrashCheckLoginTime=data.adCrashCheckLoginTime;
		adCrashCheckPauseTime=data.adCrashCheckPauseTime;
		adGoodId=data.adGoodId;
		adPigBuyAllProductId=data.adPigBuyAllProductId;
		addSpareCountAd=data.addSpareCountAd;
		addStepShopId=data.addStepShopId;
		addTimeShopId=data.addTimeShopId;
		adsVipId=data.adsVipId;
		adventureBuildingItemGroup=data.adventureBuildingItemGroup;
		adventureClearActionTemplete=data.adventureClearActionTemplete;
		adventureClearBehaviorTemplete=data.adventureClearBehaviorTemplete;
		adventureLevelFail=data.adventureLevelFail;
		adventureLevelSuc=data.adventureLevelSuc;
		adventureTutorialStayTime=data.adventureTutorialStayTime;
		awesomeItemHoliday=data.awesomeItemHoliday;
		balloonDialog=data.balloonDialog;
		balloonGuideTimes=data.balloonGuideTimes;
		balloonItemPath=data.balloonItemPath;
		balloonPath=data.balloonPath;
		balloonSpace=data.balloonSpace;
		balloonTriggerBet1=data.balloonTriggerBet1;
		balloonTriggerBet2=data.balloonTriggerBet2;
		balloonTriggerUserType=data.balloonTriggerUserType;
		betAddCardItemId=data.betAddCardItemId;
		betUndoItemId=data.betUndoItemId;
		blockAdsVipId=data.blockAdsVipId;
		bossId=data.bossId;
		bpVipNoAdOpen=data.bpVipNoAdOpen;
		branchTaskOwenBuilding=data.branchTaskOwenBuilding;
		buildBlockLoadOpen=data.buildBlockLoadOpen;
		buildItemIcon=data.buildItemIcon;
		buildItemLockIcon=data.buildItemLockIcon;
		buildItemPositionOffset=data.buildItemPositionOffset;
		buildingLoadEff=data.buildingLoadEff;
		bundleShopFakeId=data.bundleShopFakeId;
		cameraDream=data.cameraDream;
		cardCollectAchievementBundleHotfixInfoId=data.cardCollectAchievementBundleHotfixInfoId;
		cardCollectPackNumX2=data.cardCollectPackNumX2;
		cardCollectPackNumX3=data.cardCollectPackNumX3;
		cardCollectPackNumX4=data.cardCollectPackNumX4;
		cardIntersPlacementId=data.cardIntersPlacementId;
		cardRecordIsOpen=data.cardRecordIsOpen;
		cardRestoreEffectiveTime=data.cardRestoreEffectiveTime;
		cardRestoreIsOpen=data.cardRestoreIsOpen;
		cardRestoreTimeLimit=data.cardRestoreTimeLimit;
		cardRestoreUnlockLevel=data.cardRestoreUnlockLevel;
		cardRestoreVersion=data.cardRestoreVersion;
		cardShadowMat=data.cardShadowMat;
		cardSolitaireAdSpeed=data.cardSolitaireAdSpeed;
		cardSolitaireAutoHintInterval=data.cardSolitaireAutoHintInterval;
		cardSolitaireExtraRewards=data.cardSolitaireExtraRewards;
		cardSolitaireFreeNum=data.cardSolitaireFreeNum;
		cardSolitaireGroupPointsRewards=data.cardSolitaireGroupPointsRewards;
		cardSolitaireGroupRewardClose=data.cardSolitaireGroupRewardClose;
		cardSolitaireGroupRewardOpen=data.cardSolitaireGroupRewardOpen;
		cardSolitaireGroupRewardSpine=data.cardSolitaireGroupRewardSpine;
		cardSolitaireGroupRewardSpineAction=data.cardSolitaireGroupRewardSpineAction;
		cardSolitaireHint=data.cardSolitaireHint;
		cardSolitaireHintShopId=data.cardSolitaireHintShopId;
		cardSolitaireMagicArrowTime=data.cardSolitaireMagicArrowTime;
		cardSolitaireMagicStickIcon=data.cardSolitaireMagicStickIcon;
		cardSolitaireMagicStickProp=data.cardSolitaireMagicStickProp;
		cardSolitaireMagicStickShopId=data.cardSolitaireMagicStickShopId;
		cardSolitairePointsIcon=data.cardSolitairePointsIcon;
		cardSolitairePointsMax=data.cardSolitairePointsMax;
		cardSolitairePointsMaxExtra=data.cardSolitairePointsMaxExtra;
		cardSolitairePointsTransfer=data.cardSolitairePointsTransfer;
		cardSolitaireRateFree=data.cardSolitaireRateFree;
		cardSolitaireRevoke=data.cardSolitaireRevoke;
		cardSolitaireRevokeShopId=data.cardSolitaireRevokeShopId;
		cardSolitaireScoreChangeFlag=data.cardSolitaireScoreChangeFlag;
		cardSolitaireScoreRate=data.cardSolitaireScoreRate;
		cardSolitaireShuffleIcon=data.cardSolitaireShuffleIcon;
		cardSolitaireShuffleProp=data.cardSolitaireShuffleProp;
		cardSolitaireShuffleShopId=data.cardSolitaireShuffleShopId;
		cardSolitaireStarNum=data.cardSolitaireStarNum;
		cardSolitaireStartAction=data.cardSolitaireStartAction;
		card_wild=data.card_wild;
		changeRoleNameTimesMax=data.changeRoleNameTimesMax;
		chargeForbidIntersDays=data.chargeForbidIntersDays;
		chargeTimeOut=data.chargeTimeOut;
		clover_Icon=data.clover_Icon;
		coinBuffItemId=data.coinBuffItemId;
		coinBuffPopMax=data.coinBuffPopMax;
		coin_spine=data.coin_spine;
		collectScattered=data.collectScattered;
		collection_itemNormalFrame=data.collection_itemNormalFrame;
		collection_itemSpecialFrame=data.collection_itemSpecialFrame;
		colorEggDailyMaxNum=data.colorEggDailyMaxNum;
		colorEggInitNum=data.colorEggInitNum;
		colorEggResetCD=data.colorEggResetCD;
		commonGift1Close=data.commonGift1Close;
		commonGift1Open=data.commonGift1Open;
		communityChatItemIcon=data.communityChatItemIcon;
		communityRoomId=data.communityRoomId;
		compensation=data.compensation;
		compensationMailId=data.compensationMailId;
		constellChallengeExperienceSkin=data.constellChallengeExperienceSkin;
		crossAnimator_Circle=data.crossAnimator_Circle;
		curLevelFailedCount=data.curLevelFailedCount;
		currencyConbo=data.currencyConbo;
		currencyEnergy=data.currencyEnergy;
		currencyScore=data.currencyScore;
		currencyWheel=data.currencyWheel;
		dailogTips=data.dailogTips;
		dailyRateAddDivisionLv=data.dailyRateAddDivisionLv;
		dailyRateAddOpen=data.dailyRateAddOpen;
		dailyRateBigLvNum=data.dailyRateBigLvNum;
		dailyRateEasyP=data.dailyRateEasyP;
		dailyRateHardP=data.dailyRateHardP;
		dailyRateNormalP=data.dailyRateNormalP;
		dailyRateSmallLvCoefficient=data.dailyRateSmallLvCoefficient;
		decorateArea=data.decorateArea;
		decorateEdit=data.decorateEdit;
		decorateFirstAreaId=data.decorateFirstAreaId;
		decorateFloor=data.decorateFloor;
		decorateGridSize=data.decorateGridSize;
		decorateNpcMax=data.decorateNpcMax;
		decorateRoot=data.decorateRoot;
		defaultMainNpc=data.defaultMainNpc;
		diChargeEvent=data.diChargeEvent;
		diFinishLevelEvent=data.diFinishLevelEvent;
		diProsperytyLevelEvent=data.diProsperytyLevelEvent;
		dialogDefaultContent=data.dialogDefaultContent;
		dinnerPartyBodyId=data.dinnerPartyBodyId;
		dinnerPartyDirtyId=data.dinnerPartyDirtyId;
		diyRoomId=data.diyRoomId;
		dlcEntranceOpen=data.dlcEntranceOpen;
		dlcFinishTaskAnimator=data.dlcFinishTaskAnimator;
		dollar_Icon=data.dollar_Icon;
		doubleRechargeItemIsDouble=data.doubleRechargeItemIsDouble;
		dreamClubVipId=data.dreamClubVipId;
		eliminateCollectEff=data.eliminateCollectEff;
		endGameReturnTicket=data.endGameReturnTicket;
		endGameReturnTicketItemId=data.endGameReturnTicketItemId;
		enterLevelBetLockTipsTime=data.enterLevelBetLockTipsTime;
		enterLevelMultiplierBubbleActivity=data.enterLevelMultiplierBubbleActivity;
		enterLevelMultiplierBubbleEndTime=data.enterLevelMultiplierBubbleEndTime;
		enterLevelMultiplierBubbleHideCd=data.enterLevelMultiplierBubbleHideCd;
		enterLevelMultiplierBubbleNormal=data.enterLevelMultiplierBubbleNormal;
		enterLevelMultiplierBubbleShowCd=data.enterLevelMultiplierBubbleShowCd;
		enterLevelMultiplierBubbleStartTime=data.enterLevelMultiplierBubbleStartTime;
		enterLevelMultiplierContinueX1Count=data.enterLevelMultiplierContinueX1Count;
		enterLevel_coinAndClover1=data.enterLevel_coinAndClover1;
		enterLevel_coinAndClover2=data.enterLevel_coinAndClover2;
		enterLevel_coinAndClover3=data.enterLevel_coinAndClover3;
		enterLevel_coinAndClover4=data.enterLevel_coinAndClover4;
		enterLevel_reward_isSpine=data.enterLevel_reward_isSpine;
		enterLevel_reward_spineName_1=data.enterLevel_reward_spineName_1;
		enterLevel_reward_spineName_2=data.enterLevel_reward_spineName_2;
		enterLevel_reward_spineName_3=data.enterLevel_reward_spineName_3;
		enterLevel_reward_spineName_4=data.enterLevel_reward_spineName_4;
		enterLevel_reward_spineName_idle=data.enterLevel_reward_spineName_idle;
		enterLevel_reward_spineName_idle2=data.enterLevel_reward_spineName_idle2;
		enterLevel_reward_spineName_idle3=data.enterLevel_reward_spineName_idle3;
		enterLevel_reward_spineName_idle4=data.enterLevel_reward_spineName_idle4;
		enterRate2Open=data.enterRate2Open;
		enterRate3Open=data.enterRate3Open;
		escapeRobotIconPath=data.escapeRobotIconPath;
		eventGolfLoop=data.eventGolfLoop;
		fadeBorderUIPath=data.fadeBorderUIPath;
		failAddStepCount=data.failAddStepCount;
		failAddTimeCount=data.failAddTimeCount;
		failBundle1Discount=data.failBundle1Discount;
		failBundle2Discount=data.failBundle2Discount;
		failBundleCowntDown=data.failBundleCowntDown;
		favorateExp=data.favorateExp;
		fbLinkReward=data.fbLinkReward;
		firstWinPointsDoubledImage=data.firstWinPointsDoubledImage;
		floorHarvesCltNum=data.floorHarvesCltNum;
		floorHarvestCooldown=data.floorHarvestCooldown;
		flopCard_cardBack=data.flopCard_cardBack;
		flyPigMaxTime=data.flyPigMaxTime;
		flyPiggyAdStatusIndex=data.flyPiggyAdStatusIndex;
		fly_effect=data.fly_effect;
		freeAdShopId=data.freeAdShopId;
		funEventGroupCheckCoexistenceCD=data.funEventGroupCheckCoexistenceCD;
		gameLevelBoxRewardID=data.gameLevelBoxRewardID;
		gameLevelDynamic_buildTaskCheckCount=data.gameLevelDynamic_buildTaskCheckCount;
		gameOuterFlyActivityId=data.gameOuterFlyActivityId;
		gameOuterFlyDuration=data.gameOuterFlyDuration;
		gameOuterFlyInterval=data.gameOuterFlyInterval;
		gameOuterFlySameTime=data.gameOuterFlySameTime;
		gameOuterTutorialMaxLevel=data.gameOuterTutorialMaxLevel;
		gameOuterTutorialStayTime=data.gameOuterTutorialStayTime;
		gameTicketCD=data.gameTicketCD;
		gameTicketId=data.gameTicketId;
		gameTicketMax=data.gameTicketMax;
		gameTicketOpen=data.gameTicketOpen;
		gameTicketY=data.gameTicketY;
		gaminer_Ticket=data.gaminer_Ticket;
		giftPackGroupChangeBuildingItemSkin=data.giftPackGroupChangeBuildingItemSkin;
		giftPackageStageShopFakeId=data.giftPackageStageShopFakeId;
		gmMaxImageUploadSize=data.gmMaxImageUploadSize;
		goldUsdRate=data.goldUsdRate;
		gold_Icon=data.gold_Icon;
		gold_lighter=data.gold_lighter;
		growthGoodId=data.growthGoodId;
		guideScreenClickEffActive=data.guideScreenClickEffActive;
		guideUndoCount=data.guideUndoCount;
		hallIntersPlacementId=data.hallIntersPlacementId;
		handInsertBlackHole=data.handInsertBlackHole;
		handInsertColorWild=data.handInsertColorWild;
		handWildGold=data.handWildGold;
		harvestCoinPercent=data.harvestCoinPercent;
		heroIds=data.heroIds;
		iconHotPath=data.iconHotPath;
		iconNewPath=data.iconNewPath;
		interactiveMax=data.interactiveMax;
		interactiveStepExp=data.interactiveStepExp;
		isOpenCardPool=data.isOpenCardPool;
		isOpenCardShadow=data.isOpenCardShadow;
		isOpenFrameCheck=data.isOpenFrameCheck;
		isShowSnowEffect=data.isShowSnowEffect;
		isStarGuaranteeOpen=data.isStarGuaranteeOpen;
		itemDoubleClover=data.itemDoubleClover;
		itemDoubleGold=data.itemDoubleGold;
		itemIdTreasure=data.itemIdTreasure;
		itemTagPath_building=data.itemTagPath_building;
		itemTagPath_diy=data.itemTagPath_diy;
		jewelMerge_autoHintWait=data.jewelMerge_autoHintWait;
		klondikeRestoreEffectiveTime=data.klondikeRestoreEffectiveTime;
		klondikeRestoreIsOpen=data.klondikeRestoreIsOpen;
		klondikeRestoreTimeLimit=data.klondikeRestoreTimeLimit;
		klondikeScoreGiftBoardPath=data.klondikeScoreGiftBoardPath;
		label_purple=data.label_purple;
		label_red=data.label_red;
		laserGunCount=data.laserGunCount;
		lastCardWinnerLevel=data.lastCardWinnerLevel;
		lastWinAddZeroHand=data.lastWinAddZeroHand;
		lastWinGiftIcon=data.lastWinGiftIcon;
		lastWinGiftIconOpen=data.lastWinGiftIconOpen;
		lastWinIcon=data.lastWinIcon;
		lastWinIcon2=data.lastWinIcon2;
		levelBackOpenEnterLevel=data.levelBackOpenEnterLevel;
		levelDropItem2FuncIds=data.levelDropItem2FuncIds;
		levelDropItemDoublePrefab=data.levelDropItemDoublePrefab;
		levelFailedMax=data.levelFailedMax;
		levelFailedMin=data.levelFailedMin;
		levelLevelEnterRate2=data.levelLevelEnterRate2;
		levelLevelEnterRate3=data.levelLevelEnterRate3;
		levelLevelEnterRate4=data.levelLevelEnterRate4;
		levelLevelMax=data.levelLevelMax;
		levelSuccessMax=data.levelSuccessMax;
		levelSuccessMin=data.levelSuccessMin;
		level_btn_eff_level=data.level_btn_eff_level;
		level_failed_rate=data.level_failed_rate;
		limitGiftBg=data.limitGiftBg;
		limitGiftIcon=data.limitGiftIcon;
		limitTimePassLevelAddScore=data.limitTimePassLevelAddScore;
		limitedTimeIconPath=data.limitedTimeIconPath;
		loopBuildSpeakId=data.loopBuildSpeakId;
		loopBuildSpeakTime=data.loopBuildSpeakTime;
		loopLevelEnd=data.loopLevelEnd;
		loopLevelMax=data.loopLevelMax;
		loopLevelStart=data.loopLevelStart;
		lteBundleHotfixInfoID=data.lteBundleHotfixInfoID;
		lteCarMaxCount=data.lteCarMaxCount;
		lteCarSpeed=data.lteCarSpeed;
		lteComingSoonRoomBigIcon=data.lteComingSoonRoomBigIcon;
		lteFbRoomId=data.lteFbRoomId;
		lteLeftListFlag=data.lteLeftListFlag;
		lteLeftListItemHeight=data.lteLeftListItemHeight;
		lteRoomCompletedEffect=data.lteRoomCompletedEffect;
		lteRoomCompletedScale=data.lteRoomCompletedScale;
		lte_cloverImage2=data.lte_cloverImage2;
		lte_coinImage2=data.lte_coinImage2;
		lte_currencyStarDetailId=data.lte_currencyStarDetailId;
		lte_notCoinRewardDressId=data.lte_notCoinRewardDressId;
		mapDefaultBg=data.mapDefaultBg;
		millionaireBuyNum=data.millionaireBuyNum;
		millionaireBuyStart=data.millionaireBuyStart;
		millionaireBuyStep=data.millionaireBuyStep;
		millionaireMapPath=data.millionaireMapPath;
		minStreakLength=data.minStreakLength;
		miniKlondikeMagicOperation=data.miniKlondikeMagicOperation;
		miniKlondikeMagicScore=data.miniKlondikeMagicScore;
		miniKlondikeReviveMagicCount=data.miniKlondikeReviveMagicCount;
		monoplyBasePonts=data.monoplyBasePonts;
		monoplyBaseToken=data.monoplyBaseToken;
		monoplyBoardPath=data.monoplyBoardPath;
		monoplyCoinCubeBet=data.monoplyCoinCubeBet;
		monoplyLevelStart=data.monoplyLevelStart;
		monoplyLoopReward=data.monoplyLoopReward;
		monoplyMapId=data.monoplyMapId;
		monoplyPassLvPoints=data.monoplyPassLvPoints;
		monoplyPointsCubeBet=data.monoplyPointsCubeBet;
		monoplyTicketSrc=data.monoplyTicketSrc;
		monoplyTokenCubeBet=data.monoplyTokenCubeBet;
		moveHSpareSpace=data.moveHSpareSpace;
		moveItemDuration=data.moveItemDuration;
		needLogSendServer=data.needLogSendServer;
		needLoginRefreshInternetIP=data.needLoginRefreshInternetIP;
		needNewHand=data.needNewHand;
		net_gm_syn_update_one=data.net_gm_syn_update_one;
		newDiaAb=data.newDiaAb;
		nightmareCD=data.nightmareCD;
		nightmareDayMax=data.nightmareDayMax;
		nightmareFlopCardRewards=data.nightmareFlopCardRewards;
		nightmareId_adCampaign_default=data.nightmareId_adCampaign_default;
		nightmareItemId=data.nightmareItemId;
		nightmareRewards=data.nightmareRewards;
		nightmareSheepItemId=data.nightmareSheepItemId;
		nightmareStreak2=data.nightmareStreak2;
		nightmareStreak3=data.nightmareStreak3;
		noAdGoodId=data.noAdGoodId;
		notifyOpenLv=data.notifyOpenLv;
		notify_luckspin_moveSpeed=data.notify_luckspin_moveSpeed;
		notify_luckspin_open=data.notify_luckspin_open;
		notify_luckspin_robot_interval=data.notify_luckspin_robot_interval;
		notify_luckspin_robot_showWait=data.notify_luckspin_robot_showWait;
		notify_wardrobeSurpriseBox_moveSpeed=data.notify_wardrobeSurpriseBox_moveSpeed;
		notify_wardrobeSurpriseBox_open=data.notify_wardrobeSurpriseBox_open;
		notify_wardrobeSurpriseBox_robot_interval=data.notify_wardrobeSurpriseBox_robot_interval;
		notify_wardrobeSurpriseBox_robot_showWait=data.notify_wardrobeSurpriseBox_robot_showWait;
		npcStoryGiftPackBuyCd=data.npcStoryGiftPackBuyCd;
		npcStoryGiftPackDifCoinRate=data.npcStoryGiftPackDifCoinRate;
		npcStoryGiftPackLimitTimes=data.npcStoryGiftPackLimitTimes;
		numTargetDeskOpen=data.numTargetDeskOpen;
		openShopFunctionId=data.openShopFunctionId;
		outerScreenClickEffActive=data.outerScreenClickEffActive;
		packageItemCount=data.packageItemCount;
		path_bet_1=data.path_bet_1;
		path_bet_2=data.path_bet_2;
		path_bet_3=data.path_bet_3;
		piggyBuyAllAdStatusIndex=data.piggyBuyAllAdStatusIndex;
		piggyChargeNum=data.piggyChargeNum;
		piggyCoinMultiple=data.piggyCoinMultiple;
		piggyConsistTime=data.piggyConsistTime;
		piggyCoolTime=data.piggyCoolTime;
		piggyDoubleAdStatusIndex=data.piggyDoubleAdStatusIndex;
		piggyMaxChargeNum=data.piggyMaxChargeNum;
		piggyOpenLv=data.piggyOpenLv;
		playerNameLength=data.playerNameLength;
		playerSignatureLength=data.playerSignatureLength;
		presetAdWeights=data.presetAdWeights;
		privacyPolicy=data.privacyPolicy;
		progressFlashMax=data.progressFlashMax;
		progressFlashMin=data.progressFlashMin;
		propPriceBet=data.propPriceBet;
		propUseBet=data.propUseBet;
		prop_enough_circle=data.prop_enough_circle;
		prop_not_enough_circle=data.prop_not_enough_circle;
		prosperityGoodOriginPrice=data.prosperityGoodOriginPrice;
		prosperityIcon=data.prosperityIcon;
		prosperityIconWithLevel=data.prosperityIconWithLevel;
		puzzleControlDistance=data.puzzleControlDistance;
		puzzleShareType=data.puzzleShareType;
		ranVideoRewardCard=data.ranVideoRewardCard;
		ranVideoRewardRate=data.ranVideoRewardRate;
		ranVideoRewardVideoRate=data.ranVideoRewardVideoRate;
		randomMainLineBg=data.randomMainLineBg;
		rateOpenDay=data.rateOpenDay;
		rateOpenLv=data.rateOpenLv;
		rateRemoteConfigType=data.rateRemoteConfigType;
		receiptSegNum=data.receiptSegNum;
		rectKillAoe=data.rectKillAoe;
		rectKillCross=data.rectKillCross;
		rectKillH=data.rectKillH;
		rectKillP=data.rectKillP;
		refundMultiMailId=data.refundMultiMailId;
		retryIntersPlacementId=data.retryIntersPlacementId;
		roomCompletedEffect=data.roomCompletedEffect;
		runningWayBuildTaskID3=data.runningWayBuildTaskID3;
		scriptDeskPercent=data.scriptDeskPercent;
		settingGuideOpenTime=data.settingGuideOpenTime;
		silverVipId=data.silverVipId;
		singleTicketSwitch=data.singleTicketSwitch;
		smashEggTokenBet=data.smashEggTokenBet;
		spareBombCount=data.spareBombCount;
		spinTime=data.spinTime;
		spinWaitTime=data.spinWaitTime;
		starGuaranteeGroup=data.starGuaranteeGroup;
		starSpinMax=data.starSpinMax;
		starSpinMaxPopAfterLevel=data.starSpinMaxPopAfterLevel;
		star_effectPath=data.star_effectPath;
		star_icon=data.star_icon;
		storyInteractiveInterval=data.storyInteractiveInterval;
		streakDatum=data.streakDatum;
		streakRankItemId=data.streakRankItemId;
		subGameBoardPath=data.subGameBoardPath;
		subGameOpenTime=data.subGameOpenTime;
		subKlondikeHintProp=data.subKlondikeHintProp;
		subKlondikeHintShopId=data.subKlondikeHintShopId;
		subKlondikeMagicStickProp=data.subKlondikeMagicStickProp;
		subKlondikeMagicStickShopId=data.subKlondikeMagicStickShopId;
		subKlondikeRevokeProp=data.subKlondikeRevokeProp;
		subKlondikeRevokeShopId=data.subKlondikeRevokeShopId;
		subKlondikeShuffleProp=data.subKlondikeShuffleProp;
		subKlondikeShuffleShopId=data.subKlondikeShuffleShopId;
		subMapId=data.subMapId;
		subsectionRankBgLevel1=data.subsectionRankBgLevel1;
		subsectionRankBgLevel2=data.subsectionRankBgLevel2;
		subsectionRankBgLevel3=data.subsectionRankBgLevel3;
		subsectionRankBgNormal=data.subsectionRankBgNormal;
		subsectionRankBorderLevel1=data.subsectionRankBorderLevel1;
		subsectionRankBorderLevel2=data.subsectionRankBorderLevel2;
		subsectionRankBorderLevel3=data.subsectionRankBorderLevel3;
		subsectionRankGiftLevel1=data.subsectionRankGiftLevel1;
		subsectionRankGiftLevel2=data.subsectionRankGiftLevel2;
		subsectionRankGiftLevel3=data.subsectionRankGiftLevel3;
		subsectionRankManagerType=data.subsectionRankManagerType;
		subsectionRankRewardClose=data.subsectionRankRewardClose;
		subsectionRankRewardOpen=data.subsectionRankRewardOpen;
		subsectionRankRewardSpine=data.subsectionRankRewardSpine;
		subsectionRankRewardSpineAction=data.subsectionRankRewardSpineAction;
		taskAdStepOne=data.taskAdStepOne;
		taskAdStepTwo=data.taskAdStepTwo;
		taskEndHero=data.taskEndHero;
		termsOfUse=data.termsOfUse;
		thinkDataHistoryEvent=data.thinkDataHistoryEvent;
		ticketIconPath=data.ticketIconPath;
		treasureActivityIds=data.treasureActivityIds;
		treasureHuntIcon=data.treasureHuntIcon;
		treasureHuntItemLimit=data.treasureHuntItemLimit;
		uiOpenCloseAnimationTime=data.uiOpenCloseAnimationTime;
		useMoreCardFiveAddAllDropItem=data.useMoreCardFiveAddAllDropItem;
		useWildAddDropItemFlyTime=data.useWildAddDropItemFlyTime;
		useWildAddDropItemNum=data.useWildAddDropItemNum;
		useWildCardAddAllDropItem=data.useWildCardAddAllDropItem;
		vipDayOpenNum=data.vipDayOpenNum;
		vipLvItemId=data.vipLvItemId;
		vipLvPointsAfterPass=data.vipLvPointsAfterPass;
		vipLvPointsOpenLv=data.vipLvPointsOpenLv;
		vipLvStage=data.vipLvStage;
		wardrobeSurpriseBox_specialLabel=data.wardrobeSurpriseBox_specialLabel;
		wardrobe_background_boy=data.wardrobe_background_boy;
		wardrobe_background_girl=data.wardrobe_background_girl;
		wardrobe_background_mirror_boy=data.wardrobe_background_mirror_boy;
		wardrobe_background_mirror_girl=data.wardrobe_background_mirror_girl;
		wardrobe_buy_effect=data.wardrobe_buy_effect;
		whatsNewGiftIconClose=data.whatsNewGiftIconClose;
		whatsNewGiftIconOpen=data.whatsNewGiftIconOpen;
		winPopCloseUITimes=data.winPopCloseUITimes;
		winPopFirstGameToHallTimes=data.winPopFirstGameToHallTimes;
		winPopFirstLoginToHallTimes=data.winPopFirstLoginToHallTimes;
		winPopGameToHallTimes=data.winPopGameToHallTimes;
		winPopLoginToHallTimes=data.winPopLoginToHallTimes;
	}
}
