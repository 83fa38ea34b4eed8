/*
 * Handles the home screen's outer UI behaviour: buff countdown labels, automatic "win pop" popups,
 * showing and hiding entry buttons, icon fly effects for unlocked functions, and tutorial guide
 * triggers tied to the UI movement state. PlayerUtil.winPopType acts as a shared lock across the
 * popup entry points. Each entry returns early while it is non-zero and claims it with its own
 * type (1 to 6). resetWinPopType releases it and replays a close-UI popup that was deferred
 * through needCheckUIClose. StartPlayAppear drives start-up: it builds hMoveCtrl once, then runs
 * setUIItemActive, CheckUnlockFunction and afterAllFinish in that order. changeMoveState owns the
 * stay timers that later fire the tutorial checks at the end of the file.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;
using Tripeaks.Utils;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using Tripeaks.RemoteConfig;
using TriPeaks.Global;
using TriPeaks.UI;
using DG.Tweening.Core;
using TMPro;
using Coffee.UIExtensions;
using Spine;
using Spine.Unity;
using Tripeaks.Utils.bean;
using hotfix;

public partial class HGameOuterUI : HGameUIBase {

    /// <summary>
    /// Walks at most the first 10 buffs and writes each one's remaining time into a drawer slot.
    /// Indices below the child count of "h1" go to h1's "item{i}", and the rest go to h2's "item{i
    /// - h1Child}". For example, with 4 children under h1, buff 5 lands on h2/item1. A buff whose
    /// h2 index is past h2's child count gets no label.
    /// </summary>
    private void buffTimeTick(int deltaTime) {
        for(int i = 0; i < _buffList.length() && i < 10; i++) {
            
            BuffBase buff = _buffList.get(i);

            // delta stays 0 for other buff types, and for item discounts that still have uses
            // left, so those buffs fall into the expiry branch below.
            long delta = 0;

            long currentTime = DateControl.getTimeMillis();

            if(buff is BuffDiscount buffDiscount) {
                switch(buffDiscount.type) {
                    case ItemDiscountType.NoAd:
                        delta = hme.advertise.AdBlockTime() - currentTime;
                        break;
                    case ItemDiscountType.ItemDiscount:
                        // A discount with uses remaining (lastTimes > 0) is not counted down by
                        // time here.
                        if(buffDiscount.buffData.lastTimes > 0) {
                            break;
                        }

                        delta = buffDiscount.buffData.endTime - currentTime;
                        break;
                }
            } else if(buff is BuffItem buffItem) {
                delta = buffItem.endTime - currentTime;
            }

            // Only a strictly positive remaining time updates a label. Zero or negative means the
            // buff has run out.
            if(delta > 0) {
                int h1Child = _model.Node_drawers_nodeGroup.transform.Find("h1").childCount;

                if(i < h1Child) {
                    GameObject obj = _model.Node_drawers_nodeGroup.transform.Find("h1").Find("item" + i).gameObject;
                    // _tempElement is one shared wrapper, re-initialised on each slot's GameObject
                    // before its text is set.
                    _tempElement.init(obj);
                    _tempElement.time_text.setString(TimeUtils.getDayOrTimeStringByMillis2(delta, false, true));
                } else {
                    if((i - h1Child) < _model.Node_drawers_nodeGroup.transform.Find("h2").childCount) {
                        GameObject obj = _model.Node_drawers_nodeGroup.transform.Find("h2").Find("item" + (i - h1Child)).gameObject;
                        _tempElement.init(obj);
                        _tempElement.time_text.setString(TimeUtils.getDayOrTimeStringByMillis2(delta, false, true));
                    }
                }
            } else {
                //打折到期，刷新buff信息
                if(buff is BuffDiscount expiredDiscount) {
                    // Only limited-time discounts and the no-ad discount ask for a refresh. Other
                    // discounts reaching this branch leave the list unchanged. Each expired buff
                    // in the same tick triggers its own refreshBuffDiscount call.
                    if((expiredDiscount.buffData != null && expiredDiscount.buffData.isLimitTime) || expiredDiscount.type == ItemDiscountType.NoAd) {
                        refreshBuffDiscount();
                    }
                } else if(buff is BuffItem) {
                    refreshBuffDiscount();
                }
            }

        }
    }

    /// <summary>
    /// -1 is the "no interval" sentinel. Resetting to it after clearing keeps a second call from
    /// clearing a stale id.
    /// </summary>
    private void clearBuffTick() {
        if(_buffTickIndex != -1) {
            clearInterval(_buffTickIndex);
            _buffTickIndex = -1;
        }
    }


    /** 刷新
     */
    private void onRefreshItemBuff() {
        refreshBuffDiscount();
    }

    /// <summary>
    /// 刷新DLC免费试玩
    /// </summary>
    public void RefreshDlcFreeTrailState() {
	    //dlc头像领取不显示提示
	    _model.dlc_tip.setActive(false);
    }

    /// <summary>
    /// Schedules RefreshDlcFreeTrailState after the given delay. Both the delay and the returned id
    /// are narrowed to int, so a long delay beyond int range would wrap.
    /// </summary>
    private void SetTimeOutRefreshIcon(long time)
    {
            _dlcRefreshTimeOut = (int)setTimeOut(RefreshDlcFreeTrailState, (int)time);
    }
    /// <summary>
    /// The DLC entry shows only when the global entrance flag is on and the celebration DLC
    /// function is open. The null-conditional makes this a no-op before _model exists.
    /// </summary>
    public void RefreshDlcState() {
        if(GGlobal.dlcEntranceOpen) {
            _model?.bottomGroup_Node_dlc.setActive(hme.func.isFunctionOpen(FunctionConfig.FUNCTION_ID_CELEBRATION_DLC));
        } else {
            _model?.bottomGroup_Node_dlc.setActive(false);
        }
    }

    private void onRefreshNoAdTime() {
        refreshBuffDiscount();
    }

    /** 点击邮箱 */
    private void onEmailClick() {
        HGameUI.mail.Open();
    }

    /// <summary>
    /// The mail button requires quick mail to be available, and the player must be in none of the
    /// adventure, LTE, personal adventure or new town modes.
    /// </summary>
    private void onMailChanged() {
        _model.Button_email.setActive(hme.hmail.showQuickMail() && !Singleton<AdventureControl>.Instance.IsInAdventure && !Singleton<LteFbControl>.Instance.IsInLteFb && !Singleton<PersonalAdventureControl>.Instance.IsInPersonalAdventure 
                                      && !Singleton<NewTownControl>.Instance.IsInNewTown);
    }

    /** 装修按钮点击 */
    public void onDecorateClick()
    {
        // Without a decorate area the click does nothing. Otherwise the decorate window opens only
        // from the callback, after edit mode has been entered.
        if (!Singleton<DecorateControl>.Instance.CheckHasArea())
        {
            return;
        }

        Singleton<DecorateControl>.Instance.enterEditMode(() => { HGameUI.decorate.Open(); });
    }

    void OnCommunityClick()
    {
        hme.community.OnCommunityClick();
    }

    /// <summary>
    /// The red point shows when the community count is above zero. The gift timer is then re-armed.
    /// </summary>
    void RushCommUnityRedPoint()
    {
        bool ishow = HGameC.redPoint.get(RedPointType.community) > 0;
        _model.community_red.setActive(ishow);
        
        RushCommunityReward();
    }

    /// <summary>
    /// Any pending timer is cancelled first, so at most one re-check is outstanding. With a
    /// positive time, the method reschedules itself at time + 2 and shows the gift icon. The later
    /// re-check hides the icon once the time is no longer positive. The out value next is not used.
    /// </summary>
    void RushCommunityReward()
    {
        CloseCommunityRewardTime();
        long next = -1;
        var time = Singleton<CommunityControl>.Instance.GetCommunityRewardTime(out next);

        if (time > 0)
        {
            communityRewardTimeID = (int)setTimeOut(RushCommunityReward ,  time + 2);
            _model.community_gift.setActive(true);
        }
        else
        {
            _model.community_gift.setActive(false);
        }
    }

    private void CloseCommunityRewardTime()
    {
        // Ids of zero or below count as "no timer", matching the -1 written after clearing.
        if (communityRewardTimeID > 0)
        {
            clearTimeOut(communityRewardTimeID);
            communityRewardTimeID = -1;
        }
    }
    /// <summary>
    /// Clears the popup lock first, so winPopCloseUI's lock check can pass. The deferred flag is
    /// dropped after the call whether or not that popup actually opened.
    /// </summary>
    private void resetWinPopType()
    {
        PlayerUtil.winPopType = 0;

        if(needCheckUIClose)
        {
            winPopCloseUI();
            needCheckUIClose = false;
        }
    }

    /// <summary>
    /// Each call spends one from the budget set by the popup entry points, even when the result is
    /// false. For example, a budget of 2 gives true, true, false, false, and the counter keeps
    /// going negative.
    /// </summary>
    public bool canPop()
    {
        winPopCount--;
        return winPopCount >= 0;
    }

    /// <summary>
    /// Pops only on the home scene, when not returning from a game, not restoring a disconnected
    /// session, and when no other popup holds the lock. RestoreGame is requested before the popup
    /// type is chosen.
    /// </summary>
    private void winPopLoginToHall()
    {
        if(HGameC.playerUtil.fromInGame)
        {
            //游戏内 关闭回大厅
            return;
        }

        //非大厅
        if(!HGameC.scene.isSceneID((int) EnumSceneID.SCENE_ID_HOME))
        {
            return;
        }

        //断线重连
        if(HGameC.cardRestore.IsRestored)
        {
            return;
        }


        if(PlayerUtil.winPopType != 0)
        {
            return;
        }

        //弹窗
        Singleton<Klondike.KlondikeRestoreControl>.Instance.RestoreGame();


        // A stored TodayLoginTime of 1 takes the first-login branch, type 1, which also runs the
        // daily 48h difficulty check and refreshes login info. Any other value takes type 2 with
        // its own budget.
        if(PlayerPrefs.GetInt(ConstData.TodayLoginTime, 0) == 1)
        {
            PlayerUtil.winPopType = 1;
            winPopCount = GGlobal.winPopFirstLoginToHallTimes;
           
            //每日一次 48h算法
            Singleton<DifficultyDynamic>.Instance.daily48Check();
            PlayerUtil.RefLoginInfo();
            WinManager.Instance.winPopByType(1);
        }
        else
        {
            PlayerUtil.winPopType = 2;
            winPopCount = GGlobal.winPopLoginToHallTimes;
            WinManager.Instance.winPopByType(2);
        }

        // Reached on both branches, but not on any of the early returns above.
        PlayerUtil.fromInRestoreGame = false;

    }

    /// <summary>
    /// Game-to-hall counterpart of the login popup, using types 3 and 4. It also skips when the
    /// scene marks win pops as not to run, and while in adventure, personal adventure or LTE mode.
    /// </summary>
    private void winPopGameToHall()
    {
        if(!HGameC.scene.isSceneID((int)EnumSceneID.SCENE_ID_HOME))
        {
            return;
        }

        //resetgame
        if(HGameC.scene.WinPopNotExecute)
        {
            return;
        }

        if(PlayerUtil.winPopType != 0)
        {
            return;
        }
	    if (Singleton<AdventureControl>.Instance.IsInAdventure)
	    {
		    return;
	    }

        if (Singleton<PersonalAdventureControl>.Instance.IsInPersonalAdventure)
        {
            return;
        }
        if (Singleton<LteFbControl>.Instance.IsInLteFb)
        {
            return;
        }

        if(PlayerPrefs.GetInt(ConstData.TodayLoginTime, 0) == 1)
        {
            //第一天
            PlayerUtil.winPopType = 3;
            winPopCount = GGlobal.winPopFirstGameToHallTimes;

            //每日一次 48h算法
            Singleton<DifficultyDynamic>.Instance.daily48Check();
            PlayerUtil.RefLoginInfo();

            WinManager.Instance.winPopByType(3);
            return;
        }
        else
        {
            PlayerUtil.winPopType = 4;
            winPopCount = GGlobal.winPopGameToHallTimes;
            WinManager.Instance.winPopByType(4);
            return;
        }

    }

    /// <summary>
    /// The daily zone popup claims lock type 5 but asks WinManager for popup type 1 and uses the
    /// first-login-to-hall budget.
    /// </summary>
    private void zoneDailyWinPop()
    {
        if(!HGameC.scene.isSceneID((int)EnumSceneID.SCENE_ID_HOME))
        {
            return;
        }

        if(HGameUI.loadScene.isShow)
        {
            return;
        }

        if(PlayerUtil.winPopType != 0)
        {
            return;
        }

        PlayerUtil.winPopType = 5;
        winPopCount = GGlobal.winPopFirstLoginToHallTimes;
        WinManager.Instance.winPopByType(1);
    }

    /// <summary>
    /// The mode checks apply only while the air balloon has no reward, so a pending balloon reward
    /// lets this popup proceed even from a game or an adventure mode. The loading screen check
    /// always applies.
    /// </summary>
    private void winPopCloseUI()
    {
        if(!HGameC.player.airBalloon.HasReward())
        {
            if(HGameC.playerUtil.fromInGame)
            {
                return;
            }
            if (Singleton<AdventureControl>.Instance.IsInAdventure)
            {
                return;
            }

            if (Singleton<PersonalAdventureControl>.Instance.IsInPersonalAdventure)
            {
                return;
            }
            if (Singleton<LteFbControl>.Instance.IsInLteFb)
            {
                return;
            }
        }

        if(HGameUI.loadScene.isShow)
        {
            return;
        }

        // When another popup holds the lock, the request is remembered and replayed by
        // resetWinPopType instead of being lost.
        if(PlayerUtil.winPopType != 0)
        {
            needCheckUIClose = true;
            return;
        }

        PlayerUtil.winPopType = 6;
        winPopCount = GGlobal.winPopCloseUITimes;
        WinManager.Instance.winPopByType(6);
    }

    /// <summary>
    /// Player data is refreshed every time. Everything after the guide check is skipped while the
    /// building-change guide can run.
    /// </summary>
    public void CheckUnlockFunction() {
        HGameC.playerUtil.RefPlayerData();
        if(HGameC.tutorial.IsCanGuidChangeBuilding()) {
            return;
        }
        HGameC.playerUtil.RefreshBundle();
        PlayerUtil.RefFbData();
        HGameC.playerUtil.CheckOldPlayerFbSkin();
        HGameC.playerUtil.CheckExpireSkin();
        HGameC.playerUtil.RefAdTask();
        HGameC.playerUtil.fromLvType = -1;
        HGameC.playerUtil.CheckVipData();
        refreshBuffIcon();
        hme.decorate.onProsperityChange();
        HGameC.playerUtil.OpenVipClub();
        HGameC.playerUtil.checkMainLvSpin();
        HGameC.playerUtil.InitAds();
    }

    /// <summary>
    /// The daily zone handler claims both subscription rewards, refreshes the buff list, then tries
    /// the daily popup last so the other refreshes happen before it.
    /// </summary>
    private void OnZoneDaily()
    {
        if(HGameC.tutorial.IsCanGuidChangeBuilding())
        {
            return;
        }
        HGameC.playerUtil.OnBundleZone();
        HGameC.playerUtil.OpenAnnounce();
        hme.subscribe.GetSubReward(GGlobal.adsVipId);
        hme.subscribe.GetSubReward(GGlobal.silverVipId);
        onRefreshNoAdTime();
        zoneDailyWinPop();
    }

    private void onRefreshLanguage() {
        RefreshLevelText();
        // gameOuterActivity is null-checked here, but the battle pass view is called directly.
        if(gameOuterActivity != null)
        {
            gameOuterActivity.refreshLanguage();
        }
        _battlePassGameOuterView.RefreshLanguage();
    }


    /** 设置界面元素隐藏 */
    private void setUIItemActive(bool val) {
        // With val true, each entry's visibility is recomputed from function-open flags and the
        // current mode. With val false, every entry is hidden unconditionally.
        _model.Level.setActive(val);
        _model.Button_open.setActive(val);
        // The drawers stay hidden inside DLC even when val is true.
        _model.Node_drawers.setActive(val && !Singleton<DlcControl>.Instance.isInDlc);
        if(val) {
           
            _model.Node_drawers_nodeGroup.setActive(true);
            // Mail visibility is delegated so it follows the same mode rules as onMailChanged.
            onMailChanged();
        _model.bottomGroup_Node_skin.setActive(CheckChangeSkinVisible());
        _model.bottomGroup_Node_favor.setActive(hme.func.isFunctionOpen(FunctionConfig.FUNCTION_ID_COLLECTION));
            RefreshDlcState();
	        //检查事件入口是否满足
	        gameOuterActivity.setRightScrollActive(true);
            gameOuterActivity.setLeftScrollActive(!Singleton<DlcControl>.Instance.isInDlc);
        _model.Node_lte.setActive(hme.func.isFunctionOpen(FunctionConfig.FUNCTION_Lte_Fb) && !Singleton<AdventureControl>.Instance.IsInAdventure);
        _model.Node_newTown.setActive(hme.func.isFunctionOpen(FunctionConfig.FUNCTION_New_Town) && !Singleton<AdventureControl>.Instance.IsInAdventure);
        RefreshFruitSlotFreeAdIcon();

            _model.battlePass.setActive(true);
            RefreshBattlePass();
           
            _model.bottomGroup_Node_decorate.setActive(hme.func.isFunctionOpen(FunctionConfig.FUNCTION_ID_DECORATE));
            _model.Node_community.setActive(hme.func.isFunctionOpen(FunctionConfig.FUNCTION_ID_COMMUNITY));
            _model.Node_campaign.setActive(hme.subGame.IsLobbyEntryOpen());
            
            RefreshSubGameEnter();
        } else {
            _model.Button_email.setActive(false);
            _model.Node_drawers_nodeGroup.setActive(false);
            _model.bottomGroup_Node_skin.setActive(false);
        _model.bottomGroup_Node_favor.setActive(false);
        _model.bottomGroup_Node_dlc.setActive(false);
        gameOuterActivity.setLeftScrollActive(false);
        gameOuterActivity.setRightScrollActive(false);
            _model.Node_lte.setActive(false);
            _model.Node_newTown.setActive(false);
            _model.battlePass.setActive(false);
        _battlePassProGameOuterView.SetActive(false);
            _model.bottomGroup_Node_decorate.setActive(false);
            _model.Node_community.setActive(false);
            _model.Node_campaign.setActive(false);
            _battlePassProGameOuterView.SetActive(false);
        }
    }
    
    /** 界面加载完成 比open还早先 */
    private void afterAllFinish()
    {
        // changeAllInner runs immediately. The check below waits 1000 ms for the movement state to
        // settle.
        changeAllInner();
        setTimeOut(() =>
        {
            if(Singleton<BuildingTaskActionController>.Instance.isInTask)
            {
                return;
            }
            ShowSnow(true);
            
            // If a switch action from WaitMoveInner is already queued, another is not added.
            if (_isWaitingMoveInnerComplete)
            {
                return;
            }

            // When the UI is already shown, inner and on home with no enter-level screen, the
            // completion runs at once. Otherwise it is queued to run through a scene switch
            // action.
            if (isShow && hMoveCtrl.getCurState()== HMoveCtrl.HMoveCtrlState_inner && HGameC.scene.isSceneID((int)EnumSceneID.SCENE_ID_HOME)&&!IsShowEnterLevelScreen)
            {
                OnMoveInnerComplete();
                return;
            }
            
            WaitMoveInner();
        }, 1000);

        // The bundle flag resets, gift pack checks and close-UI popup are skipped while the
        // building-change guide can run. The delayed check above still happens.
        if(HGameC.tutorial.IsCanGuidChangeBuilding())
        {
            return;
        }
        hme.monoply.isBundleShown = false;
        hme.tiggerSlots.isBundleShown = false;
        hme.smashEgg.isBundleShown = false;
        hme.dotsBoxes.isBundleShown = false;
        HGameC.player.hrole.CheckGiftPack();
        HGameC.player.hrole.CheckAcPackStatus();

        winPopCloseUI();
    }


    private void WaitMoveInner()
    {
        // The flag is set before queueing and cleared by the completion callback, so only one wait
        // is queued at a time.
        _isWaitingMoveInnerComplete = true;
        HGameC.player.hscene.addSwitchAction(new Action(() => {
            // Conditions are checked again when the queued action runs, because the UI or scene
            // may have changed since it was queued.
            if(!isShow)
            {
                return;
            }

            if(hMoveCtrl.getCurState() != HMoveCtrl.HMoveCtrlState_inner)
            {
                return;
            }

            //大厅
            if(!HGameC.scene.isSceneID((int)EnumSceneID.SCENE_ID_HOME))
            {
                return;
            }

            if(IsShowEnterLevelScreen)
            {
                return;
            }

            OnMoveInnerComplete();
        }),()=>{
            _isWaitingMoveInnerComplete = false;
            return true;
        },  false);
    }

    /// <summary>
    /// Adventure takes its own inner-move path. DLC (active or entering), personal adventure and
    /// LTE skip the home-screen follow-ups entirely.
    /// </summary>
    void OnMoveInnerComplete()
    {
        if (Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            AdventureMoveInner();
            return;
        }

        if (Singleton<DlcControl>.Instance.isInDlc||Singleton<DlcControl>.Instance.IsEntering)
        {
            return;
        }

        if (Singleton<PersonalAdventureControl>.Instance.IsInPersonalAdventure )
        {
            return;
        }

        if (Singleton<LteFbControl>.Instance.IsInLteFb)
        {
            return;
        }
        
        // Home-only follow-ups run in order: wardrobe icon fly, then the battle pass guide, then
        // the sub-game guide.
        CheckWardrobeIconFly();
       
        ShowBattlePassGuide();
        ShowSubGameGuide();
    }

    /// <summary>
    /// 繁荣度跳转事件
    /// </summary>
    void OnProsperityMoveInner()
    {
        // After 2000 ms, guide event 1156 fires only if every check passes. These cover the
        // function being open, no task, UI shown and inner, no pending switch action, no loading
        // screen, not in DLC, and no floating window.
        setTimeOut(() => {
		if(!hme.func.isFunctionOpen(FunctionConfig.FUNCTION_ID_PROSPERITY))
		{
			return;
		}
        if(Singleton<BuildingTaskActionController>.Instance.isInTask)
        {
            return;
        }
        //刷新界面已关闭
        if(!isShow)
        {
            return;
        }
        if(hMoveCtrl.getCurState() != HMoveCtrl.HMoveCtrlState_inner)
        {
            return;
        }
        //其他界面已打开
        if(hme.hscene.hasSwitchAction())
        {
            return;
        }

        if(HGameUI.loadScene.isShow)
        {
            //场景切换
            return;
        }
        if(Singleton<DlcControl>.Instance.isInDlc)
        {
            return;
        }
        if (WinManager.Instance.HaveFloatWindow())
        {
            return;
        }
        GameC.guide.triggerEvent(1156);
}, 2000);
    }
    void OnQuickTaskInner()
    {
        // Same pattern as the prosperity check, but deferred with callLater rather than a fixed
        // delay. It omits the function, DLC and floating window checks and fires event 1157.
        TimeDriver.instance.callLater(() => {
        if(Singleton<BuildingTaskActionController>.Instance.isInTask)
        {
            return;
        }
        //刷新界面已关闭
        if(!isShow)
        {
            return;
        }
        if(hMoveCtrl.getCurState() != HMoveCtrl.HMoveCtrlState_inner)
        {
            return;
        }
        //其他界面已打开
        if(hme.hscene.hasSwitchAction())
        {
            return;
        }

        if(HGameUI.loadScene.isShow)
        {
            //场景切换
            return;
        }
	        GameC.guide.triggerEvent(1157);
});
    }


    void ShowCardSolitaireAction()
    {
        // Runs once per save: slot 2 of the card solitaire function's saved ints marks it done.
        if(!HGameC.player.hfunc.isFunctionOpen(FunctionConfig.FUNCTION_ID_CARD_SOLITAIRE))
        {
            return;
        }
        //已经执行过
        if(HGameC.player.hsystem.getFuncSaveKeepIntInt(FunctionConfig.FUNCTION_ID_CARD_SOLITAIRE,2)!=0)
        {
            return;
        }

        // The flag is written before queueing, so repeated calls cannot queue the action twice.
        HGameC.player.hsystem.setFuncSaveKeepIntInt(FunctionConfig.FUNCTION_ID_CARD_SOLITAIRE,2, 1);
        //执行事件
        int actionId = GGlobal.cardSolitaireStartAction;


        // The action hides the outer UI and signals entry into the common building UI before
        // executing the task action.
        hme.hscene.addSwitchAction(() =>
        {
            HGameUI.gameOuter.changeMoveState(HMoveCtrl.HMoveCtrlState_hiden);

            HGameC.player.dispatch(HEventType.EVENT_BUILDING_ENTER_COMMON_BUILDING_UI);

            Singleton<BuildingTaskActionController>.Instance.Excute(actionId);
        } ,()=>{

            // The completion callback restores the inner state and sends the quit event only once
            // the action is no longer running. It returns that same condition.
            if(!Singleton<BuildingTaskActionController>.Instance.isInTaskActionID(actionId))
            {
                HGameUI.gameOuter.changeMoveState(HMoveCtrl.HMoveCtrlState_inner);
                HGameC.player.dispatch(HEventType.EVENT_BUILDING_QUIT_ENTER_COMMON_BUILDING_UI);
            }
            return !Singleton<BuildingTaskActionController>.Instance.isInTaskActionID(actionId);
        } , false);
    }

    private void OnTouched(object obj)
    {
        // The payload must be a boxed bool. Any other type makes this cast throw.
        var isDown = (bool)obj;
        // Guide event, arrow hiding, adventure touch and campaign guide dismissal happen on press
        // only. The three calls after this block run on both press and release.
        if (isDown)
        {
            GameC.guide.triggerEvent(1151);

            if (_isShowArrow)
            {
                HGameC.tutorial.func_HideArrow();
                _isShowArrow = false;
            }

            if (_adventure.IsReady)
            {
                _adventure.OnTouch();
            }

            if (_model.Node_campaign.spine_guide.gameObject.activeSelf)
            {
                _model.Node_campaign.spine_guide.setActive(false);
                hme.subGame.RefreshFirstOpenState();
            }
            
        }
        Singleton<DecorateControl>.Instance.StopAllEffect();
        OnTouchedForClickEff(isDown);
        _newTown.OnTouch();
    }

    /// <summary>
    /// Shows a click effect at the pointer on press, unless the global switch is off or a tutorial
    /// is running.
    /// </summary>
    private void OnTouchedForClickEff(bool isDown)
    {
        if (!isDown)
        {
            return;
        }

        if (!GGlobal.outerScreenClickEffActive)
        {
            return;
        }

        if (HGameC.tutorial.isTutorial())
        {
            return;
        }

        
        Vector2 localPosition;
        // Converts the pointer's screen point into topCanvas local space using the UI camera, so
        // the effect appears under the finger.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(topCanvasTrans.GetComponent<RectTransform>(),
            STouchControl.mousePosition,
            UIControl.getUICameraComponent(), out localPosition);

        
        // The effect tool is created on first use and reused afterwards.
        if (_clickEffTool == null)
        {
            _clickEffTool = new ScreenClickEffTool(topCanvasTrans);
        }
        
        _clickEffTool.ShowOneEff(localPosition);
    }

    public void openEvent()
    {
	    hme.funEventGroup.ShowEventAction();
	    gameOuterActivity.CheckLeftEvent();
	    foreach(int funcId in PlayerUtil.NewOpenEventFunc)
            {
                CheckEventFuncStatus(funcId);
            }
    }

    /// <summary>
    /// The pending-open flag is keyed by the function id in the event config's first argument. It
    /// is cleared before popping, so the popup comes from the flag once.
    /// </summary>
    public void CheckEventFuncStatus(int afId)
    {
        FunEventGroupItemData itemData = hme.funEventGroup.getFunData(afId);
        if (itemData == null)
            return;
        if(!HGameC.scene.isSceneID((int) EnumSceneID.SCENE_ID_HOME)) return;
        var config = GFunEventItemConfig.getG(itemData.id);
        int funId = config.functionArgs[0];
        bool needOpen = HGameC.playerSave.getBool("funeventgroup_open_" + funId);
        bool isShowFun = UIConfig.functionIDToUIIDdic.contains(funId);
        if (needOpen && isShowFun)
        {
            HGameC.playerSave.setBool("funeventgroup_open_" + funId, false);
            // Inside DLC (for events not marked for DLC) or in adventure, an id not yet cached is
            // added to m_cacheFunction and the method returns without popping.
            if ((Singleton<DlcControl>.Instance.isInDlc && !config.isInDlc) || Singleton<AdventureControl>.Instance.IsInAdventure)
            {
                if (!m_cacheFunction.contains(itemData.id))
                {
                    m_cacheFunction.add(itemData.id);
                    return;
                }
            }

            PopFuncEventWin(itemData.id);
        }
    }
    
    /// <summary>
    /// Unlike the event version, this does not clear the saved flag itself. Opening is left to
    /// OpenfunEventWin.
    /// </summary>
    public void CheckFuncStatus()
    {
        foreach(int funId in PlayerUtil.NewOpenFunc)
        {
            bool needOpen = HGameC.playerSave.getBool("funeventgroup_open_" + funId);
            bool isShowFun = UIConfig.functionIDToUIIDdic.contains(funId);
            if (needOpen && isShowFun)
            {
                if ((Singleton<DlcControl>.Instance.isInDlc)|| Singleton<AdventureControl>.Instance.IsInAdventure)
                {
                   
                            if (!m_cacheFunction.contains(funId))
                            {
                                // return exits the whole loop, so later ids in NewOpenFunc are not
                                // checked in this call.
                                m_cacheFunction.add(funId);
                                return;
                            }
                    
                }

                OpenfunEventWin(funId);
            }
        }
    }

    /// <summary>
    /// Only events without an action id (actionId of 0 or below) open directly. The result is true
    /// in every case.
    /// </summary>
    private bool PopFuncEventWin(int functionEventId)
    {
        var config = GFunEventItemConfig.getG(functionEventId);
        int funId = config.functionArgs[0];

        //不需要执行actionID  直接打开窗口
        if (config.actionId <= 0)
        {
            OpenfunEventWin(funId);
        }

        return true;
    }

    private  void OpenfunEventWin(int functionId)
    {
        try
        {
            // The id is removed from both pending lists before any UI work. Exceptions from that
            // work are logged, not rethrown.
            PlayerUtil.NewOpenEventFunc.remove(functionId);
            PlayerUtil.NewOpenFunc.remove(functionId);
            // Only functions whose main id maps to the extra-spot function refresh the left
            // activity button.
            if (GFunctionConfig.getFunRevertMainID(functionId)==FunctionConfig.FUNCTION_ID_EXTRASPOT)
            {
                gameOuterActivity.onRefreshFunctionLeftBtn(hme.funEventGroup.isEventShowLobby(functionId),functionId);
            }
              
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("不应该报错 " + e.Message);
        }
    }

    public bool isGuiding()
    {
         // Reports guiding only when the movement controller exists and is paused. A missing
         // controller counts as not guiding.
         if(hMoveCtrl != null && hMoveCtrl.Pause)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 解锁功能icon特效
    /// </summary>
    /// <param name="funcId">功能ID</param>
    public void unlockFuncIconEffect(int funcId, Action flyCallBack = null)
    {
        // Skipped in the home-build scene and before the UI is initialised. In both cases touch is
        // never disabled.
        if (HGameC.scene.isSceneID((int)EnumSceneID.SCENE_ID_HOME_BUILD))
        {
            return;
        }

        if (!inited)
        {
            return;
        }

        // Touch stays off from now until the fly animation completes. The effect starts 400 ms
        // later and moves from the origin to the function's position over 0.7 s.
        GGameC.touch.SetBuildingAndUITouchEnable(false);
        GUIControl.setTouchEnabled(false, 4000);
        setTimeOut(() => {
            UnityEngine.Vector3 uiUnlockVector3 = GetUnlockPosition(funcId);
            _model.activity_effect.setActive(true);
            _model.activity_effect.transform.localPosition = UnityEngine.Vector3.zero;
            _model.activity_effect.transform.DOLocalMove(uiUnlockVector3, 0.7f, false).OnComplete(() => {
                GMainC.audio.playSoundByID(84);
                _model.activity_effect.setActive(false);
                GUIControl.setTouchEnabled(true, 30000);
                GGameC.touch.SetBuildingAndUITouchEnable(true);
                //播放上方弹出动画
                HGameUI.gameOuter.PlayOpenAnim(DayliFlyType.Group);
                flyCallBack?.Invoke();
                // After the fly lands, the entry for collection, sticker, decorate or community is
                // revealed. Award-time and LTE fall through with no reveal, and other ids do
                // nothing here.
                switch(funcId)
                {
                    case FunctionConfig.FUNCTION_ID_COLLECTION://收藏
                        _model.bottomGroup_Node_favor.setActive(true);
                        break;
                    case FunctionConfig.FUNCTION_ID_STICKER://换肤
                        _model.bottomGroup_Node_skin.setActive(true);
                        break;
                    case FunctionConfig.FUNCTION_ID_DECORATE://装修
                        _model.bottomGroup_Node_decorate.setActive(true);
                        break;
                    case FunctionConfig.FUNCTION_ID_COMMUNITY:
                        _model.Node_community.setActive(true);
                        break;
                    case FunctionConfig.FUNCTION_Award_Time://闪购
                    case FunctionConfig.FUNCTION_Lte_Fb://长期活动奖励
                        break;
                }
            });
        }, 400);
    }
    /// <summary>
    /// 播放获得体力币的动画
    /// </summary>
    /// <param name="funcId">体力币对应需要解锁的功能</param>
    public void unlockFuncIconEffect(int funcId, int type, Action flyCallBack = null) { 
        GUIControl.setTouchEnabled(false, 30000);
        GGameC.touch.SetBuildingAndUITouchEnable(false);
        setTimeOut(() => {

            UnityEngine.Vector3 starScreenPosition = Singleton<BuildEntityFunctionManager>.Instance.GetTargetScreenPosition(funcId, type);
            // Screen point, then UI camera world point, then the effect parent's local space, so
            // DOLocalMove ends exactly on the target.
            UnityEngine.Vector3 starWorldPosition = UIControl.getUICameraComponent().ScreenToWorldPoint(starScreenPosition);
            UnityEngine.Vector3 starWorldPositionLocal = _model.activity_effect.transform.parent.InverseTransformPoint(starWorldPosition);
            _model.activity_effect.setActive(true);
            _model.activity_effect.transform.localPosition = UnityEngine.Vector3.zero;
            _model.activity_effect.transform.DOLocalMove(starWorldPositionLocal, 0.7f, false).OnComplete(() => {
                GMainC.audio.playSoundByID(84);
                _model.activity_effect.setActive(false);
                GUIControl.setTouchEnabled(true, 30000);
                GGameC.touch.SetBuildingAndUITouchEnable(true);
                    flyCallBack?.Invoke();
            });
        }, 400);
    }

    /// <summary>
    /// Returns a local position used as the fly effect's destination. Collection and sticker add
    /// their node offset to bottomGroup's own local position. Quick task converts its world
    /// position into the effect parent's space. LTE returns zero, so the effect does not move.
    /// </summary>
    public UnityEngine.Vector3 GetUnlockPosition(int funcId)
    {
        UnityEngine.Vector3 v;
        switch (funcId) {
            case FunctionConfig.FUNCTION_ID_COLLECTION:
                v = _model.bottomGroup.transform.localPosition + _model.bottomGroup_Node_favor.transform.localPosition;
                break;
            case FunctionConfig.FUNCTION_ID_STICKER:
                v = _model.bottomGroup.transform.localPosition + _model.bottomGroup_Node_skin.transform.localPosition;
                break;
            case FunctionConfig.FUNCTION_ID_EMAIL:
                v = _model.transform.Find("node_mail").localPosition;
                break;
            case FunctionConfig.FUNCTION_Lte_Fb:
                 v=new Vector3(0,0,0);
                break;
            case FunctionConfig.FUNCTION_QUICK_TASK:
                v = _model.activity_effect.transform.parent.InverseTransformPoint(_model.Node_quickTask.transform.position);
                break;
            default:
                // The fallback is offset (150, 130) from the open button. For example, a button at
                // (-400, -600) gives (-250, -470).
                v = _model.Button_open.transform.localPosition + new Vector3(150, 130);
                break;
        }

        return v;
    }

    /** 开始播放外界面 区分主界面和子界面 */
    private void StartPlayAppear()
    {
        // The movement controller is built only once. The safe-area match is applied before it
        // captures the root transform.
        if(hMoveCtrl == null)
        {
            RectTransform rect = GetRootTran();
            matchTopGoldStarProsperity();
            hMoveCtrl = new HMoveCtrl(rect, rect , topCanvasTrans);
            hMoveCtrl.init();
        }

        setUIItemActive(true);
        CheckUnlockFunction();
        GameC.guide.triggerEvent(1073);
        afterAllFinish();

        // Any earlier count tick is cleared before a new one is started, so repeated appearances
        // keep a single 1000 ms interval.
        if(tickCheckTag > 0)
        {
            clearInterval(tickCheckTag);
        }

        tickCheckTag = setInterval(CheckUICountTick, 1000);
    }


    /// <summary>
    /// 使topCanvas中的GOLD、HP、Prosperity与safeArea匹配
    /// </summary>
    private void matchTopGoldStarProsperity()
    {
        // The null check covers a found child without a RectTransform. The "goldStarProsperity"
        // child itself must exist under topCanvasTrans.
        RectTransform goldStarProsperityTrans = topCanvasTrans.Find("goldStarProsperity").GetComponent<RectTransform>();
        if(goldStarProsperityTrans != null)
        {
            SafeAreaMatch.SafeAreaTran(goldStarProsperityTrans);
        }
    }

    public void HideAllUI()
    {
        changeMoveState(HMoveCtrl.HMoveCtrlState_hiden);
    }

    public void MoveOuterAllUI()
    {
        changeMoveState(HMoveCtrl.HMoveCtrlState_moveOut);
    }

    /**改变主界面状态(内部？外部？隐藏？) */
    private void changeAllInner()
    {
        // Nothing moves while the new-hand guide has not reached its main step. New town uses its
        // own inner move instead.
        if(BaseSetting.needNewHand && !hme.hrole.CheckGuideMainStep())
        {
            return;
        }
        
        if (Singleton<NewTownControl>.Instance.IsInNewTown)
        {
            _newTown.UiMoveInner();
            return;
        }
        
        // The inner state is requested only outside building task actions, personal adventure and
        // both dinner party build modes.
        if(!Singleton<BuildingTaskActionController>.Instance.isInTaskAction&&!Singleton<PersonalAdventureControl>.Instance.IsInPersonalAdventure&&!Singleton<DinnerPartyRoomControl>.Instance.IsInDinnerPartyRoomBuild && !Singleton<DinnerPartyMergeRoomControl>.Instance.IsInDinnerPartyMergeRoomBuild)
        {
            changeMoveState(HMoveCtrl.HMoveCtrlState_inner);
        }
    }

    /// <summary>
    /// 改变外界面移动状态
    /// </summary>
    /// <param name="moveState">外界面对应的状态</param>
    public void changeMoveState(int moveState)
    {
        // Re-requesting the current state is ignored, except for hidden, which is always
        // reapplied. Nothing happens before the controller exists.
        if(hMoveCtrl == null || (moveState != HMoveCtrl.HMoveCtrlState_hiden && hMoveCtrl.getCurState() == moveState))
        {
            return;
        }

        hMoveCtrl.moveToState(moveState);
        // Both stay timers are cleared on every applied change, so a timer set for the inner state
        // cannot fire after the UI has left it.
        ClearGameOuterStayTimeOut();
        ClearAdventureStayTimeOut();
        if (moveState == HMoveCtrl.HMoveCtrlState_inner)
        {
            if (gameLevel <= GGlobal.gameOuterTutorialMaxLevel)
            {
                if (GGlobal.gameOuterTutorialStayTime > 0)
                {
                    // The stay time is in seconds. For example, 8 schedules
                    // TriggerGameOuterTutorial after 8000 ms, and only at or below the tutorial
                    // max level.
                    _gameOuterStayTimeOut = (int) setTimeOut(TriggerGameOuterTutorial,
                        GGlobal.gameOuterTutorialStayTime * 1000);
                }
            }

            if (GGlobal.adventureTutorialStayTime > 0 && Singleton<AdventureControl>.Instance.IsInAdventure)
            {
                _adventureStayTimeOut = (int) setTimeOut(TriggerAdventureTutorial,
                    GGlobal.adventureTutorialStayTime * 1000);
            }
        }
        else if (moveState == HMoveCtrl.HMoveCtrlState_hiden || moveState == HMoveCtrl.HMoveCtrlState_moveOut)
        {
            // Leaving view, by hiding or moving out, fires guide event 1186.
            GameC.guide.triggerEvent(1186);
        }
    }

    /// <summary>
    /// Tests a point against a rectangle centred on the origin, trimmed on the left and right and
    /// on the top. For example, at 1080x1920, x must lie between -455 and 355, and y between -960
    /// and 860.
    /// </summary>
    private bool IsStarPositionInScreen(Vector2 position)
    {
        var leftHandWidth = 170f;
        var rightTopHeight = 200f;

        float screenWidth = BaseSetting.Real_Width;
        float screenHeight = BaseSetting.Real_Height;
        // 指挥塔碰撞box的范围
        // center: { x: 0, y: -35.099998474121094}
        // size: { x: 295, y: 253}
        // 看指挥塔碰撞box的，需要右移100的距离来确定UI元素的范围
        if (((-screenWidth + leftHandWidth)/2f < position.x && position.x < (screenWidth - leftHandWidth)/2f - 100) &&
            (-screenHeight/2f < position.y && position.y < (screenHeight - rightTopHeight)/2f))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 检测还可以领取的奖励 触发引导
    /// 1.判断是否在场景中
    /// 2.是否存在可领取的奖励（即你的星星数量是否超了任务）
    /// </summary>
    private  void TriggerGameOuterTutorial()
    {
        // Same gating as the other guide checks: no task, UI shown and inner, and no loading
        // screen.
        if (Singleton<BuildingTaskActionController>.Instance.isInTask)
        {
            return;
        }
        //刷新界面已关闭
        if(!isShow)
        {
            return;
        }
        if(hMoveCtrl.getCurState() != HMoveCtrl.HMoveCtrlState_inner)
        {
            return;
        }
        if(HGameUI.loadScene.isShow)
        {
            return;
        }

        bool anyAchieve = false;

        // 步骤一：在主界面，找到了还可以领取奖励
        // 步骤二：根据可以领取的任务奖励的信息，来定位这个星星在屏幕上的哪个位置，来把指引元素放在对应的位置
        List<TaskTipsData> sTaskTipsDatas = HGameUI.sceneTips.GetAllTipsDatas();
        if (sTaskTipsDatas != null)
        {
            foreach (var value in sTaskTipsDatas)
            {
                var taskData = value;

                GBuildingTaskConfig config = taskData.BuildingTaskConfig;
                if (config != null)
                {
                    // The accepted task level indexes costStar, so the star cost checked is the
                    // one for that task's current level.
                    int lv = HGameC.player.building.getHPartData().acceptTasks.get(config.id);
                    if (HGameC.player.role.hasCurrency(RoleType.star, config.costStar[lv]))
                    {
                        anyAchieve = true;

                        // The pointer target comes from tutorial config 190's focus object. It is
                        // looked up only after an affordable task is found.
                        string focusObject = GTutorialConfig.getG(190).focusObject;
                        if (!ExtendMethodUtils.isEmpty(focusObject))
                        {
                            GameObject go = GameObject.Find(focusObject);
                            if (go != null)
                            {
                                // The object's localPosition is tested, so the result is relative
                                // to its parent. Inside the rectangle fires 1152, outside fires
                                // 1153, and the scan then stops.
                                if (IsStarPositionInScreen(go.transform.localPosition))
                                {
                                    GameC.guide.triggerEvent(1152);
                                }
                                else
                                {
                                    GameC.guide.triggerEvent(1153);
                                }

                                break;
                            }
                        }
                    }
                }
            }
        }
        
        //没有达到领取条件
        if (!anyAchieve)
        {
            // Fires only when no task was affordable. If a task was affordable but the focus
            // object was empty or not found, no event fires at all.
            GameC.guide.triggerEvent(1154);
        }
    }

}
