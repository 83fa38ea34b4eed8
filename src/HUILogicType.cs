/*
 * Names 34 small integer ids between 33 and 68, with 34 and 39 left unassigned. It also holds a
 * static size of 69, which is one above the largest id. The ids are public const ints, while size
 * is an ordinary static field.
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

public class HUILogicType
{
	/// <summary>
	/// Lowest id here; nothing in this class takes 0 through 32, so size, 69, exceeds the 34
	/// declared ids by 35.
	/// </summary>
	public const int GameInnerBottom = 33;
	public const int BagGroupItem = 35;
	public const int BagGroupToken = 36;
	public const int BagGroupFurniture = 37;
	public const int FunctionGroupSetCommon = 38;
	public const int FruitSlotsWheel = 40;
	public const int FruitSlotsShop = 41;
	public const int GiftPackGroupGiftPackage1 = 42;
	public const int GiftPackGroupGiftPackage2 = 43;
	public const int GiftPackGroupGiftPackage3 = 44;
	public const int GiftPackGroupGrowthFund = 45;
	public const int GiftPackGroupGiftPackage4 = 46;
	public const int GiftPackGroupGiftBag = 47;
	public const int GiftPackGroupFailBundle = 48;
	public const int GiftPackGroupAutoBundle = 49;
	public const int GiftPackGroupGiftPackage4Summer = 50;
	public const int GiftPackGroupGiftPackage4World = 51;
	public const int AchievementGroupCareer = 52;
	public const int AchievementGroupAchievement = 53;
	public const int AchievementGroupMemory = 54;
	public const int GiftPackGroupWelcomeBack = 55;
	public const int BagGroup = 56;
	public const int AchievementGroup = 57;
	public const int FunctionGroup = 58;
	public const int CommunityInfo = 59;
	public const int CommunityChat = 60;
	public const int CommunityCreate = 61;
	public const int CommunityPreview = 62;
	public const int NightmareSheepBottom = 63;
	public const int CommunityDailyTasks = 64;
	public const int AchievementGroupLifeChip = 65;
	public const int GiftPackGroupFreeAd = 66;
	public const int AdventureEnergyGiftPack = 67;
	public const int AdventureEnergyTask = 68;
	public HUILogicType() {}
	/// <summary>
	/// Unlike the ids, size is a mutable static field rather than a const, so code can change it at
	/// run time, and callers read it from the class instead of copying it in at compile time.
	/// </summary>
	public static int size = 69;
}
