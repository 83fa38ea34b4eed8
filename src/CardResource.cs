/*
 * Holds asset paths, Spine animation names, Animator parameter names, timings, sizes and layout
 * positions as constants and static readonly fields on a static class with no methods. Nothing
 * here loads, checks or computes anything. Other code reads these values to find prefabs,
 * textures, skeleton data, fonts and materials, and to drive animations and movement. Because the
 * fields are set by the type initializer before first use, there is no call order to respect.
 * Strings containing {0} or {1} are composite format strings that the caller must fill in before
 * use.
 */
using UnityEngine;

/// <summary>
/// The class is static, so it cannot be instantiated or inherited and every member is read through
/// the type name. All of its static readonly fields are set once, before any of them is first read.
/// </summary>
public static class CardResource
{

    /// <summary>
    /// This value and the next are declared const rather than static readonly. They are copied into
    /// each compiled call site and can appear in switch cases and attribute arguments. The static
    /// readonly fields below can only be read at run time.
    /// </summary>
    public const string MAP_LEVEL_BACK_TAG = "gamebackground";
    public const string CARD_BG_CAMERA = "cardBgCamera";

    /// <summary>
    /// Each path is stored in full, with forward slashes and a file extension. None is checked in
    /// this class, so each must match the asset layout exactly.
    /// </summary>
    public readonly static string CARD_ROOT_PREFABS_PATH_S = "prefabs/card/CardRoot.prefab";
    public readonly static string CARD_NODE_ROOT_PREFABS_PATH_S = "prefabs/card/CardNodeRoot.prefab";
    public readonly static string PATH_GOLD_TEXT = "prefabs/card/SpareGoldText.prefab";
    public readonly static string PATH_JIESUAN_CARD_EFF_1 = "uiEffect/effct/card/kapailiangkuang.prefab";
    public readonly static string PATH_JIESUAN_CARD_EFF_2 = "uiEffect/effct/card/kapaishanguang.prefab";

    public readonly static string PATH_WORM_TEXT = "prefabs/card/WormText.prefab";
    public readonly static string PATH_WORM_CAT = "prefabs/card/WormCat.prefab";

    public readonly static string PATH_BALLOONAll = "prefabs/card/BalloonAll.prefab";
    /// <summary>
    /// This points at Spine skeleton data (.asset) rather than a prefab. Spine finds animations by
    /// exact name, so each entry in the array below must match a clip in whatever skeleton it is
    /// used with.
    /// </summary>
    public readonly static string BALLOON_ANIM_PATH_S = "uiEffect/spine/balloon/qiqiupai_SkeletonData.asset";
    /// <summary>
    /// The array has seven entries. readonly fixes only the array reference, so an element assigned
    /// anywhere at run time changes what every later reader sees.
    /// </summary>
    public readonly static string[] BALLOON_SPINE_ANIM_CLIP_NAME_STRINGS = { "hong", "hongpiao", "huang", "huangpiao", "lv", "lvpiao", "quanping" };

    public readonly static string PATH_CAT_FOOTPRINT = "prefabs/card/CatFootPrint.prefab";
    public readonly static string GAME_TICKET_PREFABS_PATH_S = "prefabs/card/GameTicket.prefab";
    public readonly static string GAME_CARD_PACK_PREFABS_PATH_S = "prefabs/card/GameCardPack.prefab";
    public readonly static string GAME_ACTIVITY_BOX_KEY_PREFABS_PATH_S = "prefabs/card/GameActivityBoxKey.prefab";
    public readonly static string BOX_COLLECT_ACTIVITY_PREFABS_PATH_S = "prefabs/card/BoxCollectActivity.prefab";
    public readonly static string DAILY_REWARD_PREFABS_PATH_S = "prefabs/card/dailyChallengeBox.prefab";
    /// <summary>
    /// The five rectkill prefabs are one appear effect plus one each for up, down, left and right.
    /// </summary>
    public readonly static string KILL_APPEAR_PREFABS_PATH_S = "uiEffect/effct/rectkill/rectkill_appear.prefab";
    public readonly static string KILL_UP_PREFABS_PATH_S = "uiEffect/effct/rectkill/rectkill_up.prefab";
    public readonly static string KILL_DOWN_PREFABS_PATH_S = "uiEffect/effct/rectkill/rectkill_down.prefab";
    public readonly static string KILL_LEFT_PREFABS_PATH_S = "uiEffect/effct/rectkill/rectkill_left.prefab";
    public readonly static string KILL_RIGHT_PREFABS_PATH_S = "uiEffect/effct/rectkill/rectkill_right.prefab";
    public readonly static string RECTBOOM_PREFABS_PATH_S = "prefabs/card/RectBoom.prefab";

