/// <summary>
/// Each constant is the number a window is opened by, so no two may share a value; as listed, every
/// value is distinct and they rise from 101 to 566 in declaration order. Because these are const,
/// each value is copied into calling code at compile time, so renumbering one only reaches callers
/// once they are rebuilt.
/// </summary>
public class HUIInstanceType
{
    //HotUpdateUI
    public const int EnterLevel = 101;
    public const int SetInner = 107;
    public const int GameOuter = 109;
    public const int GameInner = 110;
    public const int AboutUs = 112;
    public const int ToResetName = 113;
    public const int UserPortrait = 114;
    public const int BuySkin = 115;
    public const int HolidayBuySkin = 119;
    public const int Shop = 121;//商店
    public const int FunctionGroup = 124;//功能入口
    public const int EmailGm = 125;//邮件
    public const int Tips = 126;//小游戏内Tips
    public const int FunctionGroupTaskInMap = 127;//功能入口_任务（大世界）
    public const int FunctionGroupRoomUnLock = 128;//功能入口-解锁
    public const int PropDetail = 135;//道具详情，整个游戏通用界面
    public const int RewardReceive = 137;//奖励领取界面
    public const int Login=138;//登入界面
    public const int AwesomeSkin = 139;//生涯界面
    public const int ActivityTreasureHunt = 142;//藏宝探险活动
    public const int WindowMask = 144;//阻挡玩家操作的Mask
    public const int ContinuityHelp = 145;//连续性Tips
    public const int PurchaseSuccess = 147;//道具购买成功界面
    public const int AwesomeItem = 149;
    public const int Novice = 152;//新手引导
    public const int CurtainBg = 153;//幕布
    public const int LoadScene = 155;//过场
    public const int TrophyTips = 156;//错失的界面。
    public const int Announcement = 159;//公告
    public const int BuySkinDialog = 160;//购买皮肤
    public const int GameHelp = 165;//闯关帮帮乐
    public const int StarDetail = 166;//碎片详情
    public const int Alert2 = 167;//两个按钮弹窗
    public const int AlertCover = 168;//弹窗来防止点穿
    public const int Loading = 170;//繁荣值加载
    public const int ConnectFb = 171;//连接FB弹窗
    public const int RateUs = 177;//五星弹窗
    public const int BuyPresetProp = 185;
    public const int Notify = 186;//消息提醒

    public const int Error = 198;//粒子错误提示
    /// <summary>
    /// PiggyBank (199) and PigSavingPot (516) carry the same description but are separate
    /// identifiers, and each opens its own window.
    /// </summary>
    public const int PiggyBank = 199;//小猪存钱罐
    public const int WelcomBack = 200;//欢迎回来（老友登录）
    public const int Picnic = 204;//野餐
    public const int CollectItem = 210;//道具收集组件
    public const int WhatsNew = 211;//这是什么碎片
    public const int Deblocking = 213;//任务树界面
    public const int HolidayActivity =225;//节日活动界面
    public const int HolidayPreview =228;//节日预告
     /// <summary>
     /// FruitSlots (235) and Slot (299) are both described as a slot machine, yet they are distinct
     /// numbers, so opening one never shows the other.
     /// </summary>
     public const int FruitSlots =235;//老虎机
    public const int PigAd =240;//小猪直达
    public const int BuildSpeak =241;//建筑对话框
    public const int WordShow =244;//冰雪翻牌活动
    public const int Wardrobe =246;//衣橱
    public const int Mail = 249;//邮箱
    public const int FinishSpecialInter =253;//完成特殊建筑交互界面的返回通用界面
    public const int TaskBranchUnlock =257;//任务分支界面
    public const int AwesomeItemSimple =263;//任务tag显示
    public const int SceneTips =264;//到别的建筑修建《》导航提示
    public const int Dlc =265;//冒险模式界面
    public const int DlcCheckPoint =268;//点击小黄人查看一个区域全部关卡的界面
    public const int DlcBuyTicket =269;//购买关卡通行证的界面，一个DLClevel有一个
    public const int DlcBuySkin =270;//购买桌面皮肤的界面
    public const int Charts =271;//冲榜活动界面
    public const int DlcNewarea =273;//解锁新的区域
    public const int Ccpa =274;
    /// <summary>
    /// The ActivityImageHelp entries (276, 297, 328, 343, 462, 522) are separate identifiers, so
    /// more than one jump window can be addressed at a time.
    /// </summary>
    public const int ActivityImageHelp =276;//点击图片跳转活动
    public const int Advertisingtask =279;//广告任务
    public const int BuildingLevelUpReward =281;//建筑升级弹窗
    public const int PiggyUnlock =282;//小猪解锁
    public const int PigInfo =283;//小猪信息面板
    public const int NpcStoryList =284;//NPC故事章节
    public const int NpcStory =285;//NPC故事按钮
    public const int NpcStoryDialog =286;//NPC故事弹框

