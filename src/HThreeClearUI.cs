/*
 * Runs the screen for a tile-clearing mini game inside an activity. On entry it reads a function
 * id from the show arguments and derives the activity id and config from it. It checks that the
 * player can still join, then resumes a saved round, opens the join view or shows the retry panel,
 * depending on the game control's restore check. A ThreeClearGameControl created in init does the
 * board work, and this class turns its fail, pass, item-click and limited-time callbacks, plus
 * player events, into requests, panels and tips. PrepareGame caches the level numbers, and
 * StartGame, RestoreGame and ReviveGame all call it before passing the real level to the game
 * control.
 */
using System;
using System.Linq;
using ShineEngine;
using UnityEngine;
using hotfix;
using DG.Tweening;
using TriPeaks.Global;

/*HThreeClearUI*/
public class HThreeClearUI : HGameUIBase
{
    /// <summary>
    /// Player reference read once when the field is initialized; every player-side query in this
    /// class goes through it.
    /// </summary>
    public HPlayer hme = HGameC.player;
    private UIModel_threeClearUI _model;

    private int _activityId;
    private int _functionId;
    /// <summary>
    /// First show argument, which onEnter casts to int as the function id, so this UI must be shown
    /// with a boxed int first.
    /// </summary>
    private object _showExData => _showArgs[0];
    /// <summary>
    /// Created in init and set to null in dispose; the methods below assume it exists.
    /// </summary>
    private ThreeClearGameControl _gameControl;
    private GMiniGameMainConfig _mainConfig;

    private ThreeClearPropBtnItemView _undoBtnItem; // 撤回
    private ThreeClearPropBtnItemView _hintBtnItem; // 提示
    private ThreeClearPropBtnItemView _shuffleBtnItem; // 洗牌
    /// <summary>
    /// Throttle for prop presses. It starts already over, so the first press passes, and each
    /// accepted press restarts it so presses inside the 300 period are ignored.
    /// </summary>
    private TimePassData _propTimePassData = TimePassData.createForOver(300);
    /// <summary>
    /// Displayed level and config level, set only in PrepareGame; they stay 0 until it runs.
    /// </summary>
    private int _curLevel;
    private int _realLevel;
    /// <summary>
    /// Countdown pulse tween, reset to null through its OnKill callback.
    /// </summary>
    private Sequence _sequence;
    protected override UIModel createModel()
    {
        // Assigns the typed field while returning it, so the rest of the class can use the
        // concrete model.
        return this._model = new UIModel_threeClearUI();
    }

    protected override void registLogics()
    {
        // 监听model 交互事件
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        // These handlers cast their payloads to int or EndMiniGameParam, so each event must carry
        // that type.
        registPlayerEventListener(PlayerBagEventType.ITEM_CHANGE, this.OnMainBagItemChange);
        registPlayerEventListener(OperaterActivityEventType.ActivityPackRefresh, OnActivityPackOpen);
        registPlayerEventListener(OperaterActivityEventType.ActivityClose, OnActivityClose);
        registPlayerEventListener(ThreeClearEventType.ThreeClearEnd, OnThreeClearEnd);
        registPlayerEventListener(OperaterActivityEventType.ClickActivityEntry, OnRefreshOperationActivity);
        registPlayerEventListener(GuideEventType.AwesomeItemClose, OnAwesomeItemClose);
        registPlayerEventListener(UIEventType.UIHide, OnUIHide);

        // All three prop views share OnPropItemClick, which tells them apart by item id rather
        // than by which view fired.
        _undoBtnItem = new ThreeClearPropBtnItemView(_model.threeClearPropBtn_undo);
        _undoBtnItem.RegisterListen(OnPropItemClick);
        _hintBtnItem = new ThreeClearPropBtnItemView(_model.threeClearPropBtn_hint);
        _hintBtnItem.RegisterListen(OnPropItemClick);
        _shuffleBtnItem = new ThreeClearPropBtnItemView(_model.threeClearPropBtn_shuffle);
        _shuffleBtnItem.RegisterListen(OnPropItemClick);
        
        _model.Button_close.click = OnButtonCloseClick;
        _model.Button_help.click = OnButtonHelpClick;
        _model.Button_continue.click = OnButtonContinueClick;
        _model.Button_exit.click = OnButtonExitClick;
        _model.Button_gift.click = OnButtonGiftClick;
        
        _gameControl = new ThreeClearGameControl();
        _gameControl.Init();
        _gameControl.RegisterModel(_model);
        // Removing each handler before adding it keeps every handler subscribed exactly once.
        _gameControl.GameFailHandler -= OnGameFail;
        _gameControl.GameFailHandler += OnGameFail;
        _gameControl.GamePassHandler -= OnGamePass;
        _gameControl.GamePassHandler += OnGamePass;
        _gameControl.ItemClickHandler -= OnItemClickHandler;
        _gameControl.ItemClickHandler += OnItemClickHandler;
        _gameControl.LimitedTimeHandler -= OnLimitedTimeHandler;
        _gameControl.LimitedTimeHandler += OnLimitedTimeHandler;

        // Must follow control creation, because it writes into the control's tool.
        InitLayer();
    }