    public readonly static string CHEST_PREFABS_PATH_S = "prefabs/card/Chest.prefab";
    public readonly static string CHEST_REWARD_PREFABS_PATH_S = "prefabs/card/ChestReward.prefab";
    public readonly static string CHEST_TENNIS_PREFABS_PATH_S = "prefabs/card/Wangqiuji.prefab";
    public readonly static string CHEST_TENNIS_BALL_PREFABS_PATH_S = "prefabs/card/Wangqiu.prefab";
    public readonly static string CHEST_TENNIS_BALL_EFFECT_PATH_S = "uiEffect/effct/card/card_jingzipai_faguang02.prefab";
    public readonly static string TRAP_PREFABS_PATH_S = "prefabs/card/Trap.prefab";

    public readonly static string PROP_CARD_PREFABS_PATH_S = "prefabs/card/Prop.prefab";
    public readonly static string PROP_BOMB_CARD_PREFABS_PATH_S = "prefabs/card/PropBomb.prefab";
    public readonly static string EXTRA_CARD_PREFABS_PATH_S = "prefabs/card/ExtraCard.prefab";
    public readonly static string CARD_SKELETONGRAPHIC_PATH_S = "prefabs/card/skeletonGraphic.prefab";
    public readonly static string MOUSE_SHOW_PREFABS_PATH_S = "prefabs/card/mouseShow.prefab";
    public readonly static string GOLD_CARD_PREFABS_PATH_S = "prefabs/card/GoldCard.prefab";
    public readonly static string GOLD_CARD_BG_PREFABS_PATH_S = "prefabs/card/GoldCardBg.prefab";
    public readonly static string GOLD_CARD_REWARD_PATH_S = "uiEffect/effct/card/gold_card_reward.prefab";
    public readonly static string USE_PROP_EFF_PREFABS_PATH_S = "prefabs/card/usePropEff.prefab";
    public readonly static string DOOR_LOCKER_PREFABS_PATH_S = "prefabs/card/Locker.prefab";
    public readonly static string DOOR_LOCKER_BOOK_PREFABS_PATH_S = "prefabs/card/LockerBook.prefab";
    /// <summary>
    /// This is a composite format string: string.Format(LOCKER_DOT_PATH_S, 3) yields
    /// "uiTexture/TempUI/locker_3.png", while formatting with no argument throws FormatException.
    /// The two lines after it follow the same pattern.
    /// </summary>
    public readonly static string LOCKER_DOT_PATH_S = "uiTexture/TempUI/locker_{0}.png";
    public readonly static string LOCKER_LIGHT_DOT_PATH_S = "uiTexture/TempUI/locker_light_{0}.png";
    public readonly static string LOCKER_ITEM_DOT_PATH_S = "uiTexture/TempUI/locker_item_{0}.png";
    /// <summary>
    /// The {0} sits just before the extension, so formatting with 2 gives
    /// "prefabs/card/CardRope2.prefab".
    /// </summary>
    public readonly static string CARD_ROPE_PREFABS_PATH_S = "prefabs/card/CardRope{0}.prefab";
    public readonly static string SUIT_WILD_CARD_PATH_S = "prefabs/card/suitWildCard.prefab";
    /// <summary>
    /// The four suit textures are numbered 01 spade, 02 club, 03 heart and 04 diamond, which is not
    /// the order they are declared in.
    /// </summary>
    public readonly static string SUIT_WILD_CARD_HEART_PATH_S = "uiTexture/item/suit_wild_03.png";
    public readonly static string SUIT_WILD_CARD_DIAMOND_PATH_S = "uiTexture/item/suit_wild_04.png";
    public readonly static string SUIT_WILD_CARD_SPADE_PATH_S = "uiTexture/item/suit_wild_01.png";
    public readonly static string SUIT_WILD_CARD_CLUB_PATH_S = "uiTexture/item/suit_wild_02.png";
    public readonly static string ADD_CONNECT_ROPE = "uiTexture/item/Card_Front_gongjian.png";
    public readonly static string BG_DOT_PREFABS_PATH_S = "prefabs/card/RewardDotBg.prefab";
    public readonly static string BG_DOT2_PREFABS_PATH_S = "prefabs/card/RewardDotBg2.prefab";
    public readonly static string TIP_DOT_PREFABS_PATH_S = "prefabs/card/RewardDotTip.prefab";
    public readonly static string TIP_DOT2_PREFABS_PATH_S = "prefabs/card/RewardDotTip2.prefab";
    public readonly static string REWARD_HKILL_PATH_S = "uiTexture/item/boom2.png";
    public readonly static string REWARD_PKILL_PATH_S = "uiTexture/item/boom1.png";
    public readonly static string REWARD_AOEKILL_PATH_S = "uiTexture/item/boom3.png";
    public readonly static string DOT_CLUB_PATH_S = "uiTexture/TempUI/tv_club.png";
    public readonly static string DOT_DIAMOND_PATH_S = "uiTexture/TempUI/tv_diamond.png";
    public readonly static string DOT_HEART_PATH_S = "uiTexture/TempUI/tv_heart.png";
    public readonly static string DOT_SPADE_PATH_S = "uiTexture/TempUI/tv_spade.png";
    public readonly static string DOT_BLACK_PATH_S = "uiTexture/gameInner/paijunei_ui_icon_heidian_01.png";
    public readonly static string DOT_RED_PATH_S = "uiTexture/gameInner/paijunei_ui_icon_hongdian_01.png";