    public const int ItemTips =290;//道具tips
    public const int CollectItemActivity =291;//活动集卡
    public const int PigGuid =292;//简介
    public const int ActivityLimitedTimeEntry =293;//限时活动入口

    public const int Monopoly = 295;//大富翁
    public const int Bundle3 = 296;//三元礼包
    public const int ActivityImageHelp2 = 297;//通用跳转
    public const int OpenPolicy = 298; //用户告知协议
    public const int Slot =299;//老虎机（往期）
    public const int Prosperity = 300; //繁荣度升级界面

    public const int WatchAd = 302;//看广告领道具
    public const int Klondike = 304; //纸牌小游戏开始界面	
    public const int KlondikeInner = 305; //纸牌小游戏界面
    public const int FunctionBuildingGuide = 310; //建筑解锁引导
    public const int KlondikeAwesome = 311; //纸牌小游戏awesomeItem

    public const int ContinuousChallenge = 316;//连续挑战
    public const int BuildItemPreSale = 317;//建筑物品预售
    public const int GiftPackGroup = 318;//礼包Pass
    public const int LuckSpinClover = 319;//幸运转盘
    public const int WardrobeSlotsWheel =326;//老虎机转盘特效
    public const int WardrobeRecommend =327;//皮肤推荐
    public const int ActivityImageHelp3 = 328;//通用跳转
    public const int BuildClass = 329;//功能入口的类型显示
    public const int NewAppTips = 330;//新应用推荐Tips
    public const int JumpEntry = 331;//跳跃活动入口
    public const int PersonalAdventureRoom = 333;//个人冒险介绍
    public const int ActivityReturnFactory = 335;//老友回归玩法工厂
    public const int Christmas = 336;//圣诞活动面板（主界面展示）
    public const int EnterLevelIntroduction = 341;//背景介绍
    public const int NpcStoryPackage = 342;//dlc大礼包，用于NPC故事
    public const int ActivityImageHelp4 = 343;//通用跳转
    public const int PersonalAdventureTwiceReward = 344;//个人冒险的个人积分，双倍奖励
    public const int AwesomeBuildingItem = 347;//生涯展示
    public const int ThePuzzle = 348;//木工台小游戏界面
    public const int ThePuzzleInner = 349;//木工台小游戏玩法界面

    public const int ActivityNotice = 351;//活动公告

    public const int GameStartAnimation = 352; //游戏开始动画
    public const int GameInnerGiftPackDetails = 353;//关卡界面下的礼包的购买详情
    public const int EndGame = 354;//游戏关卡结束界面
    public const int ProsperityWay = 355;//获取繁荣值途径界面
    public const int NewApp = 356;//迁移页-安心湾第二弹

    public const int AdventureEnergyPackage = 357;//冒险能量礼包界面
    public const int ActivityGiftShow = 359;//活动礼品展示
    public const int ActivityGrandRewardShow = 360;//活动大奖展示

    public const int PersonalAdventureMask = 361;//个人模式 mask
    public const int LimitGift = 365;//限时礼包

