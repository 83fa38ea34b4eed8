/*
 * Abstract contract of tutorial commands. The class holds no logic beyond a protected _isGuide
 * field, which implementations may use to back the abstract IsGuide property. Every other member
 * is abstract, so a concrete subclass must override each one before it can be instantiated.
 * Callers reach these commands through a GTutorialManager reference, so the default argument
 * values declared here are the ones they get, whatever defaults an override declares.
 */
using System;
using ShineEngine;

/// <summary>
/// 新手引导(游戏层):引导指令接口,由热更层的教学管理实现
/// </summary>
public abstract class GTutorialManager
{
	/// <summary>
	/// 是否引导中(IsGuide的存值)
	/// </summary>
	protected bool _isGuide=false;

	/// <summary>
	/// 是否引导中
	/// </summary>
	public abstract bool IsGuide {get;set;}

	public abstract void func_ShowOrHideUI(int cid, bool active);

	public abstract void func_ShowOrHideUIByName(string name, bool active);

	/// <summary>
	/// Callers that omit the last two arguments pass timeDelay 100 and needMaskClick false.
	/// </summary>
	public abstract void SetHeightLight(int cid, string val, bool canClick, int cid1, int cid2, int timeDelay = 100, bool needMaskClick = false);

	public abstract void func_AddHeightLight(int cid, string val, bool canClick);

	public abstract void func_MaskFadeIn();

	public abstract void func_MaskFadeOut();

	public abstract void func_EntryGameInnerForce();

	public abstract void func_PlayDia(int id, bool isShowBg);

	/// <summary>
	/// Omitted arguments resolve to callBack null, isShowCat true, alpha 0.5f and
	/// movePositionXCallBack null, so implementations must accept null callbacks.
	/// </summary>
	public abstract void ShowDialog(int cid, bool isBlack, System.Action callBack = null, bool isShowCat = true, float alpha = 0.5f, System.Action movePositionXCallBack = null);

	public abstract bool IsNowTutorLevel(int level);

	/// <summary>
	/// Called with no argument, isCloseArrow is true.
	/// </summary>
	public abstract void func_HideHandSpine(bool isCloseArrow = true);

	public abstract void func_HideArrow();

	public abstract void func_HideNewDialog();

	public abstract void func_SetJumpPropAddMore(bool jump);

	public abstract void func_SetJumpPropWild(bool jump);

	public abstract void func_SetWildFree();

	public abstract void func_SetPlayUndoFree();

	public abstract void func_SpiderDisappearContinue(bool isContinue);

	/// <summary>
	/// func_StopAddCard and func_ContinueAddCard are declared as a pair; the base class keeps no
	/// state between them, so any paused state lives in the implementation.
	/// </summary>
	public abstract void func_StopAddCard();

	public abstract void func_ContinueAddCard();

	public abstract void func_GuideBigTicket();

	public abstract void func_ContinueBigTicket();

	public abstract void func_StopRandomCard();

	public abstract void func_ContinueRandomCard();

	public abstract void func_HideClickMask();

	public abstract void func_StopGameInCatAnim(int id);

	public abstract void func_StartGameInCatAnim(int id);

	public abstract void func_GuidChangeBuilding(bool isGuide);

	/// <summary>
	/// positionX is 0 when omitted.
	/// </summary>
	public abstract void func_MoveDialogPosition(int positionX = 0);

	/// <summary>
	/// Defaults differ from ShowDialog: alpha is 0f and isShowCat is false, and there is an extra
	/// needMask that defaults to true.
	/// </summary>
	public abstract void func_ShowNewDialog(int cid, System.Action callBack = null, float alpha = 0f, bool isShowCat = false, System.Action movePositionXCallBack = null, bool needMask = true);

	/// <summary>
	/// isAdd is false when omitted.
	/// </summary>
	public abstract void func_SetNewHighLight(int cid, string val, bool isAdd = false);

	public abstract void func_ShowSpareCardTip();

	public abstract void func_HideSpareCardTip();

	public abstract void func_ShowCardTips(int id);

	public abstract void func_HideCardTips(int id);

	public abstract void func_ShowOutlineEffect();

	public abstract void func_HideOutlineEffect();

	public abstract void func_FocusRoom(int id);

	public abstract void func_ShowBuySkinEff(int index);

	public abstract void func_SetDot(string dot);

	public abstract void func_CloseDot(string dot);

	public abstract void func_CloseAllUI();

	public abstract void func_PlayAction(int id);

	public abstract void func_CloseGameOut();

	public abstract int func_GetLevel();

	public abstract int func_GetlastScence();

	public abstract void func_SetPlayState(int level);

	public abstract void func_IsCardSceneClick(bool isclick);

	public abstract void func_SetNextFogMove(int id);

	public abstract void func_StopBomb();

	public abstract void func_ContinueBomb();

	public abstract bool func_IsCompleteMainTask(int id);

	public abstract bool func_IsCurrentMainTask(int id);

	public abstract void func_StopBuildingMove();

	public abstract void func_ContinueBuildingMove();

	public abstract void func_GameOutUIOut();

	public abstract void func_SetTutorIdCompelet(int id);