    public readonly static string BOMB_PREFABS_PATH_S = "uiEffect/effct/texiao_zhadan.prefab";
    public readonly static string CARD_TOOLTIPS_PREFABS_PATH_S = "uiEffect/effct/zhipai_tishikuang.prefab";
    public readonly static string SEE_UNDER_PREFABS_PATH_S = "uiEffect/effct/card/touming_texiao1.prefab";
    public readonly static string SEE_UNDER02_PREFABS_PATH_S = "uiEffect/effct/card/kapai_saoguang2.prefab";
    public readonly static string SEE_UNDER03_PREFABS_PATH_S = "uiEffect/effct/card/toushi_fangdajing1.prefab";
    public readonly static string BUFF_FADE_TUOWEI = "uiEffect/effct/nodeBuff/texiao_heiwu_tuowei.prefab";
    public readonly static string BUFF_FADE_TUOWEI_RED = "uiEffect/effct/nodeBuff/texiao_heiwu_tuowei_red.prefab";
    public readonly static string BUFF_FADE_TUOWEI_GRAY = "uiEffect/effct/nodeBuff/texiao_heiwu_tuowei_gray.prefab";
    public readonly static string BUFF_SPINE_PATH = "uiEffect/effct/nodeBuff/buffSpine.prefab";

    /// <summary>
    /// This is only a folder prefix ending in a slash, with no file name or extension. The three
    /// values after it are bare names with neither folder nor extension, so any full path must be
    /// put together by the caller.
    /// </summary>
    public readonly static string FRONT_NODE_PREFABS_PATH_S = "prefabs/cardFront/";
    public readonly static string FRONT_BIG_PATH_S = "Card_big_1";
    public readonly static string FRONT_SMALL_RED_PATH_S = "Card_small_1";
    public readonly static string FRONT_SMALL_BLACK_PATH_S = "Card_small_2";

    public readonly static string BACK_NODE_PREFABS_PATH_S = "prefabs/card/Back.prefab";
    public readonly static string CARD_BACK_GOLD_PATH_S = "uiTexture/item/gold2.png";
    public readonly static string CARD_BACK_WILD_PATH_S = "uiTexture/item/wild2.png";
    public readonly static string CARD_BACK_HOLE_PATH_S = "uiTexture/item/hole2.png";

