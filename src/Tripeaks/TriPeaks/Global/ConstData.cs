/*
 * Gathers game-wide values in one static class: string keys looked up by their text, int ids
 * grouped by name prefix, card-buff and prop-use ids tied to BuffType and PropType, a few display
 * values, a spare-card enum, a board id, and one method that builds a per-function key. Apart from
 * the static fields that can be reassigned at run time, nothing here holds state, so code anywhere
 * reads these members directly. A key's text, not the constant's name, decides which saved entry
 * is read: renaming a constant is harmless, but changing its text leaves data saved under the old
 * text unread. Int ids of different groups reuse numbers, so an int alone does not say which group
 * it came from.
 */
namespace TriPeaks.Global
{
	/// <summary>
	/// Constants of the game: save keys (a key's value is its own name; keys that take an id are
	/// prefixes or format strings with one placeholder), item, buff, prop and action ids (numbered
	/// in order, as no value is known; the card buffs are the BuffType ids or take 37..39, within the
	/// node buff count array), resource paths, and the design size of the screen. The prop actions
	/// ACT_* take the use types the code counts by number (getUsePropTimes(111), (120), (100), and
	/// useOneProp(137) for the three cards an ad adds).
	/// </summary>
	public static class ConstData
	{
		/// <summary>
		/// Same value as PropType.AddFiveCard (111), so both names refer to one use type; changing
		/// one without the other would make them name different use types.
		/// </summary>
		public const int ACT_ADDCARD = 111;
		/// <summary>
		/// Same value as PropType.AddThreeCard (137); it must stay equal to that constant for the
		/// same reason as ACT_ADDCARD.
		/// </summary>
		public const int ACT_ADDCARD_3 = 137;
		/// <summary>
		/// The build and decorate controller ids are the small numbers 3 and 4, unrelated to the
		/// 71301 to 71303 activity ids despite the shared ACT_ prefix.
		/// </summary>
		public const int ACT_DIY_BUILD_CONTROLLER_ID = 3;
		public const int ACT_DIY_DECORATE_CONTROLLER_ID = 4;
		/// <summary>
		/// The activity ids run on consecutively, 71301, 71302 and then 71303 for
		/// ActivityDinnerParty2025 below; they are separate from FunctionDinnerParty, which is 677.
		/// </summary>
		public const int ACT_ID_DIYCollectionArchitecture = 71301;
		public const int ACT_ID_DIYCollectionDinnerParty = 71302;
		/// <summary>
		/// Same value as PropType.BackOne (120); ADDITEM_WAY_120 is 31, not this number, despite
		/// its name.
		/// </summary>
		public const int ACT_REVERT = 120;
		/// <summary>
		/// Same value as PropType.Wild and PropType.PropTypeEnum.Wild (100).
		/// ExcavateMazeEnergyGuideKey is also 100, so a bare 100 matches both the wild use type and
		/// that guide key.
		/// </summary>
		public const int ACT_WILD = 100;
		public const string ACTIVITY_BALLOON_GUIDE = "ACTIVITY_BALLOON_GUIDE";
		public const string ACTIVITY_BALLOON_HAS_CHECK = "ACTIVITY_BALLOON_HAS_CHECK";
		public const string ACTIVITY_BALLOON_PRE_TRIGGER = "ACTIVITY_BALLOON_PRE_TRIGGER";
		/// <summary>
		/// A prefix, not a whole key: appending an id gives the key, so id 3 makes
		/// ACTIVITY_BALLOON_RATE_3. ACTIVITY_BALLOON_TIMES_ below works the same way and yields a
		/// different key for the same id.
		/// </summary>
		public const string ACTIVITY_BALLOON_RATE_ = "ACTIVITY_BALLOON_RATE_";
		public const string ACTIVITY_BALLOON_TIMES_ = "ACTIVITY_BALLOON_TIMES_";
		/// <summary>
		/// The today-achieve and today-show keys are two separate texts, so each keeps its own
		/// saved value.
		/// </summary>
		public const string ACTIVITY_BALLOON_TODAY_ACHIEVE = "ACTIVITY_BALLOON_TODAY_ACHIEVE";
		public const string ACTIVITY_BALLOON_TODAY_SHOW = "ACTIVITY_BALLOON_TODAY_SHOW";
		/// <summary>
		/// A separate text from BOX_COLLECT_DAILY_TRIGGER_KEY and
		/// CARD_COLLECT_DAILY_TRIGGER_CARD_PACK further down, so each daily trigger is stored
		/// apart.
		/// </summary>
		public const string ACTIVITY_BOX_DAILY_TRIGGER_KEY = "ACTIVITY_BOX_DAILY_TRIGGER_KEY";
		/// <summary>
		/// A different key from ACTIVITY_END_ACTION2, which follows; the trailing 2 is part of the
		/// text, not an appended id.
		/// </summary>
		public const string ACTIVITY_END_ACTION = "ACTIVITY_END_ACTION";
		public const string ACTIVITY_END_ACTION2 = "ACTIVITY_END_ACTION2";
		/// <summary>
		/// Unlike its neighbours, this key's text is lower case; a reader must use exactly this
		/// text, because a differently cased string is a different key.
		/// </summary>
		public const string activity_icon_show = "activity_icon_show";
		public const string ACTIVITY_NOTICE_ACTION = "ACTIVITY_NOTICE_ACTION";
		public const string ACTIVITY_SHOP_OPEN_TIME = "ACTIVITY_SHOP_OPEN_TIME";
		public const string ACTIVITY_START_ACTION = "ACTIVITY_START_ACTION";
		/// <summary>
		/// A format string, not a prefix: string.Format with one argument fills {0}, so 7 gives
		/// ACTIVITY_TODAY_FIRST_LOGIN_7. Used without formatting, it would store under the literal
		/// braces.
		/// </summary>
		public const string ACTIVITY_TODAY_FIRST_LOGIN = "ACTIVITY_TODAY_FIRST_LOGIN_{0}";
		public const int ActivityDinnerParty2025 = 71303;
		/// <summary>
		/// Takes BuffType.AddConnect (27) at compile time, so it follows any change made there;
		/// BOW_AND_ARROW_BUFF_ID works the same way with BuffType.BowAndArrow.
		/// </summary>
		public const int ADD_CONNECT = TriPeaks.EnumDeclare.BuffType.AddConnect;
		/// <summary>
		/// The item ways start here at 11. The three spellings ADD_ITEM_WAY_, ADDITEM_WAY_ and
		/// AddItemWay continue one numbering from 12 through 84 without a gap, so a new way needs a
		/// number outside that run.
		/// </summary>
		public const int ADD_ITEM_ADDITION = 11;
		/// <summary>
		/// Its value is 12; the number in its name is not its value.
		/// </summary>
		public const int ADD_ITEM_WAY_233 = 12;
		public const int ADD_ITEM_WAY_AUTUMN_PET_VIP_GAME = 13;
		public const int ADD_ITEM_WAY_BILLIONAIRE = 14;
		public const int ADD_ITEM_WAY_BROKER_GAME = 15;
		public const int ADD_ITEM_WAY_COLLECT_EXCHANGE = 16;
		public const int ADD_ITEM_WAY_CRYSTAl = 17;
		public const int ADD_ITEM_WAY_DAILY_SIGN = 18;
		public const int ADD_ITEM_WAY_DIARY_DAILY_TASK = 19;
		public const int ADD_ITEM_WAY_GET_ACHIEVEMENT_FULL = 20;
		public const int ADD_ITEM_WAY_GET_RATE = 21;
		public const int ADD_ITEM_WAY_LIMIT_TIME_PASS = 22;
		public const int ADD_ITEM_WAY_MILLIONAIRE = 23;
		public const int ADD_ITEM_WAY_MONOPOLY_ROLL_GAME = 24;
		public const int ADD_ITEM_WAY_MONTH_SIGN = 25;
		public const int ADD_ITEM_WAY_ONE_PICK = 26;
		public const int ADD_ITEM_WAY_SCRATCH_TICKET = 27;
		public const int ADD_ITEM_WAY_SPRING_BAKER_SHOOT_BOX = 28;
		public const int ADD_ITEM_WAY_TASK_SPECIAL_WATER_GRID = 29;
		public const int ADD_ITEM_WAY_WHEEL_FORTUNE3D_MISSON = 30;
		/// <summary>
		/// Its value is 31, not the 120 in its name; 120 belongs to ACT_REVERT.
		/// </summary>
		public const int ADDITEM_WAY_120 = 31;
		public const int ADDITEM_WAY_2048_FREE_MERGE = 32;
		public const int ADDITEM_WAY_ACTIVATION_CODE = 33;
		public const int ADDITEM_WAY_ADD_ITEM_DRIFTING_BOTTLE = 34;
		public const int ADDITEM_WAY_ADD_ITEM_HARVEST = 35;
		public const int ADDITEM_WAY_ADD_ITEM_MONTH_SIGN = 36;
		/// <summary>
		/// 37 to 39 (spin, suit income, battle pass) are also the values of the card buffs CANDLE,
		/// CRIMP and MAKE_TROUBLE, so these ways and those buffs compare equal as ints.
		/// </summary>
		public const int ADDITEM_WAY_ADD_ITEM_SPIN = 37;
		public const int ADDITEM_WAY_ADD_ITEM_SUIT_INCOME = 38;
		public const int ADDITEM_WAY_BATTLEPASS = 39;
		/// <summary>
		/// The bingo way and its gift and task reward ways take three separate numbers, 40 to 42,
		/// so each reward source is told apart.
		/// </summary>
		public const int ADDITEM_WAY_BINGO = 40;
		public const int ADDITEM_WAY_BINGO_REWARD_GIFT = 41;
		public const int ADDITEM_WAY_BINGO_REWARD_TASK = 42;
		public const int ADDITEM_WAY_BP = 43;
		public const int ADDITEM_WAY_BPPRO = 44;
		public const int ADDITEM_WAY_BUNDLE_COIN_AUTO = 45;
		public const int ADDITEM_WAY_BURN_CHALLENGE = 46;
		public const int ADDITEM_WAY_BURN_CHALLENGE_CARD = 47;
		public const int ADDITEM_WAY_DICE_PK_SCORE = 48;
		public const int ADDITEM_WAY_DICE_PK_TASK = 49;
		public const int ADDITEM_WAY_DICE_WARM_UP_MERGE = 50;
		public const int ADDITEM_WAY_DINNER = 51;
		public const int ADDITEM_WAY_DONUT = 52;
		public const int ADDITEM_WAY_DOTS_AND_BOX = 53;
		public const int ADDITEM_WAY_DUMPLING = 54;
		public const int ADDITEM_WAY_EMIGRATED_TASK3 = 55;
		public const int ADDITEM_WAY_EMIGRATED_TASK_TIME = 56;
		public const int ADDITEM_WAY_EMIGRATED_TASK_TIME2 = 57;
		public const int ADDITEM_WAY_FLOWER_BATTLE_PASS = 58;
		public const int ADDITEM_WAY_GRAB_SEAT_GAME = 59;
		public const int ADDITEM_WAY_GRID_TASK = 60;
		public const int ADDITEM_WAY_GUESS_COLOR = 61;
		public const int ADDITEM_WAY_HACKER = 62;
		public const int ADDITEM_WAY_ITEM_UPGRADE = 63;
		public const int ADDITEM_WAY_KONA_EAT_EGG_COLLECT = 64;
		public const int ADDITEM_WAY_KONA_NEW_CHARACTER = 65;
		public const int ADDITEM_WAY_LAST_WIN = 66;
		public const int ADDITEM_WAY_LINK_LIKE = 67;
		public const int ADDITEM_WAY_MONOPOLY = 68;
		public const int ADDITEM_WAY_NAVY_BATTLE_PET = 69;
		public const int ADDITEM_WAY_NEW_PACK_TPL = 70;
		public const int ADDITEM_WAY_OFFLINE_FREE_BOX = 71;
		public const int ADDITEM_WAY_PATH_GRID_TASK = 72;
		public const int ADDITEM_WAY_PICK_FLOAT = 73;
		public const int ADDITEM_WAY_RELEASE_CHRISTMAS_REWARD = 74;
		public const int ADDITEM_WAY_SHARE = 75;
		public const int ADDITEM_WAY_SMASH_EGG = 76;
		public const int ADDITEM_WAY_SOLITIARE = 77;
		public const int ADDITEM_WAY_SUBSCRIBE = 78;
		public const int ADDITEM_WAY_TIGGER_SLOT = 79;
		public const int ADDITEM_WAY_TIKTOK_LIKE = 80;
		public const int ADDITEM_WAY_TOWER = 81;
		public const int ADDITEM_WAY_USE = 82;
		/// <summary>
		/// The run ends with two names in a third spelling, 83 and 84; ARROW_CARD_PROMPT takes 85
		/// next.
		/// </summary>
		public const int AddItemWayHearts = 83;
		public const int AddItemWayMedicineBall = 84;
		public const string ADVENTURE_NPC_BEHAVIOR_POS_ROTATE = "ADVENTURE_NPC_BEHAVIOR_POS_ROTATE";
		public const string AimBlackBg = "AimBlackBg";
		public const string AimBlueBg = "AimBlueBg";
		public const string AimRedBg = "AimRedBg";
		public const string AimSuitPath = "AimSuitPath";
		public const string AimWhiteBg = "AimWhiteBg";
		public const string AIR_BALLOON_HP = "AIR_BALLOON_HP";
		public const string AIR_BALLOON_STAGE = "AIR_BALLOON_STAGE";
		public const string AIR_BALLOON_STEP = "AIR_BALLOON_STEP";
		/// <summary>
		/// Twelve separate APP_PAUSE_ texts follow; each count or state lives under its own key, so
		/// a value written under one is never read through another.
		/// </summary>
		public const string APP_PAUSE_AD_ADD_3_TIMES = "APP_PAUSE_AD_ADD_3_TIMES";
		public const string APP_PAUSE_ALMOSTWORK_STATE = "APP_PAUSE_ALMOSTWORK_STATE";
		public const string APP_PAUSE_CONTINUE_ROADS = "APP_PAUSE_CONTINUE_ROADS";
		public const string APP_PAUSE_DESK_BACK = "APP_PAUSE_DESK_BACK";
		public const string APP_PAUSE_DESK_COUNT = "APP_PAUSE_DESK_COUNT";
		public const string APP_PAUSE_DESK_FRONT = "APP_PAUSE_DESK_FRONT";
		public const string APP_PAUSE_FAKERANDOM_TYPE = "APP_PAUSE_FAKERANDOM_TYPE";
		public const string APP_PAUSE_SPARE_COUNT = "APP_PAUSE_SPARE_COUNT";
		public const string APP_PAUSE_USE_ADD_5_TIMES = "APP_PAUSE_USE_ADD_5_TIMES";
		public const string APP_PAUSE_USE_SPARE_COUNT = "APP_PAUSE_USE_SPARE_COUNT";
		public const string APP_PAUSE_USE_UNDO_TIMES = "APP_PAUSE_USE_UNDO_TIMES";
		public const string APP_PAUSE_USE_WILD_TIMES = "APP_PAUSE_USE_WILD_TIMES";
		public const string AppForceExit = "AppForceExit";
		public const string AppForceUpdate = "AppForceUpdate";
		public const string appleIcon = "appleIcon";
		/// <summary>
		/// The Apple user id is kept under its own key, separate from GoogleUserIdKey further down,
		/// so each sign-in platform's id is stored apart.
		/// </summary>
		public const string AppleUserIdKey = "AppleUserIdKey";
		/// <summary>
		/// Its value 85 sits just past the item-way run that ends at 84.
		/// </summary>
		public const int ARROW_CARD_PROMPT = 85;
		public const string BACK_STEPS_TIPPED = "BACK_STEPS_TIPPED";
		public const string BAG_FURNITURE_STATE = "BAG_FURNITURE_STATE";
		public const string BAG_ITEM_COUNT = "BAG_ITEM_COUNT";
		public const string BAG_ITEM_STATE = "BAG_ITEM_STATE";
		public const string BAG_TOKEN_STATE = "BAG_TOKEN_STATE";
		/// <summary>Design height of the screen in pixels.</summary>
		public const int BASE_HEIGHT = 1080;
		/// <summary>Design width of the screen in pixels (the game is laid out in landscape).</summary>
		public const int BASE_WIDTH = 1920;
		/// <summary>
		/// Two pairs of keys, recommend and shop, each with a _NUM and a _TIME text, four separate
		/// entries in all.
		/// </summary>
		public const string BATTLE_PASS_PRO_RECOMMEND_OPEN_NUM = "BATTLE_PASS_PRO_RECOMMEND_OPEN_NUM";
		public const string BATTLE_PASS_PRO_RECOMMEND_OPEN_TIME = "BATTLE_PASS_PRO_RECOMMEND_OPEN_TIME";
		public const string BATTLE_PASS_PRO_SHOP_OPEN_NUM = "BATTLE_PASS_PRO_SHOP_OPEN_NUM";
		public const string BATTLE_PASS_PRO_SHOP_OPEN_TIME = "BATTLE_PASS_PRO_SHOP_OPEN_TIME";
		/// <summary>
		/// BET_2_OPEN and BET_3_OPEN are two whole keys; the digit is part of the text, not an
		/// appended id.
		/// </summary>
		public const string BET_2_OPEN = "BET_2_OPEN";
		public const string BET_3_OPEN = "BET_3_OPEN";
		public const string BIG_TICKET_ID = "BIG_TICKET_ID";
		public const string BIG_TICKET_REWARD = "BIG_TICKET_REWARD";
		public const string blackCard = "blackCard";
		public const string BLACKJACK_GAMENUM_PERIOD = "BLACKJACK_GAMENUM_PERIOD";
		public const string BOARDGAME_ENTER_HANDCARDNUM = "BOARDGAME_ENTER_HANDCARDNUM";
		public const string BOARDGAME_WIN_POP = "BOARDGAME_WIN_POP";
		public const string BOARDGAMEFUNCTIONID = "BOARDGAMEFUNCTIONID";
		public const string BOARDGAMEHANDCARDNUM = "BOARDGAMEHANDCARDNUM";
		public const string BOARDGAMESALEVISIBLE = "BOARDGAMESALEVISIBLE";
		/// <summary>
		/// Takes BuffType.BowAndArrow (28), one of the BuffType ids in 26 to 34.
		/// </summary>
		public const int BOW_AND_ARROW_BUFF_ID = TriPeaks.EnumDeclare.BuffType.BowAndArrow;
		/// <summary>Vertical offset of the bow-and-arrow effect above its card.</summary>
		public const float BOWANDARROWOFFSETY = 0f;
		public const string BOWANDARROWROOTNAME = "BOWANDARROWROOTNAME";
		/// <summary>
		/// BOX_COLLECT_BOX_POP and BOX_COLLECT_BOX2_POP are distinct whole texts; the 2 is part of
		/// the key, not an appended id.
		/// </summary>
		public const string BOX_COLLECT_BOX2_POP = "BOX_COLLECT_BOX2_POP";
		public const string BOX_COLLECT_BOX_POP = "BOX_COLLECT_BOX_POP";
		public const string BOX_COLLECT_DAILY_TRIGGER_KEY = "BOX_COLLECT_DAILY_TRIGGER_KEY";
		public const string BOX_COLLECT_LEVEL_DROP2_ID = "BOX_COLLECT_LEVEL_DROP2_ID";
		public const string BOX_COLLECT_LEVEL_DROP_ID = "BOX_COLLECT_LEVEL_DROP_ID";
		public const string BOX_COLLECT_LEVEL_WINST_ID = "BOX_COLLECT_LEVEL_WINST_ID";
		public const string BOX_COLLECT_NEW_BOX = "BOX_COLLECT_NEW_BOX";
		public const string BOX_COLLECT_WINST_BOX_POP = "BOX_COLLECT_WINST_BOX_POP";
		/// <summary>Size of a building icon in the shop lists.</summary>
		public static readonly UnityEngine.Vector2 buildIconSize = new UnityEngine.Vector2(100f, 100f);
		/// <summary>
		/// A format string with one placeholder: string.Format(cameraPath, 2) gives cameraPath_2,
		/// so each index has its own entry.
		/// </summary>
		public const string cameraPath = "cameraPath_{0}";
		/// <summary>
		/// The card buffs CANDLE, CRIMP and MAKE_TROUBLE take 37 to 39, above BuffType's highest
		/// shown id (34), so they clash with no BuffType id, though three item ways reuse the same
		/// numbers.
		/// </summary>
		public const int CANDLE = 37;
		public const string CARD_COLLECT_DAILY_TRIGGER_CARD_PACK = "CARD_COLLECT_DAILY_TRIGGER_CARD_PACK";
		public const string CHARTS_MAX_STEP = "CHARTS_MAX_STEP";
		/// <summary>Delay in milliseconds before a window closes itself.</summary>
		public const int CloseDelay = 500;
		/// <summary>
		/// Its text is the bare word code, so it shares its entry with anything else stored under
		/// that same text.
		/// </summary>
		public const string code = "code";
		/// <summary>
		/// The second of the 37 to 39 card buffs (see CANDLE); ADDITEM_WAY_ADD_ITEM_SUIT_INCOME
		/// also has the value 38.
		/// </summary>
		public const int CRIMP = 38;
		public const string CUMULATIVE_LEVEL_SUC_TIMES = "CUMULATIVE_LEVEL_SUC_TIMES";
		public const int CURRENCY_BUILDINGITEM = 89;
		public const string CURRENT_ADVENTURE_FUNCTIONS = "CURRENT_ADVENTURE_FUNCTIONS";
		public const string CURRENT_SUB_MAP_ID = "CURRENT_SUB_MAP_ID";
		public const int dBuffEnterLv = 90;
		public const string DECORATE_RED_POINT_PATH = "DECORATE_RED_POINT_PATH";
		/// <summary>
		/// The DINNER_PARTY_ACTION_ ids take 91 to 94 and the DINNER_PARTY_TASK_TYPE_ ids take 95
		/// and 96, so no action equals a task type.
		/// </summary>
		public const int DINNER_PARTY_ACTION_BIULDING_CLEAR_GARBAGE = 91;
		public const int DINNER_PARTY_ACTION_MAKEUP_ADD = 92;
		public const int DINNER_PARTY_ACTION_MAKEUP_CLEAR_GARBAGE = 93;
		public const int DINNER_PARTY_ACTION_WARDROBE_ADD = 94;
		public const int DINNER_PARTY_TASK_TYPE_BUILD = 95;
		public const int DINNER_PARTY_TASK_TYPE_MAKUP = 96;
		public const string DIY_COLLECTION_SCORE = "DIY_COLLECTION_SCORE";
		/// <summary>
		/// A prefix with an id appended, like the keys above that end in an underscore;
		/// DlcUnLockViewShow_ below is a separate prefix, so the same id gives two different keys.
		/// </summary>
		public const string DlcUnLockAnimShow_ = "DlcUnLockAnimShow_";
		public const string DlcUnLockViewShow_ = "DlcUnLockViewShow_";
		public const string DOUBLE_SIYECAO_GUIDE = "DOUBLE_SIYECAO_GUIDE";
		public const int dStoreNoAds = 97;
		public const string EnterLevelContinueX1Count = "EnterLevelContinueX1Count";
		/// <summary>
		/// A format string: string.Format(ESCAPE_WIN_POP, id) gives one key per id, in the same way
		/// as NEWTOWER_WIN_POP and PREROGATIVE_FIRST.
		/// </summary>
		public const string ESCAPE_WIN_POP = "ESCAPE_WIN_POP_{0}";
		public const string EVENT_START_ACTION = "EVENT_START_ACTION";
		/// <summary>
		/// The ExcavateMaze guide keys are the ints 98 to 103, except excavateMazeEndTime, which is
		/// a string key placed among them.
		/// </summary>
		public const int ExcavateMazeBoxGuideKey = 98;
		public const int ExcavateMazeDoorGuideKey = 99;
		public const string excavateMazeEndTime = "excavateMazeEndTime";
		/// <summary>
		/// The value 100 is also ACT_WILD and PropType.Wild, so a bare 100 does not say whether it
		/// is this guide key or the wild use type.
		/// </summary>
		public const int ExcavateMazeEnergyGuideKey = 100;
		public const int ExcavateMazeIntroductionKey = 101;
		public const int ExcavateMazeKeyGuideKey = 102;
		public const int ExcavateMazePointPropGuideKey = 103;
		public const string EXTRA_CARD_FAIL_TIMES = "EXTRA_CARD_FAIL_TIMES";
		public const string failSuccessRandom = "failSuccessRandom";
		/// <summary>
		/// FAKE3_STEP2, FAKE3_STEP3 and the two STEPVALUE keys are four separate texts; the STEP2_,
		/// STEP3_, STEPVALUE2_ and STEPVALUE3_ desk and spare keys further down match them by
		/// number in their names.
		/// </summary>
		public const string FAKE3_STEP2 = "FAKE3_STEP2";
		public const string FAKE3_STEP3 = "FAKE3_STEP3";
		public const string FAKE3_STEPVALUE2 = "FAKE3_STEPVALUE2";
		public const string FAKE3_STEPVALUE3 = "FAKE3_STEPVALUE3";
		public const string FB_ACCESSTOKEN = "FB_ACCESSTOKEN";
		public const string FB_DEFAULT_PORTRAIT = "FB_DEFAULT_PORTRAIT";
		public const string FB_EXPIRATION = "FB_EXPIRATION";
		public const string fbFansClickTime = "fbFansClickTime";
		/// <summary>Height of a Facebook head image.</summary>
		public const float FbHeadImgHeight = 100f;
		/// <summary>Width of a Facebook head image.</summary>
		public const float FbHeadImgWith = 100f;
		public const string fbIcon = "fbIcon";
		public const string FirebaseToken = "FirebaseToken";
		public const string FIRST_COMMUNITY_TASKS_GET = "FIRST_COMMUNITY_TASKS_GET";
		public const string FIRST_OPEN_COMMUNITY_TASKS_WIN = "FIRST_OPEN_COMMUNITY_TASKS_WIN";
		public const string FIRST_RESET_COMMUNITY_TASKS = "FIRST_RESET_COMMUNITY_TASKS";
		public const string FirstBuyBuildSkin = "FirstBuyBuildSkin";
		/// <summary>
		/// The text is exactly FirstLanuch; any change to its letters reads a different saved
		/// entry, and the same holds for the Fist keys that follow.
		/// </summary>
		public const string FirstLanuch = "FirstLanuch";
		public const string FistEntervip = "FistEntervip";
		public const string FistOpenNotify = "FistOpenNotify";
		public const string FistOpenNotifyNative = "FistOpenNotifyNative";
		public const string FistOpenRate = "FistOpenRate";
		public const string FistOpenRateTime = "FistOpenRateTime";
		/// <summary>
		/// A function id of 677, separate from the activity ids 71301 to 71303.
		/// </summary>
		public const int FunctionDinnerParty = 677;
		public const string GAME_PAID = "GAME_PAID";
		/// <summary>
		/// The three game_sheep keys are lower case, and each is a separate text.
		/// </summary>
		public const string game_sheep_begin = "game_sheep_begin";
		public const string game_sheep_level_finish = "game_sheep_level_finish";
		public const string game_sheep_prop = "game_sheep_prop";
		public const string gameOuterEffectSwitch = "gameOuterEffectSwitch";
		public const string GIFT_PACK_NEW = "GIFT_PACK_NEW";
		public const string GIFT_PACK_NEW_ALL = "GIFT_PACK_NEW_ALL";
		public const string GIFT_PACK_NEW_SHOW = "GIFT_PACK_NEW_SHOW";
		public const string GIFT_PACK_TRIGGER_SHOW_TIME = "GIFT_PACK_TRIGGER_SHOW_TIME";
		public const string GOLD_LEVEL_FAIL_TIMES = "GOLD_LEVEL_FAIL_TIMES";
		public const string GOLDENFLOWER_GAMENUM_PERIOD = "GOLDENFLOWER_GAMENUM_PERIOD";
		public const string gongjianSpinePath = "gongjianSpinePath";
		public const string googleIcon = "googleIcon";
		public const string GoogleUserIdKey = "GoogleUserIdKey";
		public const string GroupTaskInMapEnterNum = "GroupTaskInMapEnterNum";
		public const string GUIDE_CAT_FOOT_MINUS = "GUIDE_CAT_FOOT_MINUS";
		public const string GUIDE_CLICK_SPARE_NO_DESK_MATCH = "GUIDE_CLICK_SPARE_NO_DESK_MATCH";
		public const string GUIDE_ELIMINATE_MOUSE_FAIL = "GUIDE_ELIMINATE_MOUSE_FAIL";
		public const string GUIDE_ELIMINATE_MOUSE_SUCCESS = "GUIDE_ELIMINATE_MOUSE_SUCCESS";
		public const string GUIDE_NO_DESK_MATCH = "GUIDE_NO_DESK_MATCH";
		public const string GUIDE_PLUS_MINUS_MATCH = "GUIDE_PLUS_MINUS_MATCH";
		public const string GUIDE_REMOVE_FROZEN = "GUIDE_REMOVE_FROZEN";
		public const string GUIDE_STREAK = "GUIDE_STREAK";
		public const string GUIDE_STREAK_SAME_COLOR = "GUIDE_STREAK_SAME_COLOR";
		public const string GUIDE_TRIGGER_ARROWPLUSMINUS = "GUIDE_TRIGGER_ARROWPLUSMINUS";
		public const string GUIDE_TRIGGER_ARROWPLUSMINUS_TOHAND = "GUIDE_TRIGGER_ARROWPLUSMINUS_TOHAND";
		public const string GUIDE_TRIGGER_BOWANDARROW_TOHAND = "GUIDE_TRIGGER_BOWANDARROW_TOHAND";
		public const string GUIDE_TRIGGER_MAKETROUBLE = "GUIDE_TRIGGER_MAKETROUBLE";
		public const string GUIDE_TRIGGER_MIRROR = "GUIDE_TRIGGER_MIRROR";
		public const string GUIDE_UNDO_COUNT = "GUIDE_UNDO_COUNT";
		public const string handSpinePath = "handSpinePath";
		public const string HAS_NEW_INVITE_TASK = "HAS_NEW_INVITE_TASK";
		public const string HaveVisitor = "HaveVisitor";
		public const string IF_LAST_CARD_WINNER = "IF_LAST_CARD_WINNER";
		public const string InitVibrate = "InitVibrate";
		/// <summary>Item id of the add-five-cards prop.</summary>
		public const int item_add_card = 110023;
		/// <summary>
		/// The value is 105, far from item_add_card's 110023: the item ids fall into two separate
		/// ranges, one from 105 to 119 and one in the 1100xx numbers.
		/// </summary>
		public const int item_add_card_ad = 105;
		public const string ITEM_ADD_TIME = "ITEM_ADD_TIME";
		public const int item_doubleStreak = 106;
		public const int item_fly_morecard = 107;
		public const int item_free_revert = 108;
		/// <summary>Item id of the black hole pre-prop.</summary>
		public const int item_hole = 110018;
		public const int item_kite_1 = 109;
		public const int item_kite_2 = 110;
		/// <summary>
		/// 111 is also ACT_ADDCARD and PropType.AddFiveCard, so a bare 111 can stand for this item
		/// or for that use type.
		/// </summary>
		public const int item_kite_3 = 111;
		public const int item_morecard_1 = 112;
		public const int item_morecard_2 = 113;
		public const int item_morecard_3 = 114;
		public const int ITEM_REMOVE_SOURCE_BY_MERGE = 115;
		/// <summary>Item id of the undo prop.</summary>
		public const int item_revert = 110024;
		public const string ITEM_SELECT_STATE = "ITEM_SELECT_STATE";
		/// <summary>Item id of the slot pre-prop.</summary>
		public const int item_slot = 110031;
		public const int item_tips = 116;
		public const int item_undersee = 117;
		public const int item_undo_wild_way = 118;
		public const string ITEM_UNLOCK_STATE = "ITEM_UNLOCK_STATE";
		/// <summary>Item id of the wild card prop.</summary>
		public const int item_wild = 110017;
		/// <summary>Item id of the red-black wild card pre-prop.</summary>
		public const int item_wildColor = 110033;
		public const int itemGoldID = 119;
		/// <summary>
		/// itemType1 and itemType1_1 are both 1, and itemType2 and itemType2_2 are both 2, so the
		/// two names of a pair compare equal.
		/// </summary>
		public const int itemType1 = 1;
		public const int itemType1_1 = 1;
		public const int itemType2 = 2;
		public const int itemType2_2 = 2;
		public const string juanqupaifasanSpinePath = "juanqupaifasanSpinePath";
		public const string juanqupaipaijuanSpinePath = "juanqupaipaijuanSpinePath";
		public const string Keep_NpcBranchChapterDialog = "Keep_NpcBranchChapterDialog";
		public const string Keep_NpcBranchdialog = "Keep_NpcBranchdialog";
		public const string laoshupaiSpinePath = "laoshupaiSpinePath";
		public const string LAST_CARD_WINNER_REWARD = "LAST_CARD_WINNER_REWARD";
		public const string lastFinishDlcTask = "lastFinishDlcTask";
		public const string lastFinishMainTask = "lastFinishMainTask";
		public const int LAZHUPAI_EFFECT_START_TIME = 124;
		public const string lazhupaitexiaoSpinePath = "lazhupaitexiaoSpinePath";
		/// <summary>
		/// LEVEL_FAIL_TIMES, TODAY_LEVEL_FAIL_TIMES and GOLD_LEVEL_FAIL_TIMES are three separate
		/// keys, so each fail count is stored apart.
		/// </summary>
		public const string LEVEL_FAIL_TIMES = "LEVEL_FAIL_TIMES";
		public const string LEVEL_GEN_EXTRA_CARD = "LEVEL_GEN_EXTRA_CARD";
		public const string LEVEL_GEN_GOLD = "LEVEL_GEN_GOLD";
		public const string levelFaild = "levelFaild";
		public const string levelFaildNow = "levelFaildNow";
		public const string levelRewardGoldDiscount = "levelRewardGoldDiscount";
		/// <summary>
		/// levelTarget1, levelTarget2 and levelTargetCount are three separate whole keys; the
		/// digits are part of the text.
		/// </summary>
		public const string levelTarget1 = "levelTarget1";
		public const string levelTarget2 = "levelTarget2";
		public const string levelTargetCount = "levelTargetCount";
		public const string LIMITED_PASS_MAX_STEP = "LIMITED_PASS_MAX_STEP";
		public const string LimitGiftBuyCount = "LimitGiftBuyCount";
		public const string LimitGiftCount = "LimitGiftCount";
		public const string LimitGiftFunctionId = "LimitGiftFunctionId";
		public const string LimitGiftLastBuyTime = "LimitGiftLastBuyTime";
		public const string LimitGiftShowTime = "LimitGiftShowTime";
		public const string loadingArrowPath = "loadingArrowPath";
		public const string MAIN_TASK_ID = "MAIN_TASK_ID";
		public const string MainLevel = "MainLevel";
		public const string MainLinePlayNumber = "MainLinePlayNumber";
		/// <summary>
		/// The third of the 37 to 39 card buffs (see CANDLE); ADDITEM_WAY_BATTLEPASS also has the
		/// value 39.
		/// </summary>
		public const int MAKE_TROUBLE = 39;
		public const string MAKEUP_PARAM = "MAKEUP_PARAM";
		public const string MINI_GAME_CHALLENGE_TIMES = "MINI_GAME_CHALLENGE_TIMES";
		public const string MISTAKE_NUM = "MISTAKE_NUM";
		public const string multi_game_start_state = "multi_game_start_state";
		/// <summary>
		/// These multiCore keys match failSuccessRandom and levelRewardGoldDiscount by name, but
		/// are separate texts, so their values are kept apart.
		/// </summary>
		public const string multiCoreFailSuccessRandom = "multiCoreFailSuccessRandom";
		public const string multiCoreLevelRewardGoldDiscount = "multiCoreLevelRewardGoldDiscount";
		/// <summary>
		/// A format string: string.Format(NEWTOWER_WIN_POP, 4) gives NEWTOWER_WIN_POP_4.
		/// </summary>
		public const string NEWTOWER_WIN_POP = "NEWTOWER_WIN_POP_{0}";
		public const string NIGHTMARE_CD_TIMES = "NIGHTMARE_CD_TIMES";
		public const string NIGHTMARE_IDS = "NIGHTMARE_IDS";
		public const string NIGHTMARE_START_PLAYTIME = "NIGHTMARE_START_PLAYTIME";
		public const string NIGHTMARE_TRIGGER_TIMES = "NIGHTMARE_TRIGGER_TIMES";
		public const string NpcStoryGiftPackBuyLastTime = "NpcStoryGiftPackBuyLastTime";
		public const string NpcStoryGiftPackTodayBuyTimes = "NpcStoryGiftPackTodayBuyTimes";
		public const string OLYMPIC_LAST_PERIOD = "OLYMPIC_LAST_PERIOD";
		public const string OpenAnnounceNum = "OpenAnnounceNum";
		public const string OpenBundleNum = "OpenBundleNum";
		public const string OpenGiftPackNum = "OpenGiftPackNum";
		public const string OpenVipNum = "OpenVipNum";
		public const string PATH_CLOVER = "PATH_CLOVER";
		public const string PATH_EFF_COIN = "PATH_EFF_COIN";
		public const string PATH_EFF_LTE_FLY = "PATH_EFF_LTE_FLY";
		public const string PATH_EFF_STAR_ELIMINATE = "PATH_EFF_STAR_ELIMINATE";
		public const string PATH_GOLD = "PATH_GOLD";
		public const string PATH_LEVEL_BUTTON_ADD = "PATH_LEVEL_BUTTON_ADD";
		public const string PATH_LEVEL_BUTTON_MAX = "PATH_LEVEL_BUTTON_MAX";
		public const string PathFirstPass = "PathFirstPass";
		public const string piggyBank = "piggyBank";
		public const string piggyBankBetAdd = "piggyBankBetAdd";
		public const string piggyBankCoinAdd = "piggyBankCoinAdd";
		public const string PIGSAVINGPOT = "PIGSAVINGPOT";
		public const string PLAYER_UID = "PLAYER_UID";
		public const string PRE_PROP_ANIM_TIMES = "PRE_PROP_ANIM_TIMES";
		public const string PreProp_Hole = "PreProp_Hole";
		public const string PreProp_Slot = "PreProp_Slot";
		public const string PreProp_WildColor = "PreProp_WildColor";
		/// <summary>
		/// A format string: formatted with 1, it gives PREROGATIVE_FIRST_1.
		/// </summary>
		public const string PREROGATIVE_FIRST = "PREROGATIVE_FIRST_{0}";
		public const string presetPropStatus = "presetPropStatus";
		public const string PrivacyStatus = "PrivacyStatus";
		/// <summary>Text colour of a prop count that is enough.</summary>
		public static readonly UnityEngine.Color PROP_ENOUGH_COLOR = UnityEngine.Color.white;
		/// <summary>Text colour of a prop count that is not enough.</summary>
		public static readonly UnityEngine.Color PROP_NOT_ENOUGH_COLOR = UnityEngine.Color.red;
		/// <summary>Ad placement of each preset prop item id that can be had for an ad (none known).</summary>
		public static readonly System.Collections.Generic.Dictionary<int, int> propAdPlaceMap = new System.Collections.Generic.Dictionary<int, int>();
		public const string ProsperitySpin = "ProsperitySpin";
		public const string RAN_VIDEO_REWARD_PRE_TRIGGER = "RAN_VIDEO_REWARD_PRE_TRIGGER";
		public const string RAN_VIDEO_REWARD_SUCCESS = "RAN_VIDEO_REWARD_SUCCESS";
		public const string RAN_VIDEO_REWARD_TRIGGER_BEFORE = "RAN_VIDEO_REWARD_TRIGGER_BEFORE";
		public const string RAN_VIDEO_REWARD_TRIGGER_RATE = "RAN_VIDEO_REWARD_TRIGGER_RATE";
		public const string RateNum = "RateNum";
		/// <summary>Activation buff of the card a prop was used on last.</summary>
		public static string realTimeBuff = null;
		/// <summary>Node type of the card a prop was used on last.</summary>
		public static string realTimeNode = null;
		/// <summary>In-game status taken when a prop was used last (GamePlusLog.GetInGameStatus).</summary>
		public static System.Collections.Generic.Dictionary<string, string> realTimeParams = null;
		/// <summary>
		/// redCard and blackCard are separate texts, one for each card colour.
		/// </summary>
		public const string redCard = "redCard";
		/// <summary>
		/// rpActDIYCollectDinnerParty is 126 and rpDiyIcon is 127; both sit among the small int
		/// ids, not the 71301 activity range.
		/// </summary>
		public const int rpActDIYCollectDinnerParty = 126;
		public const int rpDiyIcon = 127;
		public const string SEVEN_DAY_GIFT_WIN_POP = "SEVEN_DAY_GIFT_WIN_POP";
		public const int shopParams1 = 128;
		public const string SKILLOVERALL = "SKILLOVERALL";
		public const string SKIN_CACHE = "SKIN_CACHE";
		public const string SKIN_SIGN = "SKIN_SIGN";
		public const string SmallAmountGiftPackOpenTime = "SmallAmountGiftPackOpenTime";
		public const string SPECIAL_SIGN_TIME = "SPECIAL_SIGN_TIME";
		public const string STAR_ICON = "STAR_ICON";
		public const string STEP2_DESK_COUNT = "STEP2_DESK_COUNT";
		public const string STEP2_SPARE_COUNT = "STEP2_SPARE_COUNT";
		public const string STEP3_DESK_COUNT = "STEP3_DESK_COUNT";
		public const string STEP3_SPARE_COUNT = "STEP3_SPARE_COUNT";
		public const string STEPVALUE2_DESK_COUNT = "STEPVALUE2_DESK_COUNT";
		public const string STEPVALUE2_SPARE_COUNT = "STEPVALUE2_SPARE_COUNT";
		public const string STEPVALUE3_DESK_COUNT = "STEPVALUE3_DESK_COUNT";
		public const string STEPVALUE3_SPARE_COUNT = "STEPVALUE3_SPARE_COUNT";
		public const string STREAK_RECORDS = "STREAK_RECORDS";
		/// <summary>
		/// A prefix with an id appended; STREAKFEED_SUCCESS_TIMES after it is a whole key, not a
		/// prefix.
		/// </summary>
		public const string STREAKFEED_RATE_ = "STREAKFEED_RATE_";
		public const string STREAKFEED_SUCCESS_TIMES = "STREAKFEED_SUCCESS_TIMES";
		public const string SubscribeSpin = "SubscribeSpin";
		public const string suolianpaiSpinePath = "suolianpaiSpinePath";
		/// <summary>
		/// A fixed key. TASK_COUNT_DLC, which follows, is a static field instead, so code reading
		/// it gets whatever text was assigned last.
		/// </summary>
		public const string TASK_COUNT = "TASK_COUNT";
		/// <summary>Save key of the task count of the current dlc; DlcControl sets it per dlc.</summary>
		public static string TASK_COUNT_DLC = "TASK_COUNT_DLC";
		public const string TASK_FINISHED = "TASK_FINISHED";
		/// <summary>Save key of the finished task of the current dlc; DlcControl sets it per dlc.</summary>
		public static string TASK_FINISHED_DLC = "TASK_FINISHED_DLC";
		/// <summary>
		/// Its per-dlc counterpart TASK_MoreTask_dlc starts as lower-case text that differs from
		/// its own name, unlike the other per-dlc keys.
		/// </summary>
		public const string TASK_MoreTask = "TASK_MoreTask";
		/// <summary>Save key of the extra task of the current dlc; DlcControl sets it per dlc.</summary>
		public static string TASK_MoreTask_dlc = "task_moretask_dlc";
		/// <summary>Save key of the task progress of the current dlc; DlcControl sets it per dlc.</summary>
		public static string TASK_PROCESS_DLC = "TASK_PROCESS_DLC";
		public const string TICKETS_TRIGGER_TIME_STAMP = "TICKETS_TRIGGER_TIME_STAMP";
		public const string TICKETS_TRIGGER_TIMES = "TICKETS_TRIGGER_TIMES";
		public const string TODAY_CUMULATIVE_LEVEL_SUC_TIMES = "TODAY_CUMULATIVE_LEVEL_SUC_TIMES";
		public const string today_enter_lv_num = "today_enter_lv_num";
		public const string TODAY_FIRST_LOGIN = "TODAY_FIRST_LOGIN";
		public const string TODAY_LEVEL_FAIL_TIMES = "TODAY_LEVEL_FAIL_TIMES";
		/// <summary>
		/// A daily key, separate from the other TODAY_ keys around it.
		/// </summary>
		public const string TODAY_LEVEL_FAKE_FIX_COUNT = "TODAY_LEVEL_FAKE_FIX_COUNT";
		public const string TodayLoginTime = "TodayLoginTime";
		/// <summary>
		/// USER_PLATFORM, USER_UID and USER_UID_RESET are three separate keys, apart from
		/// PLAYER_UID above.
		/// </summary>
		public const string USER_PLATFORM = "USER_PLATFORM";
		public const string USER_UID = "USER_UID";
		public const string USER_UID_RESET = "USER_UID_RESET";
		/// <summary>Scale of the vertical card scene.</summary>
		public const float VerticleGameScale = 1f;
		public const string vibrateSwich = "vibrateSwich";
		public const string vipLvRewardId = "vipLvRewardId";
		public const string vipRankId = "vipRankId";
		public const string vipShowLvId = "vipShowLvId";
		public const string vipUnlockedRankId = "vipUnlockedRankId";
		public const string visitorIcon = "visitorIcon";
		/// <summary>
		/// 129, the highest of the small int ids here; the 1100xx item ids and the 71301 to 71303
		/// activity ids lie far above it.
		/// </summary>
		public const int WARDROBE_ITEM_TYPE_MAKEUP = 129;
		public const string WARDROBE_TODAY_REMIN = "WARDROBE_TODAY_REMIN";