    public const int FunctionGroupSetSkin = 366;//功能入口_皮肤
    public const int SmallAmountMain = 371;//小额系列主界面（三元任务）
    public const int BattlePassBuyVipAdd5 = 373;//American-add5皮肤购买界面
    public const int CancelAccount = 375;//注销账户
    public const int DecoratePut = 376; //家园Awesome装扮放入页面
    public const int HistoryEmail = 377;//历史邮件
    public const int Decorate = 378;//家园装饰界面
    public const int DecorateShop = 379;//家园装饰商店
    public const int DecorateBuy = 380;//家园物品购买界面
    public const int DecorateReward = 381;//家园装饰界面奖章
    public const int RoomCompleted = 382; //家园装饰品通关界面
    public const int StoryCalendar = 383;//剧情日历
    public const int CardOuterPlayback = 384;//卡牌回放界面
    public const int CardInnerPlayback = 385;//卡牌回放玩法界面
    public const int GameInnerPlayback = 386;//通用局内界面
    /// <summary>
    /// EmigratedCompetition (387), NewEmigratedCompetition (441) and GameInnerEmigratedCompetition
    /// (503) share a description but are three distinct identifiers.
    /// </summary>
    public const int EmigratedCompetition = 387; //去冬活动


    //CommonGame
    public const int NightmareEnterLevel = 388; //小游戏通用关卡界面
    /// <summary>
    /// The common mini-game entries start at 388, right after the last hot-update entry at 387, so
    /// the two groups do not overlap.
    /// </summary>
    public const int JoinActivityDisplay = 389; //参与活动界面
    public const int Nightmare = 390; //小游戏通用界面
    public const int NightmareEndGame = 391; //小游戏通用游戏结算界面

    public const int BuildingTaskNpcSpeakSkip = 393;//建筑物任务skip
    public const int NewPveCommitProps = 395; //新PVE提交道具
    public const int DecorateNpc = 396; //家园装饰品NPC界面

    public const int SevenDayGift = 397; //七日礼包
    public const int Banquet = 398; //宴会
    public const int DegradedGiftPack = 402; //打折礼包
    public const int JoinActivityDisplayItem = 403; //参与活动界面里的小物体
    public const int EmigratedCompetitionStarAdd = 404; //去冬活动星星增加界面
    public const int EmigratedCompetitionStarCost = 405; //去冬活动星星消耗界面

    public const int GrandPrize = 406;//大奖
    public const int PrePropHelp = 407; //预置道具说明界面

    public const int RoomCompletedLte = 408; //限时装饰品通关界面
    public const int StoryInteractive = 409; //NPC剧情互动界面

    //社区相关
    public const int Community = 410; //社区界面
    public const int CommunityInfo = 411; //社区信息修改界面
    public const int CommunityPlayerInfo = 412; //社区玩家信息界面
    public const int CommunityVisit = 413; //社区访问界面
    public const int CommunityBadges = 414; //社区勋章界面
    public const int NightmareSheep = 415; //吃够了界面

    public const int DebrisExchangeShop = 416; //碎片兑换商店

    public const int CommunityCreateJoin = 418; //社区创建加入界面
    public const int CommunityJoin = 419; //社区加入界面
    public const int CommunityChatHelp = 420; //社区聊天帮助界面
    public const int CommunityGift = 421; //社区礼物界面
    public const int CommunityTeamTreasure = 422;//社区宝箱界面
    /// <summary>
    /// CommunityJoinTip (423) has the same description as CommunityJoin (419), but the numbers
    /// differ, so they name different windows.
    /// </summary>
    public const int CommunityJoinTip = 423; //社区加入界面
    /// <summary>
    /// SpeciallyShop (424) sits inside the community block by number only; its description is not a
    /// community screen.
    /// </summary>
    public const int SpeciallyShop = 424; //特惠商店
    public const int NightmareChoose = 425; //二选一
    public const int NightmareNormalVideo = 427; //噩梦播放片段

    //生命拼图
    public const int LifeChip = 428; //生命拼图
    public const int LifeChipCard = 429; //生命拼图卡牌
    public const int LifeChipReward = 430; //生命拼图奖励
    public const int DiyCollection = 431;//卡手册界面
    public const int LifeChipAchievementCard = 432;//生命拼图成就牌按钮点击