    public readonly static string PROP_RANDOM_REWARD_PATH_S = "prefabs/card/RandomChest.prefab";
    public readonly static string PROP_WENHAO_PATH_S = "prefabs/card/Wenhao.prefab";
    public readonly static string CARD_TASK_TIP_PATH_S = "prefabs/card/CardNodeTaskTip.prefab";
    public readonly static string GUIDE_SPINE_PREFABS_PATH_S = "prefabs/card/GuideVideo.prefab";
    public readonly static string STREAK_PREFABS_PATH_S = "prefabs/card/Streak.prefab";

    /// <summary>
    /// Unlike the prefab paths above, most entries here name Spine skeleton data assets (.asset).
    /// The two black hole entries in this group are prefabs.
    /// </summary>
    public readonly static string PLUS_OR_MINUS_CARD_SKELETON_PATH_S = "uiEffect/spine/shuzibiandong/shuzibiandong_SkeletonData.asset";
    public readonly static string BOMB_CARD_SKELETON_PATH_S = "uiEffect/spine/shijianzhadan/TimeBomb_SkeletonData.asset";
    public readonly static string JELLY_CARD_SKELETON_DATA_PATH_S = "uiEffect/spine/duocixiaochu/duocixiaochu_SkeletonData.asset";
    public readonly static string HUMAN_CARD_SKELETON_DATA_PATH_S = "uiEffect/spine/jiesuo/jiesuoyindao_SkeletonData.asset";
    public readonly static string RECTKILL_CARD_SKELETON_DATA_PATH_S = "uiEffect/spine/RectKill/SkeletonData.asset";
    public readonly static string JOKER_CARD_SKELETON_DATA_PATH_S = "uiEffect/spine/Wild/eff_card_wild_SkeletonData.asset";
    public readonly static string BLACK_HOLE_PREFAB_PATH_S = "uiEffect/effct/heidong.prefab";
    public readonly static string BLACK_HOLE_DISAPPEAR_PREFAB_PATH_S = "uiEffect/effct/heidong_xiaoshi.prefab";
    public readonly static string ARROW_CARD_SKELETON_PATH_S = "uiEffect/spine/jiantoupai/jiantoupai_SkeletonData.asset";
    /// <summary>
    /// Formatting with a skin name such as "x" gives "png/cardSkin/x.png". The candle, spider and
    /// makeTrouble paths below are fixed files in that same folder.
    /// </summary>
    public readonly static string BACK_NODE_BUNDLE_PATH_S = "png/cardSkin/{0}.png";

    /// <summary>
    /// This takes two arguments: string.Format(FRONT_CARD_PATH_2, "a", "b") gives "a/b.png", so the
    /// first argument supplies the whole folder. FRONT_CARD_PATH_3 takes only a name and fixes the
    /// folder itself.
    /// </summary>
    public readonly static string FRONT_CARD_PATH_2 = "{0}/{1}.png";
    public readonly static string FRONT_CARD_PATH_3 = "png/card/cardFront/{0}.png";

    public readonly static string CandleCardBackIcon = "png/cardSkin/Card_Back_candle.png";
    public readonly static string CandleCardFrontIcon = "png/cardSkin/Card_Front_candle.png";
    public readonly static string SpiderCardFrontIcon = "png/cardSkin/Card_Front_spider.png";
    public readonly static string SpiderCardBackIcon = "png/cardSkin/Card_Back_spider.png";
    public readonly static string MakeTroubleCardFrontIcon = "png/cardSkin/Card_Front_makeTrouble.png";
    /// <summary>
    /// {0} is filled with a name to choose a texture in the Card_crimp folder. The back texture on
    /// the next line is a fixed file in that folder.
    /// </summary>
    public readonly static string Juanqupai_CARD_SUIT_PATH = "png/card/Card_crimp/{0}.png";
    public readonly static string Juanqupai_CARD_SUIT_BACK_PATH = "png/card/Card_crimp/suitBack.png";

