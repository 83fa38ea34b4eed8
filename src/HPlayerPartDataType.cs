/*
 * Gives 130 names consecutive integer ids from 13110 to 13239, declared in value order with no
 * gaps or repeats, where off equals the first id and count lies one past the last. Because the run
 * is unbroken, an id minus off gives a zero-based position below count minus off. For example,
 * HScene is 13125, which maps to 15. All members are public const ints, so other assemblies copy
 * these values in when they are compiled and keep them until they are rebuilt. The class holds no
 * state and has no methods.
 */
using Game;
using Shine;
using Newtonsoft.Json;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using System.Numerics;
using B83.Unity.Attributes;
using ActSkillBase;
using Spine.Unity;
using UnityEngine.UI;

using UnityEngine.Networking;
using Coffee.UIEffects;

public class HPlayerPartDataType
{
    /// <summary>
    /// Equals Building, the first id, so subtracting off turns any id here into its position:
    /// Building gives 0 and MonopolyNew, 13239, gives 129.
    /// </summary>
    public const int off = 13110;
    /// <summary>
    /// One past MonopolyNew (13239), so count minus off, 130, equals the number of ids declared; an
    /// id appended after MonopolyNew would take 13240, and count would then have to become 13241 to
    /// stay one past the last.
    /// </summary>
    public const int count = 13240;
    public const int Building = 13110;
    public const int Bundle = 13111;
    public const int CardTower = 13112;
    public const int DailyReward = 13113;
    public const int Donut = 13114;
    public const int HAchievement = 13115;
    public const int HActivity = 13116;
    public const int HBag = 13117;
    public const int HCharacter = 13118;
    public const int HFriend = 13119;
    public const int HFunc = 13120;
    public const int HGuide = 13121;
    public const int HMail = 13122;
    public const int HQuest = 13123;
    public const int HRole = 13124;
    public const int HScene = 13125;
    public const int HSocial = 13126;
    public const int HSystem = 13127;
    public const int HUnion = 13128;
    /// <summary>
    /// Same name as HotfixDataType.Piggy but a separate value, 13129 here against 6136 there; the
    /// two classes use disjoint ranges, so a shared name says nothing about a shared id.
    /// </summary>
    public const int Piggy = 13129;
    public const int Store = 13130;
    public const int Subscribe = 13131;
    public const int Kite = 13132;
    /// <summary>
    /// Tower (13133) and NewTower (13169) are separate ids, as are TreasureHunt and TreasureHunt2
    /// and Monoply and MonopolyNew; since every value in the run is unique, similar names never
    /// share an id here.
    /// </summary>
    public const int Tower = 13133;
    public const int Advertise = 13134;
    public const int DailyChallenge = 13135;
    public const int OperationsActivity1 = 13136;
    public const int Shake = 13137;
    public const int Radar = 13138;
    public const int Peach = 13139;
    public const int DiaryDailyTask = 13140;
    public const int BattlePassSeason = 13141;
    public const int LimitTimePassLevel = 13142;
    public const int CollectExchange = 13143;
    public const int Whatsnew = 13144;
    public const int DriftingBottle = 13145;
    public const int BuildingItemSuitIncome = 13146;
    public const int FriendMoments = 13147;
    public const int BuildingGroupSkin = 13148;
    public const int MonthSign = 13149;
    public const int LuckSpin = 13150;
    public const int Millionaire = 13151;
    public const int Wardrobe = 13152;
    public const int NpcInteractive = 13153;
    public const int FruitSlots = 13154;
    public const int FunEventGroup = 13155;
    public const int Golf = 13156;
    public const int Dlc = 13157;
    public const int PVESubmitProp = 13158;
    public const int Gashapon = 13159;
    public const int GSubsectionRank = 13160;
    public const int FunctionBuildingLevelUP = 13161;
    public const int VipLevel = 13162;
    public const int NpcBranch = 13163;
    public const int PvpCamp = 13164;
    /// <summary>
    /// ActivityLimitTimePassLevel, 13165, is a different id from LimitTimePassLevel at 13142, even
    /// though the names overlap.
    /// </summary>
    public const int ActivityLimitTimePassLevel = 13165;
    public const int Monoply = 13166;
    public const int TiggerSlots = 13167;
    public const int TreasureHunt = 13168;
    public const int NewTower = 13169;
    public const int BlackJack = 13170;
    public const int CardSolitaire = 13171;
    public const int SmashEgg = 13172;
    public const int GuessColor = 13173;
    public const int TreasureHunt2 = 13174;
    public const int DotsBoxes = 13175;
    public const int GoldenFlower = 13176;
    public const int LastWin = 13177;
    public const int BuildItemPreSale = 13178;
    public const int Adventure = 13179;
    public const int PhasedAward = 13180;
    public const int PersonalAdventure = 13181;
    public const int ConstellChallenge = 13182;
    public const int GiftPackNewTemplate = 13183;
    public const int ActivityReturnEncore = 13184;
    public const int PvpCollectExchange = 13185;
    public const int FlopCards = 13186;
    public const int PuzzleGame = 13187;
    public const int WinningStreakRank = 13188;
    public const int BeatBoss = 13189;
    public const int TangramGame = 13190;
    public const int EmigratedCompetition = 13191;
    public const int Decorate = 13192;
    public const int Other = 13193;
    public const int Anniversary = 13194;
    public const int NewPveCommitProps = 13195;
    public const int DinnerParty = 13196;
    public const int DegradedGiftPack = 13197;
    public const int BoardGame = 13198;
    public const int AirBalloon = 13199;
    public const int Community = 13200;
    public const int DebrisExchangeShop = 13201;
    public const int EatChicken = 13202;
    public const int CardCollect = 13203;
    public const int DIYCollect = 13204;
    public const int ActivityTask = 13205;
    public const int JewelMerge = 13206;
    public const int PvpMultipleRank = 13207;
    public const int DreamFlorist = 13208;
    public const int Prerogative = 13209;
    public const int DinnerPartyMerge = 13210;
    public const int ThreeClear = 13211;
    public const int Escape = 13212;
    public const int ActivityBattlePass = 13213;
    public const int Bingo = 13214;
    public const int MiniGame = 13215;
    public const int ExcavateReward = 13216;
    public const int PeriodicGift = 13217;
    public const int DicePK = 13218;
    public const int ActivityBox = 13219;
    public const int ExcavateMaze = 13220;
    public const int BattlePassNewSeason = 13221;
    public const int MainLevelCollect = 13222;
    public const int SubGame = 13223;
    public const int GridTask = 13224;
    public const int PigSavingPot = 13225;
    public const int NewTown = 13226;
    public const int BattlePassPro = 13227;
    public const int ForestAdventure = 13228;
    public const int WinningCard = 13229;
    public const int MultiCore = 13230;
    public const int ExcavateMap = 13231;
    public const int BoxCollect = 13232;
    public const int Olympic = 13233;
    public const int Pk = 13234;
    public const int BuffActivity = 13235;
    public const int ContinuousLevel = 13236;
    public const int Fishing = 13237;
    public const int SignIn = 13238;
    /// <summary>
    /// Last and highest id, distinct from Monoply at 13166; adding one to it gives count.
    /// </summary>
    public const int MonopolyNew = 13239;
}