    public const int DiyCollectionPreview = 434;//卡片预览界面
    public const int JewelMerge = 436;//宝石合成界面

    public const int ActivityAddCardNumPortal = 437;//增加翻牌次数入口（通用）

    //Monopoly
    public const int MonopolyAutoReward = 438;//大富翁自动收获弹窗(离线红利)

    public const int MonopolyRank = 439;//大富翁排行榜

    public const int PvpMultipleRank = 440;//PvP多人排行榜
    //去冬活动
    public const int NewEmigratedCompetition = 441; //去冬活动
    public const int NewEmigratedCompetitionStarAdd = 442; //去冬活动星星增加界面
    public const int NewEmigratedCompetitionStarCost = 443; //去冬活动星星消耗界面

    /// <summary>
    /// ActivityGrandRewardShow2 (444) is a separate identifier from ActivityGrandRewardShow (360),
    /// even though the descriptions match.
    /// </summary>
    public const int ActivityGrandRewardShow2 = 444;//活动大奖展示

    public const int FreeAdTip = 445;//看广告免费获得（通用）

    public const int BuildCollection = 447;//家园图鉴

    public const int DreamFlorist = 448;//梦幻小店
    public const int DreamFloristWaterShop = 449;//梦幻小店-花洒商店
    public const int DreamFloristOrder = 450;//梦幻小店-订单
    public const int DinnerPartyMerge = 451;//餐桌物品合成
    public const int DinnerPartyMergeTask = 452;//餐桌订单

    public const int ThreeClear = 453;//庄园寻宝

    public const int AdventureEnergyStore = 455;//冒险能量点商城

    public const int AdventureBoxSearch = 456;//冒险盒搜索

    public const int Escape = 457;//逃离庄园游戏界面
    public const int EscapeReward = 458;//逃离庄园结算界面

    public const int ActivityShop = 459;//活动商店

    public const int ThreeClearEnergy = 460;//XX能量

    public const int AdventureBoxSearchAlert = 461;//冒险盒搜索玩法弹窗

    public const int ActivityImageHelp5 = 462; //通用跳转

    public const int Bingo = 465; //Bingo

    public const int MiniGameJoin = 466;//免费玩小游戏
    public const int MiniGamePropShop = 467;//小游戏商店

    public const int MiniGameVictory = 468;//小游戏胜利
    public const int MiniGameDefeat = 469;//小游戏失败

    public const int TreasureHuntGift = 472;//寻宝大礼盒

    public const int CommonItemTips = 473;//通用卡牌（道具tips）

    public const int MiniKlondikeInner = 474; //MiniKlondike内部

    public const int DreamFloristBP = 476; //梦幻小店BP
    public const int ClaspsRing = 478;//勾魂手环
    public const int ExcavateReward = 480;//随机挖掘-奖励界面
    public const int ExcavateRewardShow = 481;//随机挖掘-奖励展示
    public const int CycleGift = 482;//Cycle礼包-奖励界面满足条件2的情况
    public const int MiniGameRank = 483;//mini game 排行榜结算

    public const int LteBuildReward = 485;//LTE修建奖励界面

    public const int LteToStar = 486;//限时活动完成度换星

    /// <summary>
    /// ExcavateRewardDollar (487) and ExcavateReward (480) share a description but have separate
    /// numbers, so each opens its own window.
    /// </summary>
    public const int ExcavateRewardDollar = 487;//随机挖掘-奖励界面

    public const int AdventurePreUnlock = 489;//冒险预解锁界面

    public const int LteFbToStar = 490;//限时活动绑定FB年排行完成度换星

    public const int MiniGameRecharge = 491;//MiniGame充值

    public const int ExcavateMaze = 495;//Excavate迷宫

    public const int ActivityBox = 496;//Box

    public const int ExcavateMazeRank = 497;//Excavate迷宫-排行榜

    public const int WordTips = 498;//Word-Tips
    public const int MainLevelCollect=502;