    /// <summary>
    /// The array holds fourteen animation names. A clip renamed in the skeleton data must be
    /// renamed here too, and any code that picks an entry by position depends on this order.
    /// </summary>
    public readonly static string[] BOMB_SPINE_ANIM_CLIP_NAME_STRINGS =
    {
        "Disappear", "Disappear1", "chuchangyindao", "guide_step", "guide_time",
        "idle_1", "idle_2", "idle_3", "idle_4", "idle_5",
        "idle_zhan", "useProp", "useProp1", "zhanshi"
    };
    /// <summary>
    /// In Unity, a higher sorting order draws in front within the same sorting layer. So the JOKER
    /// and LASE_GUN skeletons at 9 draw above the generic 5. The two 9s tie, which leaves their
    /// order relative to each other to other settings.
    /// </summary>
    public readonly static int GENERIC_SKELE_SORTING_ORDER_I = 5; //显示在下面卡牌之上
    public readonly static int JOKER_SKELE_SORTING_ORDER_I = 9;
    public readonly static int LASE_GUN_SKELE_SORTING_ORDER_I = 9;
    /// <summary>
    /// There are nine names: three idle, three appear and three Eliminate clips, numbered 1 to 3
    /// within each group.
    /// </summary>
    public readonly static string[] JELLY_SPINE_ANIM_CLIP_NAME_STRINGS =
    {
        "idle_1", "idle_2", "idle_3", "appear_1", "appear_2", "appear_3",
        "Eliminate_1", "Eliminate_2", "Eliminate_3"
    };

    /// <summary>
    /// There are fourteen names in Dispel, Eliminate, Guide and Idle groups, each with a Key and a
    /// Lock form plus a 2 variant.
    /// </summary>
    public readonly static string[] MATCH_SPINE_ANIM_CLIP_NAME_STRINGS =
    {
        "DispelKey", "DispelKey2", "DispelLock", "DispelLock2",
        "EliminateKey", "EliminateKey2", "EliminateLock", "EliminateLock2",
        "Guide", "Guide2", "IdleKey", "IdleKey2", "IdleLock", "IdleLock2"
    };

    /// <summary>
    /// This array pairs position for position with MATCH_SPINE_ANIM_CLIP_NAME_STRINGS. Entry i is
    /// that array's entry i with "_bj" appended, except EliminateKey, EliminateKey2, Guide and
    /// Guide2, which are identical in both. The two arrays must be edited together to stay aligned.
    /// </summary>
    public readonly static string[] MATCH_BG_SPINE_ANIM_CLIP_NAME_STRINGS =
    {
        "DispelKey_bj", "DispelKey2_bj", "DispelLock_bj", "DispelLock2_bj",
        "EliminateKey", "EliminateKey2", "EliminateLock_bj", "EliminateLock2_bj",
        "Guide", "Guide2", "IdleKey_bj", "IdleKey2_bj", "IdleLock_bj", "IdleLock2_bj"
    };

    /// <summary>
    /// The order is Appear, Run, Eliminate. The MINUS array below keeps the same order with a Minus
    /// prefix, so indexes 0, 1 and 2 mean the same phase in both.
    /// </summary>
    public readonly static string[] PLUS_SPINE_ANIM_CLIP_NAME_STRINGS =
    {
        "PlusAppear", "PlusRun", "PlusEliminate"
    };

    public readonly static string[] MINUS_SPINE_ANIM_CLIP_NAME_STRINGS =
    {
        "MinusAppear", "MinusRun", "MinusEliminate"
    };

    /// <summary>
    /// The entries are Appear and Idle pairs for Donw, left and up. They must be kept exactly as
    /// written, since Spine matches animation names verbatim.
    /// </summary>
    public readonly static string[] RECTKILL_SPINE_ANIM_CLIP_NAME_STRINGS =
    {
        "Rectkill_Donw_Appear", "Rectkill_Donw_Idle",
        "Rectkill_left_Appear", "Rectkill_left_Idle",
        "Rectkill_up_Appear", "Rectkill_up_Idle"
    };

    public readonly static string[] JOKER_SPINE_ANIM_CLIP_NAME_STRINGS =
    {
        "idle", "idle2", "idle3"
    };