		/// <summary>
		/// How extra cards are brought from the desk to the spare pile (RANDOM and Random are one way).
		/// </summary>
		public enum SpareGenFunc
		{
			/// <summary>
			/// Members are numbered in order. RANDOM is 0 and Random repeats it, so RandomInLogin
			/// is 1, Zero 2, Destop 3, Mouse 4, CONNECT 5, extraCard 6, fake 7 and fakeNo 8.
			/// </summary>
			RANDOM,
			/// <summary>
			/// An alias of RANDOM that takes no new number; which of the two names ToString gives
			/// for 0 is not fixed.
			/// </summary>
			Random = RANDOM,
			/// <summary>
			/// Inserting a member anywhere before fakeNo shifts every later value by one, which
			/// changes the number each later name stands for.
			/// </summary>
			RandomInLogin,
			Zero,
			Destop,
			Mouse,
			CONNECT,
			extraCard,
			/// <summary>
			/// fake is 7 and fakeNo is 8; they are adjacent values, not flags, so they cannot be
			/// combined.
			/// </summary>
			fake,
			fakeNo
		}

		/// <summary>
		/// Grid ids of the board games.
		/// </summary>
		public static class BoardId
		{
			/// <summary>
			/// A board grid id of 1; itemType1 is also 1 but belongs to another group.
			/// </summary>
			public const int StarBattle = 1;
		}

		/// <summary>
		/// Save key of the furthest step of the treasure hunt of a function.
		/// </summary>
		public static string Get_TREASURE_MAX_STEP(int functionId)
		{
			// Concatenation gives one key per function: id 12 makes TREASURE_MAX_STEP_12, and a
			// negative id keeps its sign, so -3 makes TREASURE_MAX_STEP_-3.
			return "TREASURE_MAX_STEP_" + functionId;
		}
	}
}