	public abstract void func_CloseDialogUI();

	public abstract void func_SetGuideMode(bool enable);

	public abstract void func_ContinueGiftNode(int id);

	public abstract void func_PauseGiftNode(int id);

	/// <summary>
	/// Returns long rather than int, so counts beyond the int range can be reported.
	/// </summary>
	public abstract long func_GetCurrencyNum(int type);

	public abstract void func_SetLevelGuiding(bool value);

	public abstract bool func_HasBuildingItem(int buildingItemID);

	/// <summary>
	/// Returns bool and takes both a key and a value, while func_GetSaveKeepInt further down takes
	/// only a key and returns an int.
	/// </summary>
	public abstract bool func_GetSaveKeepIntInt(int key, int value);

	/// <summary>
	/// Setter counterpart with the same key and value parameters.
	/// </summary>
	public abstract void func_SetSaveKeepIntInt(int key, int value);

	public abstract bool func_IsBranchLevel(int id, int index);

	public abstract bool func_IsMainLevel();

	public abstract bool func_HasSceneSwitchAction();

	public abstract bool func_HasBranchCoin();

	public abstract void func_ChangeMouseInitStep(int id, int initStep);

	public abstract void func_ChangeCrimpSuit(int id, int suit);

	public abstract int func_GetShowUINum();

	/// <summary>
	/// Takes a single isForbid flag; GTouchControl drives building input through
	/// BuildingInputSystem.ForbidInput directly, not through this method.
	/// </summary>
	public abstract void func_ForbidInput(bool isForbid);

	public abstract bool func_IsBranchCoinCoolDown();

	public abstract void func_ChangeSpiderPos(int id);

	public abstract bool func_CanEnterMainLevel();

	public abstract bool func_IsMainHall();

	public abstract void func_MagicSpareCardsGuide();

	public abstract void func_ShowLTECoolDown();

	public abstract int func_GetProsperityLevel();

	public abstract int func_GetNextProsperityLevel();

	public abstract void func_ShowLteFbMask();

	public abstract void func_ShowLteFbCoolDown();

	public abstract void func_ShowLteFbMask2();

	public abstract bool func_HasFunctionBuilding();

	public abstract void func_ChangeMainLevelBet(int bet);

	public abstract void func_ShowLTEMask(int id);

	public abstract void func_ShowLTEMask2(int id);

	public abstract void func_SetBeatBossCriticalGuide(bool isOpen);

	public abstract void func_MoveToDecorateItem();

	public abstract void func_DecorateGuideLog(int step);

	public abstract void func_MoveToDecorateArea();

	public abstract void func_GuideComplete(int value);

	public abstract int func_GetSaveKeepInt(int key);

	public abstract void func_ShowArrowEliminateCard();

	public abstract void func_HideArrowEliminateCard();

	public abstract bool func_CanOpenSettingGuide(int id);

	/// <summary>
	/// func_GuideStart and func_GuideComplete each take one int value and are declared as a
	/// start/complete pair.
	/// </summary>
	public abstract void func_GuideStart(int value);

	public abstract void func_ShowEnterLevelLockUI(int index);

	public abstract void func_SetEnterMainLevelFree();

	public abstract bool func_HasJewelMergeCanMergeTrigger();

	public abstract void func_JewelMergeShowCanMerge();

	public abstract void func_JewelMergeTutorialLog(int step);

	public abstract void func_DreamFloristTutorialLog(int step);

	public abstract void func_DreamFloristTutorialOrder(int state);

	public abstract bool func_HasDinnerPartyMergeCanMergeTrigger();

	public abstract void func_DinnerPartyMergeShowCanMerge();

	public abstract void func_ThreeClearTutorialLog(int step, int functionId);

	public abstract void func_BingoShowSpinResult();

	public abstract void func_BingoShowGoldNum();

	public abstract void func_BingoShowStarNum();

	public abstract void func_BingoTutorialLog(int step);

	public abstract void func_OpenUI(int id);

	/// <summary>
	/// CloseAll, like IsGuide, SetHeightLight, ShowDialog and IsNowTutorLevel, lacks the func_
	/// prefix; renaming any abstract member breaks every override.
	/// </summary>
	public abstract void CloseAll();

	public abstract bool func_IsExecuteEntryGuide();

	public abstract void func_DreamFloristBPTutorialLog(int step);

	public abstract void func_GuideBottle(int bottleId);

	public abstract void func_ShowExcavateItem(int itemType);

	public abstract void func_DicePKTutorialLog(int step);

	public abstract bool func_CheckBattlePassIsNew();

	public abstract void func_ShowNewPlayerLog(string paramsLog);

	public abstract void func_ShowNewTownMask(int roomId);

	public abstract void func_ShowNewTownReward3StageMask();

	public abstract void func_ForestAdventureActivationSpine(bool activation, int saveKey);

	public abstract void func_ForestAdventureTutorialLog(int step);

	public abstract void func_BlockSetGuideHandActive(bool active);

	public abstract void func_OlympicReward();

	public abstract void func_OlympicHeightReward();

	public abstract void func_OlympicHeightModel();
}