    /// <summary>
    /// These strings must match the parameter names in the Animator controller character for
    /// character, including case, because lookups by name use them as given.
    /// </summary>
    public readonly static string[] NODE_ANIM_TRIGGER_NAME_STRINGS = {
        "IsPlay", "IsPlayBF", "toIdle",
        "IsCardClick", "IsQuickShake", "IsSlowShake", "IsToSlot", "IsSlotToHand",
        "LeftRightShake2"
    };

    /// <summary>
    /// The plus and minus arrow arrays each hold a single name, idle and idle2, so index 0 is the
    /// only valid index in either.
    /// </summary>
    public readonly static string[] ARROW_PLUS_SPINE_ANIM_CLIP_NAME_STRINGS =
    {
        "idle"
    };
    public readonly static string[] ARROW_MINUS_SPINE_ANIM_CLIP_NAME_STRINGS =
    {
        "idle2"
    };

    //不显示卡牌点数的特例，比如邮箱卡
    public readonly static int CARD_WITH_NO_NUM_I = int.MinValue;

    public readonly static float TURN_BACK_TO_FRONT_TIME_F = 0.14375f;
    public readonly static float ROTATE_HAND_TO_DESKTOP_TIME_F = 0.3f;
    public readonly static float MOVE_HAND_TO_DESKTOP_TIME_F = 0.5f;

    /// <summary>
    /// This is an int, unlike the float durations around it.
    /// </summary>
    public readonly static int MOVE_DESKTOP_TO_HAND_ROTATE = 1;

    public readonly static float PLUS_OR_MINUS_CHANGE_NUM_TIME_F = 0.5f;
    public readonly static float MOVE_REWARD_TIME_F = 0.8f;

    /// <summary>
    /// AWARD_FONT_TWO and AWARD_FONT_Three name the same font file, and AWARD_PIC_TWO and
    /// AWARD_PIC_Three below name the same image. Giving the third level its own look therefore
    /// needs a new path, not an edit of the shared file.
    /// </summary>
    public readonly static string AWARD_FONT_ONE = "fonts/dFont/streak_1/streak_1.fontsettings";
    public readonly static string AWARD_FONT_TWO = "fonts/dFont/streak_3/streak_3.fontsettings";
    public readonly static string AWARD_FONT_Three = "fonts/dFont/streak_3/streak_3.fontsettings";

    public readonly static string AWARD_PIC_ONE = "uiTexture/gameInner/batter_ui_blue_streak01.png";
    public readonly static string AWARD_PIC_TWO = "uiTexture/gameInner/batter_ui_red_streak01.png";
    public readonly static string AWARD_PIC_Three = "uiTexture/gameInner/batter_ui_red_streak01.png";

    //中心点位置信息
    public readonly static Vector2 UP_MIDDLE_PIVOT_VECTOR2 = new Vector2(0.5f, 1f);
    /// <summary>
    /// In Unity's normalized pivot space, (1,1) is the top-right corner and (0,1) on the next line
    /// is the top-left, whatever the field names say. The remaining pivots are the midpoints of the
    /// top, left, right and bottom edges, and the centre.
    /// </summary>
    public readonly static Vector2 UP_MIDDLE_PIVOT_VECTOR3 = new Vector2(1f, 1f);
    public readonly static Vector2 UP_MIDDLE_PIVOT_VECTOR4 = new Vector2(0f, 1f);
    public readonly static Vector2 LEFT_MIDDLE_PIVOT_VECTOR2 = new Vector2(0f, 0.5f);
    public readonly static Vector2 RIGHT_MIDDLE_PIVOT_VECTOR2 = new Vector2(1f, 0.5f);
    public readonly static Vector2 DOWN_MIDDLE_PIVOT_VECTOR2 = new Vector2(0.5f, 0f);
    public readonly static Vector2 CENTER_PIVOT_VECTOR2 = new Vector2(0.5f, 0.5f);