    public override bool escHide()
    {
        return false;
    }

    protected override void dispose()
    {
        base.dispose();
        // The control is disposed after the base teardown, and the null makes later use fail fast.
        _gameControl.Dispose();
        _gameControl = null;
    }

    protected override void onEnter()
    {
        base.onEnter();
        // The function id comes first because the activity id and main config are both derived
        // from it.
        _functionId = (int) _showExData;
        _activityId = GActivityConfig.getIDByFunctionID(_functionId);
        _mainConfig = GMiniGameMainConfig.getG(_functionId);
        
        // If the activity can no longer be joined, show a tip and quit, skipping the timer,
        // restore and prop setup.
        if (!hme.hactivity.checkCanJoinActivityForG(_activityId))
        {
            HGameUI.getTips().showText(GTextEnum.Activity_end);
            hme.miniGame.QuitMiniGame(hme.miniGame.HideMiniGame);
            return;
        }
        
        // The first open for this activity wipes cached mini-game data, the saved round, guide
        // progress, then marks it opened so this runs only once.
        if (hme.hactivity.CheckIsFirstOpen(_activityId))
        {
            hme.miniGame.ResetCache(_functionId);
            _gameControl.ClearMemento();
            hme.threeClear.ClearGuide();
            hme.hactivity.SetIsFirstOpen(_activityId);
        }
        
        // InitTime may call onActivityEnd when no time is left, but onEnter still continues with
        // the steps below.
        InitTime();

        int realLevel = hme.miniGame.getRealLevel(_functionId); // realLevel为真实关卡，如果关卡固定，则为全局关卡，如果关卡不固定则为本轮关卡
        // 检查体力
        hme.miniGame.CheckEnergy(_functionId);
        // 检查是否需要恢复
        int restoreState = _gameControl.CheckIsNeedRestore(realLevel);
        // 1 resumes a saved round, 0 opens the join view, 2 prepares the level and offers the
        // retry panel; any other value does neither, though sound and prop refresh still run.
        if (restoreState == 1)
        {
            // 开始恢复
            RestoreGame();
        }
        else if (restoreState == 0)
        {
            // 直接开始游戏
            OpenJoinView();
        }
        else if (restoreState == 2)
        {
            // Prepare first, so the level label and limited-time display are set before the retry
            // panel appears.
            PrepareGame();
            OpenRetryPanel();
        }

        PlaySoundByID(363);
        // 刷新礼包红点
        RefreshGiftRedPoint();
        // SetData must run before RefreshShow, since refreshing uses the function id and use type.
        InitPropItem();
        RefreshPropItem();
    }

    protected override void onExit()
    {
        base.onExit();
        // 还原游戏内的音效设置，这种情况应该是为了防止玩家强退游戏导致游戏内音效设置状态对其他小游戏造成影响
        GMainC.audio.playSoundByID(1, true);
        // The game control exits after the base and after the sound reset.
        _gameControl.Exit();
    }

    protected override void onActivityEnd()
    {
        // Shows the activity-ended alert and quits the mini game at the same time.
        HGameUI.alert2.showAlert1(string.Empty,GTextEnum.Activity_end, GTextEnum.Ok, null, null);
        hme.miniGame.QuitMiniGame(hme.miniGame.HideMiniGame);
    }
    