    //公用局内界面
    public const int GameInnerEmigratedCompetition = 503; //去冬活动
    /// <summary>
    /// GameInnerEscape (504) is a different identifier from Escape (457); the in-game and outer
    /// escape screens are numbered apart.
    /// </summary>
    public const int GameInnerEscape = 504;//逃离庄园
    public const int GameInnerActivityBox = 505; //BOX活动
    public const int GameInnerLastCardWinner = 506; //最后一击游戏局内

    //自研小游戏
    public const int SubGameEnterLevel = 510; //小游戏通用关卡界面
    /// <summary>
    /// SubKlondikeInner (511) is distinct from KlondikeInner (305) and MiniKlondikeInner (474);
    /// each solitaire play screen has its own number.
    /// </summary>
    public const int SubKlondikeInner = 511; //扑克牌小游戏玩法界面
    public const int SubGameDefeat = 512; //通用游戏失败界面
    public const int GridTask = 513; //通用网格界面
    public const int SubGameExitConfirm = 514; //关卡探险主界面退出确认界面
    public const int SubKlondikeMask = 515; //扑克牌小游戏mask

    public const int PigSavingPot = 516;//小猪存钱罐
    public const int EndGamePigSavingPot = 517; //游戏关卡结束界面的存钱罐通用组：主要用于碎片界面
    public const int BattlePassPro = 518; //BP_pro界面
    public const int BattlePassProShop = 519; //BP_pro剩余bp奖励界面
    public const int BattlePassProDetails = 520; //BP_pro_详情界面
    public const int BattlePassProRecommend = 521; //BP_pro推荐界面
    public const int ActivityImageHelp6 = 522;

    public const int ForestAdventure = 524;//森林探险
    public const int ForestAdventureResurrection = 525;//森林探险-复活
    public const int ForestAdventureAwesome = 526;//森林探险-awesome展示界面
    public const int ForestAdventureCloverGift = 527;//幸运草礼包
    public const int JamClearBattle = 528;//mini果冻界面
    public const int Block = 533;
    public const int ThreeClearMain = 534;
    public const int MultiCoreQuestionnaire = 535; //多核问卷
    public const int ExcavateMap = 536;//Excavate地图

    public const int BoxCollect = 537; //利是
    public const int BoxCollectDisplay = 538; //利是 展示奖励
    public const int BoxCollectNewBox = 539; //利是 新盲盒解锁


    public const int Pk = 546;//PK模式
    public const int GameInnerActivityPk = 547;//PK活动界面
    public const int Buff4 = 548;//增益界面

    public const int BundlePacket = 549;//包裹界面
    public const int BoxCollectIncentive = 550; //利是 激励界面
    public const int ThreeDay = 551;//三日任务-礼包界面

    public const int SignIn = 552;//签到活动
    public const int CommonColumn = 553;//通用活动界面
    public const int Fish = 554;//钓鱼小游戏开始界面
    public const int FishPic = 555;//钓鱼-图鉴
    public const int FishStage = 556;//钓鱼-区域选择
    public const int FishExchange = 557;//钓鱼-兑换界面
    public const int FishReward = 558;//钓鱼-翻牌领奖界面

    public const int MonopolyNew = 559;//超能大富翁界面

    public const int MonopolyExchange = 560;//超能大富翁兑换

    public const int MonopolyReward = 561;//超能大富翁排行榜领取界面

    public const int ExchangeShop = 562;//兑换商店

    public const int MonopolyNotice = 563;//超能大富翁重开界面

    public const int MonopolyGame2 = 564;//超能大富翁棋子选择

    public const int MonopolyNewGameEnd = 565;//超能大富翁-排行榜结算

    /// <summary>
    /// This is the highest value in the list, so a new identifier placed above 566 cannot collide
    /// with any existing one.
    /// </summary>
    public const int MonopolyRewardAdd = 566;//超能大富翁-排行榜增加积分界面
    #region  ///////////////
    /// <summary>
    /// Unlike the entries above, this is a mutable static field, not a constant: callers read its
    /// current value at run time and it can be reassigned.
    /// </summary>
    public static int size = 0;
    #endregion
}