    /// <summary>
    /// All three positions share y = -405. The hand centre sits 200 units right of the spare centre
    /// at x = -60, and the flip position sits 110 units right of it. Vector3 is a struct, so
    /// reading a field yields a copy, and changing that copy leaves the field unchanged.
    /// </summary>
    public readonly static Vector3 HAND_CARD_CENTER_VECTOR3 = new Vector3(140f, -405f, 0f);
    public readonly static Vector3 SPARE_NODE_CENTER_VECTOR3 = new Vector3(-60f, -405f, 0f);
    public readonly static Vector3 SPARE_NODE_FLIP_VECTOR3 = new Vector3(50f, -405f, 0f);
    public readonly static float MOVE_ON_SUB_TIME_F = 0.1f;
    public readonly static float SUB_CARD_SPACE_F = 20f; //额外牌偏移
    public readonly static int BLACK_BIG_CARD_START_INDEX_I = 26;
    /// <summary>
    /// This has the same value as CARD_WITH_NO_NUM_I, so an equality test against either also
    /// matches the other. int.MinValue has no positive counterpart: unchecked negation returns it
    /// unchanged and Math.Abs throws OverflowException, so test for it before doing arithmetic.
    /// </summary>
    public readonly static int NEGATIVE_CARD_NUM_I = int.MinValue;

    public readonly static int DESKTOP_CARD_HEIGHT = 720;
    public readonly static int DESKTOP_CARD_HEIGHT_2 = 800;
    public readonly static int DESKTOP_DELTA_Y = 20;


    public readonly static float RECTKILL_DESTROY_TIME_F = 1.5f;
    public readonly static string RECTKILL_COLLIDER_PREFIX = "collider";
    //使用道具返回
    public readonly static float PROP_ANIM_TIME_F = 1.6f;

    //牌局配置文件
    public readonly static string CARD_DATA = "cardData/{0}.asset";
    public readonly static string CARD_DAOGUANG = "prefabs/card/daoguangAnim.prefab";
    public readonly static string CARD_DAOGUANGNAME = "Appear";

    //天气效果
    public readonly static string WEATHER_RAIN_PATH = "uiEffect/effct/weather/ImageRain.mat";
    /// <summary>
    /// The weather entries mix .mat materials and .prefab objects, so they cannot all be loaded as
    /// one asset type. MAP_LEVEL_BACK_GROUND at the end is a bare name, not a path.
    /// </summary>
    public readonly static string WEATHER_SNOW_PATH = "uiEffect/effct/weather/ImageSnow.prefab";
    public readonly static string WEATHER_FOG_PATH = "uiEffect/effct/weather/BlendTwoTex.mat";
    public readonly static string WEATHER_NORMAL_PATH = "uiEffect/effct/weather/normal.mat";
    public readonly static string WEATHER_FINE_PATH = "uiEffect/effct/weather/dingdaer_xiaoying.prefab";
    public readonly static string MAP_LEVEL_BACK_GROUND = "Background";

    //动画时间
    public readonly static float DESKTOP_ROW_ANIM_SPACE_TIME_F = 0.035f;
    /// <summary>
    /// Row and make-trouble spacing share 0.035, while flip and spare spacing use 0.04 and 0.06.
    /// Each START value is a separate figure for the desktop, spare or hand group.
    /// </summary>
    public readonly static float MAKE_TROUBLE_NODE_ANIM_SPACE_TIME_F = 0.035f;
    public readonly static float DESKTOP_NODE_FLIP_ANIM_SPACE_TIME_F = 0.04f;
    public readonly static float SPARE_NODE_ANIM_SPACE_TIME_F = 0.06f;
    public readonly static float DESKTOP_NODE_START_ANIM_TIME_F = 0.7f;
    public readonly static float SPARE_NODE_START_ANIM_TIME_F = 1f;
    public readonly static float HAND_NODE_START_ANIM_TIME_F = 0.85f;
    public readonly static float DESKTOP_ANIM_START_PLAY_TIME_F = 0.01f;
    //移动时间
    public readonly static float CARD_MOVE_DESKTOP_TO_HAND = 0.6f;
    public readonly static float MOVE_HORIZONTAL_DESKTOP_MOVE = 0.5f;
    /// <summary>
    /// This is an int among float timings, so it cannot be assumed to share their unit.
    /// </summary>
    public readonly static int MOVE_HORIZONTAL_WALL_WAIT = 300;