    private void InitTime()
    {
        GActivityConfig config = GActivityConfig.getG(_activityId);
        // Without an activity config no countdown is started at all.
        if (config == null)
        {
            return;
        }

        long currentTime = DateControl.getTimeMillis();
        // Remaining time is the next end time minus now; with end 10,000,000 and now 9,400,000,
        // 600,000 ms remain.
        long costTime = config.endTimeT.getNextTime() - currentTime;
        // Already past the end: close out through onActivityEnd and start no timer.
        if (costTime <= 0)
        {
            onActivityEnd();
            return;
        }
        
        // Fills both time labels once before the timer starts.
        OnActivityTimeTick(costTime);

        // Passes the remaining time to the base timer, with onActivityEnd as the finish callback
        // and the tick handler for updates.
        initTime(costTime, () => { onActivityEnd();}, OnActivityTimeTick);
    }

    private void OnActivityTimeTick(long currentTime)
    {
        // The same formatted string feeds both the header timer and the gift timer.
        string timeText = TimeUtils.getDayOrTimeStringByMillis2(currentTime);
        _model.node_time.Text_time.setText(timeText);
        _model.Text_giftTime.setText(timeText);
    }
    
    private void OnButtonCloseClick()
    {
        // Closing does not leave; it pauses and shows the exit confirmation panel.
        PauseGame();
    }
    