    //黑洞收牌时间
    public readonly static float BLACKHOLE_PER_CARD_TIME_F = 0.5f;
    public readonly static float BLACKHOLE_DURATION_CARD_TIME_F = 1f;
    public readonly static float ADD_CARD_ANIM_START_PLAY_TIME_F = 0.4f;
    public readonly static float EXTRA_MOVE_TIME = 0.8f; //额外牌位置移动用时
    public readonly static float EXTRA_MOVE_CLICK_SPEED = 2f;//额外牌点击时交换速度倍数
    public readonly static float UI_DISAPPEAR_TIME = 0.5f;//UI消失时间
    public readonly static float SLOT_CARD_MOVE_TIME = 0.4f;//过关牌槽移动到手牌的时间
    public readonly static float SUCCESS_GOLD_FLY_TIME = 0.8f;//过关金币飞行到手牌飞行时间
    public readonly static float NUM_CARD_REWARD_POS_Y = 350f;
    /// <summary>
    /// These are exactly half of NODE_RECT_SIZE_VECTOR2: 178 / 2 = 89 and 264 / 2 = 132. They are
    /// separate literals, so resizing the card means updating both places.
    /// </summary>
    public readonly static int CARD_SIZE_HALF_WIDTH = 89;
    public readonly static int CARD_SIZE_HALF_HEIGHT = 132;
    public readonly static Vector2 NODE_RECT_SIZE_VECTOR2 = new Vector2(178f, 264f); //点数牌的宽高
    public readonly static float MATCH_DESK_DELTA = 120f; //配对台面(6,7)
    public readonly static float MOVE_HORIZENTAL_X_DELTA = 70f;
    public readonly static float MOVE_HORIZENTAL_RIGHT_POS_X = 735f;
    public readonly static float cardBottomScale = 0.9f;

    /// <summary>
    /// The keys 1 and 2 below are the two values defined for use with this name. 0 is not one of
    /// them.
    /// </summary>
    public readonly static string UI_ANIM_PARAM_NAME_S = "AnimState";
    public readonly static int UI_ANIM_APPEAR_PLAY_KEY_I = 1;
    public readonly static int UI_ANIM_DISAPPEAR_PLAY_KEY_I = 2;

    public readonly static string MIRROR_CARDBG_PATH_S = "prefabs/card/mirrorCardBg.prefab";
    public readonly static string MIRROR_YINGSHE_PATH = "uiEffect/effct/card/card_jingzipai_yingshe01.prefab";
    public readonly static string MIRROR_FANGKUANG_PATH = "uiEffect/effct/card/card_jingzipai_faguang01.prefab";

    public readonly static float ARROW_PLUS_OR_MINUS_EFFECT_FLY_TIME_F = 0.5f;
    //特殊牌提示框3，人工牌
    public readonly static string CARD_TOOLTIPS_PREFABS3_PATH_S = "uiEffect/effct/zhipai_tishikuang3.prefab";

    public readonly static string PATH_BOWANDARROW = "prefabs/card/BowAndArrow.prefab";

    /// <summary>
    /// The four FX prefabs form two pairs, yinka and jinka, each with a glow01 and a xuanwo01 file.
    /// </summary>
    public readonly static string FX_YINKA_GLOW01_PATH = "uiEffect/effct/FX/FX_ui_yinka_glow01.prefab";
    public readonly static string FX_YINKA_XUANWO01_PATH = "uiEffect/effct/FX/FX_ui_yinka_xuanwo01.prefab";
    public readonly static string FX_JINKA_GLOW01_PATH = "uiEffect/effct/FX/FX_ui_jinka_glow01.prefab";
    public readonly static string FX_JINKA_XUANWO01_PATH = "uiEffect/effct/FX/FX_ui_jinka_xuanwo01.prefab";

    /// <summary>
    /// This field uses lower camel case, like cardBottomScale, unlike most fields here, so a search
    /// by the upper-case naming pattern will miss it.
    /// </summary>
    public readonly static string lazhupaitexiaoPath = "uiEffect/effct/card/fx_ui_ranshaopai01.prefab";


}