    private void OnButtonHelpClick()
    {
        // The help pause only takes effect on limited-time levels whose time is still running; on
        // other levels help opens over the live board.
        PauseGame(true);
        HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title,string.Empty,_activityId);
    }

    private void OnClickBtnNodeCoin()
    {
        
    }

    /// <summary>
    /// Handles a prop press: throttle, online check, bag count, then dispatch by configured prop
    /// slot, or open the shop when none are owned.
    /// </summary>
    private void OnPropItemClick(int itemId, int useType)
    {
        if (!_propTimePassData.isOver())
            return;

        // The throttle restarts before the online check, so an offline press still uses up the
        // window.
        _propTimePassData.reStart();
        
        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }
        
        // curLevel is captured here, so the logs inside the callbacks record the level at press
        // time.
        var itemNum = hme.hbag.getContainer().getItemNum(itemId);
        int curLevel = hme.miniGame.getCurLevel(_functionId);
        // With a count of zero or less, the shop opens for this button's use type instead.
        if (itemNum > 0)
        {
            // Slot 3 is shuffle, 2 is hint and 1 is undo; an id that matches no slot does nothing.
            if (GMiniGameMainConfig.GetPropItemId(_functionId, 3) == itemId)
            {
                // State 0 logs the use and calls UserItemOffline for the item, state 2 logs and
                // shows tip 04, and other states do nothing.
                _gameControl.OnButtonShuffleClick(state =>
                {
                    if (state == 0)
                    {
                        hme.threeClear.Log_sheep_prop_used(curLevel, itemId, 0, _functionId);
                        hme.hbag.UserItemOffline(itemId, true);
                    }
                    else if (state == 2)
                    {
                        hme.threeClear.Log_sheep_prop_used(curLevel, itemId, 2, _functionId);
                        HGameUI.getTips().showText(GTextEnum.ThreeClear_tips04);
                    }
                });
            }
            else if (GMiniGameMainConfig.GetPropItemId(_functionId, 2) == itemId)
            {
                _gameControl.OnButtonHintClick(state =>
                {
                    if (state == 0)
                    {
                        hme.threeClear.Log_sheep_prop_used(curLevel, itemId, 0, _functionId);
                        hme.hbag.UserItemOffline(itemId, true);
                    }
                    else if (state == 2)
                    {
                        hme.threeClear.Log_sheep_prop_used(curLevel, itemId, 2, _functionId);
                        HGameUI.getTips().showText(GTextEnum.ThreeClear_tips04);
                    }
                });
            }
            else if (GMiniGameMainConfig.GetPropItemId(_functionId, 1) == itemId)
            {
                // Undo adds a state 1 case that logs and shows tip 01, besides the 0 and 2 cases
                // used by the other props.
                _gameControl.OnButtonUndoClick(state =>
                {
                    if (state == 0)
                    {
                        hme.threeClear.Log_sheep_prop_used(curLevel, itemId, 0, _functionId);
                        hme.hbag.UserItemOffline(itemId, true);
                    }
                    else if (state == 1)
                    {
                        hme.threeClear.Log_sheep_prop_used(curLevel, itemId, 1, _functionId);
                        HGameUI.getTips().showText(GTextEnum.ThreeClear_tips01);
                    }
                    else if (state == 2)
                    {
                        hme.threeClear.Log_sheep_prop_used(curLevel, itemId, 2, _functionId);
                        HGameUI.getTips().showText(GTextEnum.ThreeClear_tips04);
                    }
                });
            }
        }
        else
        {
            OpenShopPanel(useType);
        }
    }
    
    private void OnButtonContinueClick()
    {
        Ctrl.localLog("恢复游戏");
        // Continue hides the confirmation panel and resumes through PauseRestoreGame.
        _model.exitConfirmPanel.setActive(false);
        _gameControl.PauseRestoreGame();
    }

    private void OnButtonExitClick()
    {
        // Quits with this UI's hide as the completion callback.
        hme.miniGame.QuitMiniGame(hide);
    }

    private void OnButtonGiftClick()
    {
        // The gift button reuses the shop with the Gift use type, so it pauses in the same way.
        OpenShopPanel((int)ShopPropUseTypeExpand.Gift);
    }

    private void OnActivityPackOpen(object obj)
    {
        
    }

    private void OnActivityClose(object obj)
    {
        // The payload must be a boxed int; closes of other activities are ignored.
        int actId = (int) obj;
        if (actId == _activityId)
        {
            onActivityEnd();
        }
    }
    
    private void OnAwesomeItemClose()
    {
        RefreshPropItem();
    }

    private void OnUIHide(object InId)
    {
        // Closing the prop shop refreshes the gift red point; closing the victory panel returns to
        // the join view for the next round.
        int id = (int) InId;
        // 购买界面关闭，刷新礼包红点
        if (id == HGameUI.miniGamePropShop.id)
        {
            RefreshGiftRedPoint();
        }
        if (id == HGameUI.miniGameVictory.id)
        {
            OpenJoinView();
        }
    }
    
    private void OnMainBagItemChange(object args)
    {
        // Only changes to this function's three prop items trigger a refresh.
        int itemId = (int) args;
        if (GMiniGameMainConfig.GetPropItemId(_functionId, 1) == itemId ||
            GMiniGameMainConfig.GetPropItemId(_functionId, 2) == itemId ||
            GMiniGameMainConfig.GetPropItemId(_functionId, 3) == itemId)
        {
            RefreshPropItem();
        }
    }

    private void OnThreeClearEnd(object obj)
    {
        // The cast runs before the function check, so every ThreeClearEnd payload must be an
        // EndMiniGameParam; events for other functions are ignored.
        MiniGameUtil.EndMiniGameParam endMiniGameParam = (MiniGameUtil.EndMiniGameParam) obj;
        MiniGameUtil.EndType endType = endMiniGameParam.EndType;
        if (_functionId != endMiniGameParam.FunctionId)
        {
            return;
        }

        MiniGameData data = hme.miniGame.GetMiniGameData(_functionId);
        int realLevel = hme.miniGame.getRealLevel(_functionId);
        // Win, fail and re-challenge outcomes clear the saved round so it is not offered again;
        // Revive keeps it.
        if (endType == MiniGameUtil.EndType.FirsWin) // 首次胜利
        {
            _gameControl.ClearMemento();
            // The first-win reward comes from the gift config of the real level, while the panel
            // shows data.currLevel.
            GMiniGameLevelGiftConfig mgc = GMiniGameLevelGiftConfig.getG(_functionId, realLevel);
            OpenVictoryPanel(data.currLevel, mgc.firstPassReward);
        }
        else if (endType == MiniGameUtil.EndType.NotFirstWin) // 非首次胜利
        {
            _gameControl.ClearMemento();
            // A repeat win opens the victory panel with reward id 0.
            OpenVictoryPanel(data.currLevel, 0);
        }
        else if (endType == MiniGameUtil.EndType.Fail) // 失败
        {
            _gameControl.ClearMemento();
            HGameUI.miniGameDefeat.OpenDefeatPane(data.currLevel);
        }
        else if (endType == MiniGameUtil.EndType.ReChallenge) // 失败后弹窗选择重新挑战
        {
            _gameControl.ClearMemento();
            HGameUI.getTips().showText(GTextEnum.ThreeClear_resurrection);
            // StartGame runs PrepareGame again, so the level and limit are re-read for the retry.
            StartGame();
        }
        else if (endType == MiniGameUtil.EndType.Revive) // 失败后弹窗选择复活
        {
            HGameUI.miniGameDefeat.hide();
            // Only DefeatType 1, the value OpenRetryPanel sets, revives here; other types just
            // close the defeat panel.
            if (endMiniGameParam.DefeatType == 1)
            {
                ReviveGame();
            }
        }
    }
    
    private void OnRefreshOperationActivity(object obj)
    {
        var id = (int) obj;
        RefreshPropItem();
    }

    private void OnGameFail(ThreeClearGameControl.ThreeClearGameState gameState)
    {
        // Copies the tool's prop use count to the player before the retry panel opens.
        hme.threeClear.PropUseCount = _gameControl._threeClearTool.PropUseCount;
        OpenRetryPanel();
    }
    
    private void OnGamePass()
    {
        hme.threeClear.PropUseCount = _gameControl._threeClearTool.PropUseCount;
        // If offline at the moment of a pass, the mini game quits without sending the level end
        // request.
        if (!hme.hsystem.checkOnline(true))
        {
            hme.miniGame.QuitMiniGame(hide);
            return;
        }
        
        // The activity is checked again here, because it may have ended during play.
        int aid = GActivityConfig.getIDByFunctionID(_functionId);
        if(!hme.hactivity.checkCanJoinActivityForG(aid))
        {
            HGameUI.getTips().showText(GTextEnum.Activity_end);
            hme.miniGame.QuitMiniGame(hme.miniGame.HideMiniGame);
            return;
        }
        
        hme.miniGame.LevelEndRequest(_functionId, 0);
    }

    private void OnItemClickHandler()
    {
        // Syncs the prop count on each item click; if offline, quits and hides both this UI and
        // the defeat panel.
        hme.threeClear.PropUseCount = _gameControl._threeClearTool.PropUseCount;
        if (!hme.hsystem.checkOnline(true))
        {
            hme.miniGame.QuitMiniGame(() =>
            {
                hide();
                HGameUI.miniGameDefeat.hide();
            });
        }
    }

    private void OpenMain()
    {
        // Turns off the limited-time effect left from earlier pulses, shows the board view and
        // sets the button texts.
        _model.effect_limited.setActive(false);
        _model.mainView.setActive(true);
        RefreshText();
    }
    
    private void InitPropItem()
    {
        // Each button is bound to the function and to the use type it sends to the shop.
        _shuffleBtnItem.SetData(_functionId, (int) ShopPropUseTypeExpand.Shuffle);
        _undoBtnItem.SetData(_functionId, (int) ShopPropUseTypeExpand.Undo);
        _hintBtnItem.SetData(_functionId, (int) ShopPropUseTypeExpand.Hint);
    }

    private void RefreshPropItem()
    {
        _shuffleBtnItem.RefreshShow();
        _undoBtnItem.RefreshShow();
        _hintBtnItem.RefreshShow();
    }
    
    private void RefreshText()
    {
        _model.Button_exit.setTextString(GTextEnum.ThreeClear_exit);
        _model.Button_continue.setTextString(GTextEnum.ThreeClear_continue);
    }

    public void TestDebugLog(string message, Action callback = null)
    {
        Ctrl.localLog("ThreeClear--" + message);
    }

    private void InitLayer()
    {
        // Copies the level item table from config into the game tool.
        _gameControl._threeClearTool.LevelGameItems = GThreeClearLevelConfig.LevelGameItems;
    }
    
    private void PrepareGame()
    {
        // Reads both level numbers, hands the level's time limit to the control and shows or hides
        // the limit label.
        _curLevel = hme.miniGame.getCurLevel(_functionId);
        _realLevel = hme.miniGame.getRealLevel(_functionId);// realLevel为真实关卡，如果关卡固定，则为全局关卡，如果关卡不固定则为本轮关卡
        TestDebugLog("准备游戏 curLevel:" + _curLevel + ", realLevel:" + _realLevel);
        GMiniGameLevelGiftConfig mgc = GMiniGameLevelGiftConfig.getG(_functionId, _realLevel);
        _gameControl.SetData( mgc.limitedTime);
        CheckLimitedTime(mgc.limitedTime);
        // The label shows _curLevel; config lookups use _realLevel.
        _model.Text_level.setText(GTextEnum.ThreeClear_level + " " + _curLevel);
    }
    
    public void StartGame()
    {
        // Order matters: show the board, prepare the levels, decide on shuffling, start, launch
        // with mode 1, then check guides.
        HGameUI.commonColumn.ChangeToDataById(ColumnDataId.column_active_minigame);
        HGameC.playerSave.addStringValue(ConstData.MINI_GAME_CHALLENGE_TIMES, 1);
        OpenMain();
        PrepareGame();
        // CheckNeedRandomDisturb reads both cached levels, so it must come after PrepareGame.
        bool isNeedRandomDisturb = CheckNeedRandomDisturb();
        _gameControl.StartGame(_realLevel, isNeedRandomDisturb);
        _gameControl.GameLaunch(1);
        CheckGuide(_realLevel);
    }

    /// <summary>
    /// 是否需要随机打乱，随机打乱是保证卡池总数量与布局总数量相同，保证3的倍数，并且玩家是第二次玩本关
    /// </summary>
    /// <returns></returns>
    private bool CheckNeedRandomDisturb()
    {
        // True only when the real level's map entry is nonzero and the current level was played
        // before under this function; the map is keyed by the real level, while the played check
        // uses the current level.
        if (GThreeClearLevelConfig.NeedRandomDisturbMap.get(_realLevel) == 0)
        {
            return false;
        }
        bool isNeedRandomDisturb = hme.miniGame.CheckIsLevelPlayed(_functionId, _curLevel);
        if (!isNeedRandomDisturb)
        {
            return false;
        }
        return true;
    }

    private void RestoreGame()
    {
        PrepareGame();
        GMiniGameLevelGiftConfig mgc = GMiniGameLevelGiftConfig.getG(_functionId, _realLevel);
        TestDebugLog("恢复游戏");
        OpenMain();
        _gameControl.RestoreGame(_realLevel);
        // A limited-time level whose time ran out while away goes straight to the retry panel and
        // is never launched.
        if (mgc.limitedTime > 0 && _gameControl.CheckLimitedTimeEnd())
        {
            TestDebugLog("限时时间结束");
            OpenRetryPanel();
            return;
        }

        // Launch with mode 2, then pause, so a resumed round waits on the Continue button.
        _gameControl.GameLaunch(2);
        PauseGame();
        CheckGuide(_realLevel);
    }

    /// <summary>
    /// By default this pauses and shows the confirmation panel. With checkLimitedTime it does both
    /// only when the level has a positive limit that has not ended, and otherwise nothing; for
    /// example, with limitedTime 0 help opens with no pause.
    /// </summary>
    private void PauseGame(bool checkLimitedTime = false)
    {
        Ctrl.localLog("暂停游戏");
        if (checkLimitedTime)
        {
            GMiniGameLevelGiftConfig mgc = GMiniGameLevelGiftConfig.getG(_functionId, _realLevel);
            if (mgc.limitedTime > 0 && !_gameControl.CheckLimitedTimeEnd())
            {
                _gameControl.PauseGame();
                _model.exitConfirmPanel.setActive(true);
            }
            return;
        }

        _gameControl.PauseGame();
        _model.exitConfirmPanel.setActive(true);
    }

    private void ReviveGame()
    {
        OpenMain();
        PrepareGame();
        TestDebugLog("复活游戏");
        // Revive prepares the level again, asks the control to revive it and launches with mode 3.
        _gameControl.ReviveGame(_realLevel);
        _gameControl.GameLaunch(3);
        CheckGuide(_realLevel);
    }
    
    private void CheckLimitedTime(int limitedTime)
    {
        // The limit label is visible only for a positive limit.
        _model.limited_time.setActive(limitedTime > 0);
    }

    private void OnLimitedTimeHandler(long time)
    {
        hme.threeClear.PropUseCount = _gameControl._threeClearTool.PropUseCount;
        if (time <= 0)
        {
            // Negative remaining time is shown as zero.
            time = 0;
        }
        
        string timeText = TimeUtils.getDayOrTimeStringByMillis2(time);
        _model.Text_time.setString(timeText);
        // From 5000 ms down to 0, each tick kills the last pulse and starts a new one. The effect
        // is toggled off and on to restart it, and the text scales to 1.2 over 0.2 s, then back to
        // 1 at 0.2 s. For example, a 4000 tick pulses and a 6000 tick does not.
        if (time <= 5000)
        {
            ClearTweener();
            _sequence = DOTween.Sequence();
            _model.effect_limited.setActive(false);
            _model.effect_limited.setActive(true);
            _sequence.Insert(0, _model.Text_time.transform.DOScale(1.2f, 0.2f).OnComplete(() =>
            {
            }));
            _sequence.Insert(0.2f, _model.Text_time.transform.DOScale(1f, 0.2f));
            _sequence.OnComplete(() =>
            {
            });
            // Clearing the field on kill keeps ClearTweener from touching a finished sequence.
            _sequence.OnKill(() =>
            {
                _sequence = null;
            });
        }
    }
    
    public void ClearTweener()
    {
        // Only a playing sequence is killed, and Kill(false) stops it without jumping to its end
        // state.
        if (_sequence != null && _sequence.IsPlaying())
        {
            _sequence.Kill(false);
        }
    }

    private void CheckGuide(int realLevel)
    {
        // Triggers at most one guide per call, checked in order: level 1, then level 2, then the
        // limited-time guide. Each saves its key as 1 when triggered.
        if (realLevel == 1 && hme.threeClear.CheckCanGuide(GuideCMDConfig.OPEN_LV1))
        {
            GameC.guide.triggerEvent(ThreeClearGuide.LV_1);
            HGameC.player.system.saveKeepInt(GuideCMDConfig.OPEN_LV1, 1);
        }
        else if (realLevel == 2 && hme.threeClear.CheckCanGuide(GuideCMDConfig.OPEN_LV2))
        {
            GameC.guide.triggerEvent(ThreeClearGuide.LV_2);
            HGameC.player.system.saveKeepInt(GuideCMDConfig.OPEN_LV2, 1);
        }
        else if (GMiniGameLevelGiftConfig.getG(_functionId, _realLevel).limitedTime > 0 && hme.threeClear.CheckCanGuide(GuideCMDConfig.BEGIN_LIMITED))
        {
            GameC.guide.triggerEvent(ThreeClearGuide.BEGIN_LIMITED);
            HGameC.player.system.saveKeepInt(GuideCMDConfig.BEGIN_LIMITED, 1);
        }
    }

    #region Open (target -> this)
    private void OpenJoinView()
    {
        // Hides the board before the join view is shown.
        _model.mainView.setActive(false);
        HGameUI.miniGameJoin.show(_functionId);
    }
    
    private void OpenRetryPanel()
    {
        int curLevel = hme.miniGame.getCurLevel(_functionId);
        // backIndex fills the placeholder in the defeat description.
        int backIndex = hme.miniGame.FindLastBackNode(_functionId, true);
        MiniGameUtil.DefeatViewParam defeatViewParam = new MiniGameUtil.DefeatViewParam
        {
            FunctionId = _functionId,
            Level = curLevel,
            DefeatDesc = string.Format(GTextEnum.ThreeClear_resurrectionDes, backIndex.ToString()),
            Title = GTextEnum.ThreeClear_positiontips,
            DefeatType = 1
        };
        HGameUI.miniGameDefeat.show(defeatViewParam);
    }

    private void OpenShopPanel(int useType)
    {
        // The shop pauses the board only while a level's time limit is still running.
        PauseGame(true);
        HGameUI.miniGamePropShop.show(_functionId, useType);
    }
    
    private void RefreshGiftRedPoint()
    {
        _model.Image_red.setActive(hme.miniGame.HasGiftRedPoint(_functionId));
    }
    
    private void OpenVictoryPanel(int level, int rewardId)
    {
        MiniGameUtil.VictoryViewParam victoryViewParam = new MiniGameUtil.VictoryViewParam();
        victoryViewParam.Type = 1;
        victoryViewParam.FunctionId = _functionId;
        victoryViewParam.Level = level;
        victoryViewParam.RewardId = rewardId;
        HGameUI.miniGameVictory.show(victoryViewParam);
    }
    #endregion

    #region Check 
    public bool CheckCanSkip()
    {
        // True only while this UI is shown and the control reports Playing.
        if(!isShow)
        {
            return false;
        }

        if (_gameControl._gameState == ThreeClearGameControl.ThreeClearGameState.Playing)
        {
            return true;
        }
        return false;
    }
    
    public void SkipCurLevel()
    {
        // Forces a victory without checking CheckCanSkip itself.
        _gameControl.GMVictory();
    }
    
    public override bool ShowOwnColumn()
    {
        // Shows its own column when the join view is hidden, otherwise defers to the join view.
        return !HGameUI.miniGameJoin.isShow || HGameUI.miniGameJoin.ShowOwnColumn();
    }
    #endregion
}
