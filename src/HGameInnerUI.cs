/*
 * Runs the in-level HUD of the card game. On entry it reads the level config from the current card
 * scene, builds the mobile-box, reward-streak and collect-bag sub-views, and starts a one-second
 * timer that plays the appear animations and then the preset-prop flight. Rewards, stars and
 * collectibles are pooled GameObjects flown along DOTween paths toward the collect bag and handed
 * back to their pool when the tween completes. When the preset props land, AfterPresetPropFlyEnd
 * chains the start animation, the PK panel, the big ticket or board-game guide, and the
 * activity-box drop. A flying pig is spawned when an ad is available, and clicking it leads to a
 * wild card or a coin reward, while preHide and dispose release the pools and loaded assets.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using EngineCore;
using ShineEngine;
using TriPeaks.Card;
using TriPeaks.Global;
using UnityEngine;

/// <summary>
/// Concrete in-level UI built on HGameInnerUIBase; it relies on the inherited lifecycle hooks
/// (init, onEnter, onExit, preHide, dispose) and the setTimeOut/clearTimeOut timers, and many
/// members are virtual so a subclass can change the appear and reward behaviour.
/// </summary>
public class HGameInnerUI : HGameInnerUIBase
{
    /// <summary>
    /// View model created in createModel; every UI element touched in this class is reached through
    /// it.
    /// </summary>
    public UIModel_gameInnerUI _model;
    public hotfix.GameInnerMobileView GameInnerMobileView;
    public GameInnerRewardView GameInnerRewardView;
    public GameInnerCollectView GameInnerCollectView;
    /// <summary>
    /// Captured once when the instance is constructed, so every handler here works on that player
    /// object.
    /// </summary>
    public HPlayer hme = HGameC.player;
    /// <summary>
    /// Created with the field initializer and registered as this UI's only logic in registLogics.
    /// </summary>
    public HGameInnerBottomUILogic bottomLogic = HGameInnerBottomUILogic.create();
    /// <summary>
    /// Holds the tag of the pending appear timer, or -1 when none; onExit clears it so
    /// StartPlayAppear cannot fire after the level is left.
    /// </summary>
    protected int appearTag = -1;
    public HGameInnerPresetProp _gameInnerPresetProp = new HGameInnerPresetProp();
    private Transform topCanvasTrans;
    /// <summary>
    /// Resting anchored position of the prop card, captured once in InitUi; the appear and move-out
    /// animations offset from it (300 down in Y, 205 left in X when there is no slot).
    /// </summary>
    private Vector2 propCardPos;
    /// <summary>
    /// Resting Y of the settings button; PlaySetAppear and AllMoveOutAnim slide it 200 units below
    /// this value.
    /// </summary>
    protected float setPosY;
    /// <summary>
    /// Base local positions of the undo and ad-undo roots; StartPlayAppear adds 205 to their X when
    /// a slot is present.
    /// </summary>
    private Vector3 undoPos;
    private Vector3 freeContinuePos;
    /// <summary>
    /// Pool of bare GameObjects; each user attaches ImageLoader or Image through GetOrAddComponent,
    /// so a reused object keeps whatever components an earlier use added.
    /// </summary>
    private ShineEngine.ObjectPool<UnityEngine.GameObject> rewardObjPool = new ShineEngine.ObjectPool<UnityEngine.GameObject>(() => new UnityEngine.GameObject());
    private bool _needStreakDouble;
    /// <summary>
    /// Shared flight time in seconds for flyToRight, collectStreakScore and CollectStar.
    /// </summary>
    private float _flyToRightDuration = 0.85f;
    /// <summary>
    /// Guards InitUIPosition so the base positions are read only once, before any animation moves
    /// the elements; InitUi resets it.
    /// </summary>
    private bool finalPosInit;
    protected CardSceneBase _scene;
    protected GMapLevelConfig levelData;
    /// <summary>
    /// Reset to true on each enter; OnGoldClick refuses to open the shop only when this is false
    /// and the shop is inside a win pack.
    /// </summary>
    private bool _isOpenShop = true;
    public GameInnerRewardLogic rewardLogic;
    private ShineEngine.level.StarGuaranteeUI _starGuaranteeUI;
    /// <summary>
    /// Makes CompleteInnerShow run once per level, and once set it also makes setLevelGuiding(true)
    /// a no-op.
    /// </summary>
    private bool _completeInnerShow;
    private bool _levelGuiding;
    public bool LevelGuiding => _levelGuiding;
    private Transform objPool;
    /// <summary>
    /// Created only on a first pass in InitRewardObjPool and null otherwise; disposeAll clears it,
    /// unloads its prefab and nulls it.
    /// </summary>
    private ShineEngine.ObjectPool<UnityEngine.GameObject> dropItemDoublePool;
    /// <summary>
    /// Template for the double effect, assigned when the async prefab load finishes; PlayAnimation
    /// checks it for null before scheduling the effect.
    /// </summary>
    private UnityEngine.GameObject dropDoubleItem;
    private Transform dropItemDoublePoolRoot;
    private float originPosX;
    private Transform propTrans;
    /// <summary>
    /// Every sort config, ordered by ascending id in InitUi.
    /// </summary>
    private ShineEngine.SList<GGameItemSortConfig> sortProps;
    /// <summary>
    /// Subset of sortProps that can be shown, rebuilt on each enter by InitPropCardUI and trimmed
    /// in OnBagChange; only its first entry is ever displayed.
    /// </summary>
    protected ShineEngine.SList<GGameItemSortConfig> sortUnLockProps;
    /// <summary>
    /// Each new item clones the itemCollectFlyItem template; expired items are destroyed through
    /// ReleaseCollectPool.
    /// </summary>
    private ShineEngine.ObjectPool<CollectItem> collectObjPool = new ShineEngine.ObjectPool<CollectItem>(() => new CollectItem());
    protected hotfix.view.tool.GameInnerWildPropTool _wildPropTool;
    /// <summary>
    /// Pig type, ad reason and coin reward, set by SetPigType or SetPlayBackPigType and read when
    /// the pig is clicked.
    /// </summary>
    private FlyPigController.FlyPigType _pigType;
    private int _pigAdType;
    private int _pigRewardCoin;
    private UnityEngine.GameObject flyPigObj;
    private UnityEngine.GameObject ticketObj;
    /// <summary>
    /// Board-game guide stage: 0 none, 1 after the start guide, 2 after the end guide;
    /// BoardGameGuideEnd consumes it on the next touch.
    /// </summary>
    private int _boardGameLevelIndex;

    protected override ShineEngine.UIModel createModel()
    {
        // Assigns the field and returns the same instance, so _model is set as soon as the base
        // class asks for the model.
        return _model = new UIModel_gameInnerUI();
    }

    public UIModel_gameInnerUI getModel()
    {
        return _model;
    }

    protected override void registLogics()
    {
        regisLogic(bottomLogic);
    }

    private void regisLogic(UILogicBase logic)
    {
        addLogic(logic);
    }

    protected override void init()
    {
        // Event listeners are registered here once per instance, not on every level enter, so
        // handlers must cope with views that dispose has nulled.
        base.init();
        _needStreakDouble = false;
        InitUi();
        registPlayerEventListener(PlayerEventKey.GoldChange, RefreshCurrency);
        registPlayerEventListener(PlayerEventKey.GetSkin, UnlockSkin);
        registPlayerEventListener(PlayerEventKey.itemNumChange, OnBagChange);
        registPlayerEventListener(PlayerEventKey.PURCHASED, OnServerPurchased);
        registPlayerEventListener(PlayerEventKey.AdSuccessCallback, OnAdFinish);
        registPlayerEventListener(PlayerEventKey.UIOpen, WhenUIOpen);
        registPlayerEventListener(PlayerEventKey.UIClose, WhenUIClose);
        registPlayerEventListener(PlayerEventKey.funEventGroupClose, onFunEventGroupClose);
        registPlayerEventListener(PlayerEventKey.selectRoleSkin, SelectRoleSkinCallback);
        registPlayerEventListener(PlayerEventKey.SELECT_EXPERIENCE_AWSOME_SKIN, OnSelectExperienceRoleSkin);
        registPlayerEventListener(PlayerEventKey.GameInputUp, OnTouched);
        registPlayerEventListener(PlayerEventKey.RefreshGameInnerCollectTips, OnRefreshGameInnerCollectTips);
        registPlayerEventListener(PlayerEventKey.GameInnerLastCardWinner, OnLastCardWinner);
        registPlayerEventListener(PlayerEventKey.RefreshMobileBox, OnRefreshMobileBox);
        registPlayerEventListener(PlayerEventKey.RefreshSpareListCount, OnRefreshSpareListCount);
        registPlayerEventListener(PlayerEventKey.GuideStart, OnGuideStart);
        registPlayerEventListener(PlayerEventKey.GuideComplete, OnGuideComplete);
        registPlayerEventListener(PlayerEventKey.SetMoreCardActive, OnSetMoreCardActive);
        // The star-guarantee panel is created closed and is opened only by OpenStarGuaranteeUI.
        _starGuaranteeUI = new ShineEngine.level.StarGuaranteeUI(_model.starGuarantee);
        _starGuaranteeUI.Close();
        // init预设方块
        _gameInnerPresetProp.init(_model.PresetProp, setPresetPropTimeOut);
        // init鬼牌
        _wildPropTool = new hotfix.view.tool.GameInnerWildPropTool(_model.propCard_wild);
    }

    private void InitUi()
    {
        // Cleared so that the first StartPlayAppear captures the resting positions again.
        finalPosInit = false;
        GameInnerMobileView = new hotfix.GameInnerMobileView(_model.gameInnerMobile);
        GameInnerRewardView = new GameInnerRewardView(_model.Reward2);
        GameInnerCollectView = new GameInnerCollectView(_model.collectBag2);
        // Requires a GameObject named TopCanvas to exist at init; otherwise reading .transform
        // throws.
        topCanvasTrans = UnityEngine.GameObject.Find("TopCanvas").transform;

        _model.ButtonSet.click = OpenSet;
        _model.ButtonSet.setActive(false);

        sortProps = GGameItemSortConfig.getGDic().getValueList();
        // Ascending by id; the comparer never returns 0, so it relies on the ids being distinct.
        sortProps.sort((d1, d2) =>
        {
            return d1.id < d2.id ? -1 : 1;
        });

        _model.slot_body.click = onSlotClick;
        _model.PresetProp.setActive(false);
        // Read before any appear animation has moved the card, so it stays the resting position.
        propCardPos = _model.propCard.transform.anchoredPosition;
    }

    private void OpenSet()
    {
        // Tells the scene another UI is opening, hides the tutorial dialog, opens the settings
        // panel and records command 1 for playback.
        _scene?.OpenOtherUI();
        HGameC.tutorial.func_HideNewDialog();
        HGameUI.setInner.Open(false, true);
        HGameC.cardRecord.RecordCommand(hotfix.CardRecordCommandType.SetInnerView, 1);
    }

    /// <summary>
    /// Shared by preHide and dispose; each step is guarded or nulls its target, so a second call
    /// does not dispose rewardLogic twice or unload the double prefab twice.
    /// </summary>
    protected virtual void disposeAll()
    {
        if (rewardLogic != null)
        {
            rewardLogic.dispose();
            rewardLogic = null;
        }

        rewardObjPool.clear();
        // The double pool exists only on a first pass, so its prefab is unloaded only when it was
        // loaded.
        if (dropItemDoublePool != null)
        {
            dropItemDoublePool.clear();
            ShineEngine.LoadControl.unloadOne(GGlobal.levelDropItemDoublePrefab);
            dropItemDoublePool = null;
        }

        collectObjPool.clear();
        _gameInnerPresetProp.dispose();
        Singleton<FlyPigController>.Instance.disposePig(flyPigObj);
    }

    protected override void preHide()
    {
        base.preHide();
        // Skipped before init, since init sets up the preset prop that disposeAll tears down.
        if (inited)
        {
            disposeAll();
        }
    }

    protected override void dispose()
    {
        base.dispose();
        // The footprint is loaded lazily by beginShowFootPrint; it is unloaded and destroyed only
        // if it was ever created.
        if (footObj != null)
        {
            ShineEngine.LoadControl.unloadOne(CardResource.PATH_CAT_FOOTPRINT);
            GameObject.Destroy(footObj);
            footObj = null;
        }

        // Runs again even after preHide; the null guards inside keep this second pass from
        // repeating the releases.
        disposeAll();
        _starGuaranteeUI?.Close();
        _starGuaranteeUI = null;
        GameInnerMobileView?.Dispose();
        GameInnerMobileView = null;
        GameInnerRewardView?.Dispose();
        GameInnerRewardView = null;
        GameInnerCollectView?.Dispose();
        GameInnerCollectView = null;
    }

    protected override void onEnter()
    {
        base.onEnter();
        // Per-level state is reset below because the same instance is entered again for each
        // level.
        _gameInnerPresetProp.onEnter();
        _wildPropTool.OnEnter();
        _levelGuiding = false;
        _completeInnerShow = false;
        _boardGameLevelIndex = 0;
        _isOpenShop = true;
        GameC.guide.triggerEvent(GuideConditionConfig.cardStart);

        _model.root.gameObject.SetActive(true);
        _model.propCard.setActive(false);
        _model.ButtonSet.setActive(false);
        _model.activity.setActive(false);

        // Card clicks stay off from here until AfterPresetPropFlyEnd or continueBigTicket turns
        // them back on.
        _scene = HGameC.card.GetCardSceneBase();
        _scene.allclickEnable(false, false);

        // Cached for the whole level; StartPlayAppear, TriggerStreak, onAddGold and the board-game
        // guides all read it.
        levelData = _scene.getGMapLevelConfig();
        SetSpareListCountRootActive(false);

        HGameC.playerUtil.LastLevelSuccessed = false;
        TriPeaks.UI.PlayerUtil.enter_level_position = 0;
        HGameC.playerUtil.preActivityType = hme.hrole.getCurActivityType();
        HGameC.playerUtil.preActivityLv = levelData.level;
        TriPeaks.UI.PlayerUtil.isPlayedInters = false;
        HGameC.playerUtil.fromInGame = false;
        TriPeaks.UI.PlayerUtil.fromInRestoreGame = false;
        // Exactly one of the two entry flags ends up true, after both were cleared just above.
        if (HGameC.cardRestore.IsRestored)
        {
            TriPeaks.UI.PlayerUtil.fromInRestoreGame = true;
        }
        else
        {
            HGameC.playerUtil.fromInGame = true;
        }

        // Must come after _scene is assigned: initSlotCardUI disposes the scene's slot, and
        // InitPropCardUI reads the scene's hand scale.
        initSlotCardUI();
        _gameInnerPresetProp.InitPresetData();
        InitPropCardUI();
        InitNewEmigratedCompetition();
        InitEscape();
        InitActivityBoxWinst();
        // A fresh reward logic is made for each level; the previous one was disposed by disposeAll
        // on hide.
        rewardLogic = new GameInnerRewardLogic();
        bottomLogic?.show();
        GameInnerMobileView.SetData();
        GameInnerRewardView.SetData(levelData);
        GameInnerCollectView.SetData(levelData);
        // Each enter creates a new hidden objPool holder under the model for parked pool objects.
        InitRewardObjPool();
        InitCollectObjPool();
        //上来就开始演出
        appearTag = setTimeOut(StartPlayAppear, 1 * 1000);
        _scene.checkFootAnim();
        _scene.checkTennisAnim();
    }

    protected override void onRefreshLanguage()
    {
        base.onRefreshLanguage();
        // 底部UI文本
        String txtEndGame = GTextEnum.EndGame;
        // Re-applied on each language change so the end-game button follows the current language.
        _model.BottomAll_EndGame_Button.setTextString(txtEndGame);
    }

    private void InitUIPosition()
    {
        // Only the first call reads the positions, because StartPlayAppear then moves the undo
        // roots; re-reading would stack the offset, e.g. X 0 becomes 205 and then 410.
        if (!finalPosInit)
        {
            // 气泡位置X设定
            undoPos = _model.BottomAll_UndoRoot.transform.localPosition;
            freeContinuePos = _model.BottomAll_AdUndo.transform.localPosition;

            setPosY = _model.ButtonSet.transform.anchoredPosition.y;
            finalPosInit = true;
        }

        GameInnerCollectView?.InitUIPosition();
    }

    /**
     * 开始牌面演出
     */
    protected virtual void StartPlayAppear()
    {
        InitUIPosition();
        // With a slot the undo and ad-undo roots shift 205 right of their base; without one they
        // stay at the base.
        _model.BottomAll_UndoRoot.transform.localPosition = new Vector3(CheckHasSlot() ? undoPos.x + 205f : undoPos.x, undoPos.y);
        _model.BottomAll_AdUndo.transform.localPosition = new Vector3(CheckHasSlot() ? freeContinuePos.x + 205f : freeContinuePos.x, freeContinuePos.y);
        StartPlayAppearGold();
        // The streak is initialised before the reward and collect views play their appear
        // animations.
        rewardLogic.InitStreak();
        GameInnerCollectView.PlayAppear();
        GameInnerRewardView.PlayAppear();
        PlayPropCardAppear();
        PlaySetAppear();
        // Width is forced to 636 on each appear while the current height is kept.
        this._model.propCard.transform.sizeDelta = new Vector2(636f, _model.propCard.transform.sizeDelta.y);
        // The settings button stays hidden in tutorial level 1 and in NetEase-type levels.
        if (HGameC.tutorial.IsNowTutorLevel(1) || levelData.useType == (int)GMapLevelTypeEnum.NetEase)
        {
            _model.ButtonSet.setActive(false);
        }
        else
        {
            _model.ButtonSet.setActive(true);
        }

        // The prop card is hidden while the normal level is 1.
        _model.propCard.setActive(hme.hrole.getNormalLeveLevel() != 1);
        //延后播放，有status stop的坑
        setTimeOut(() => { _gameInnerPresetProp.StartPlayPresetProp(); }, 600);
    }

    private bool CheckHasSlot()
    {
        // A restored game answers from its saved data; a fresh one checks whether the slot item is
        // among the chosen preset props.
        if (HGameC.cardRestore.IsRestored)
        {
            return HGameC.cardRestore.CheckHasSlot();
        }

        return _gameInnerPresetProp.prePropIdList.contains(ConstData.item_slot);
    }

    protected virtual void StartPlayAppearGold()
    {
        // Both branches set the same coin value and differ only in the column layout id: 4 above
        // level 1, 2 on level 1.
        if (_scene.getGMapLevelConfig().level > 1)
        {
            HGameUI.commonColumn.ChangeToDataById(4);
            EndGameSetCoin(hme.role.getCurrency(CurrencyConst.GOLD));
        }
        else
        {
            HGameUI.commonColumn.ChangeToDataById(2);
            EndGameSetCoin(hme.role.getCurrency(CurrencyConst.GOLD));
        }
    }

    private void UnlockSkin(object args)
    {
        // Payload is an int array whose first two values select the skin config; the awesome-skin
        // panel opens only when its first unlock condition is KEY_TRON.
        int[] info = (int[])args;
        if (info != null && info.Length > 1 && GRoleSkinConfig.getG(info[0], info[1]).unlockCondition[0] == RoleSkinUnlockType.KEY_TRON)
        {
            HGameUI.awesomeSkin.Open(false, info[0], info[1]);
        }
    }

    protected override void onExit()
    {
        base.onExit();
        // Cancels the appear timer if it has not fired, so StartPlayAppear never runs on a scene
        // that was left.
        if (appearTag != -1)
        {
            clearTimeOut(appearTag);
            appearTag = -1;
        }
        // Restores column layout 2, the same one AllMoveOutAnim uses.
        HGameUI.commonColumn.ChangeToDataById(2);
        GameInnerCollectView?.Dispose();

        // The ticket object exists only if showBigTicket loaded it; its asset is unloaded with it.
        if (ticketObj != null)
        {
            ShineEngine.LoadControl.unloadOne(CardResource.GAME_TICKET_PREFABS_PATH_S);
            GameObject.Destroy(ticketObj);
            ticketObj = null;
        }
    }

    protected override void onResize()
    {
        base.onResize();
    }

    public void backtWallParent()
    {
        bottomLogic?.backToWallParent();
    }

    void OnAdFinish(object datas)
    {
        // Payload is an object array of a success flag followed by an int type.
        object[] temp = (object[])datas;
        bool isSuccess = (bool)temp[0];
        int type = (int)temp[1];
    }

    public void ShowRootUI(bool isActive)
    {
        _model.root.setActive(isActive);
        if (isActive)
        {
            // Button states are rechecked only when the root is shown.
            bottomLogic?.CheckBtnState();
        }
    }

    private void PlaySetAppear()
    {
        // Starts 200 units below the resting Y and slides up over 0.8 s.
        _model.ButtonSet.transform.anchoredPosition = new Vector3(_model.ButtonSet.transform.anchoredPosition.x, setPosY - 200, 0);
        _model.ButtonSet.transform.DOAnchorPosY(setPosY, 0.8f);
    }

    void onFunEventGroupClose(object args)
    {
        // Payload is a function id; the collect view hides only when that id maps to the
        // collection-bags function.
        if (args is int && GFunctionConfig.getFunRevertMainID((int)args) == FunctionType.CollectionBags)
        {
            GameInnerCollectView.hideCollect();
        }
    }

    void AllMoveOutAnim()
    {
        HGameUI.commonColumn.ChangeToDataById(2);
        GameInnerRewardView.PlayDisAppear();
        GameInnerCollectView.PlayDisAppear();
        bottomLogic?.DisAppearUI();
        // Move-out mirrors the appear offsets: settings 200 down, prop card 300 down.
        _model.ButtonSet.transform.DOAnchorPosY(setPosY - 200, CardResource.UI_DISAPPEAR_TIME);
        _model.propCard.transform.DOAnchorPosY(propCardPos.y - 300, CardResource.UI_DISAPPEAR_TIME);
    }

    public void allMoveOut()
    {
        HGameUI.gameInnerActivityBox.hide();
        AllMoveOutAnim();
        // Elements animate out now and are hidden 1000 ms later by LevelCompleteClose.
        setTimeOut(LevelCompleteClose, 1000);
    }

    public override bool escHide()
    {
        // Returns true only when it consumed the back action by closing the settings panel.
        if (HGameUI.setInner.isShow)
        {
            HGameUI.setInner.hide();
            return true;
        }

        return false;
    }

    private void OnTouched(object obj)
    {
        // Payload is a bool; only a true value forwards the touch to the views and ends a pending
        // board-game guide.
        bool info = (bool)obj;
        if (info)
        {
            GameInnerCollectView?.OnTouch();
            BoardGameGuideEnd();
            GameInnerRewardView?.OnTouch();
        }
    }

    void InitRewardObjPool()
    {
        /**对象池*/
        var go = new UnityEngine.GameObject("objPool");
        GGameUtils.setCusParent(go.transform, getModel().transform);
        objPool = go.transform;
        go.SetActive(false);
        // Idle pooled objects expire after 30 and are destroyed through ReleasePool.
        rewardObjPool.setExpireTime(30);
        rewardObjPool.setReleaseFunc(ReleasePool);
        // The double effect and its pool exist only on a first pass.
        if (HGameC.player.hrole.getHPartData().isFirstPass)
        {
            // The template loads asynchronously while the pool is created at once, so the pool's
            // factory depends on dropDoubleItem having arrived; PlayAnimation checks that before
            // using it.
            InitLevelDropDoubleItem();
            var dropItemDoublePoolGo = new UnityEngine.GameObject("dropItemDoublePool");
            GGameUtils.setCusParent(dropItemDoublePoolGo.transform, getModel().transform);
            dropItemDoublePoolRoot = dropItemDoublePoolGo.transform;
            dropItemDoublePoolGo.SetActive(false);
            dropItemDoublePool = new ShineEngine.ObjectPool<UnityEngine.GameObject>(CreateLevelDropDoubleItem);
            dropItemDoublePool.setReleaseFunc(ReleasePool);
            dropItemDoublePool.setExpireTime(30);
        }
    }

    private GameObject CreateLevelDropDoubleItem()
    {
        // Clones go under the hidden pool root and are named so they can be told apart in the
        // hierarchy.
        GameObject clone = GameObject.Instantiate(dropDoubleItem, dropItemDoublePoolRoot);
        clone.name = "dropDoubleItem";
        clone.transform.localScale = Vector3.one;
        return clone;
    }

    private void InitLevelDropDoubleItem()
    {
        ShineEngine.LoadControl.loadOne(GGlobal.levelDropItemDoublePrefab, () =>
        {
            // The loaded asset is parented under the model and hidden, then kept as the clone
            // template.
            GameObject go = ShineEngine.LoadControl.getAsset(GGlobal.levelDropItemDoublePrefab);
            go.transform.SetParent(getModel().transform);
            go.SetActive(false);
            dropDoubleItem = go;
        });
    }

    void ReleasePool(UnityEngine.GameObject go)
    {
        GameObject.Destroy(go);
    }

    public virtual void ContinueClick(CardNumNode cardNumNode, bool isSecNum, bool initiative)
    {
        // Falls back to the scene's config when called before onEnter has cached it.
        if (levelData == null)
        {
            levelData = HGameC.card.GetCardSceneBase().getGMapLevelConfig();
        }

        // Before the first onEnter there is no reward logic, so the click is only logged.
        if (rewardLogic == null)
        {
            ShineEngine.Ctrl.log("rewardLogic null");
            return;
        }

        rewardLogic.ContinueClick(cardNumNode, isSecNum);
    }

    public override void BreakReward()
    {
        rewardLogic?.breakReward();
    }

    public void GainReward(GStreakBonusConfig InBonus, bool InSingle)
    {
        // The treasure tool being active counts as doubling; the star is doubled when the streak
        // is single or the treasure is active.
        bool addTreasure = _scene.GetGamePropPart().getItemToolStatus(ItemConfigTID.itemTool_treasure);
        this.GainReward(addTreasure, InSingle, InBonus);
        CollectStar(InSingle || addTreasure);
    }

    protected virtual void GainReward(bool isUseDouble, bool isSame, GStreakBonusConfig InBonus)
    {
        // isDouble only affects the coin cases; the clover case uses isSame alone.
        bool isDouble = isSame || isUseDouble;
        _model.collectBag2.effect_3.setActive(false);
        int rewardType = InBonus.rewardType;

        GamePlus.utils.GamePlusLog.Instance.LogStreak();
        switch (rewardType)
        {
            case AwardType.Clover:
                {
                    // A same-suit clover streak also adds an Ace reward card.
                    if (isSame)
                    {
                        _scene.AddRewardCard1(CardPropSymbol.Ace);
                    }

                    // No doubling here: with enterRate 2 and score 10 the clover total grows by
                    // 20.
                    int add = hme.hrole.getHPartData().enterRate * GStreakRewardTypeConfig.getG(rewardType).score;
                    hme.hrole.rewardStreakClover += add;
                    GamePlus.utils.GamePlusLog.Instance.LogClover((int)hme.hrole.rewardStreakClover);
                    // Cleared at once, before the flight below lands.
                    rewardLogic.IsRewardingClover = false;
                    Vector3 worldPosition2 = this.GameInnerRewardView.GetRewardStartPos();
                    // Type 7 selects the flying icon; here the start point is taken in Reward2's
                    // local space, unlike the coin case that parents to the model.
                    GameObject cloverFlyObj2 = CreateFlyObj(7, _model.Reward2.transform, worldPosition2);
                    Vector2 endPos = _model.collectBag2.clover.transform.position;
                    // On landing it refreshes the clover text and tips, the streak progress and
                    // the target check, then plays the effect and a vibration.
                    flyToRight(cloverFlyObj2, endPos, () =>
                    {
                        GameInnerCollectView?.setCoverText();
                        hme.dispatch(PlayerEventKey.RefreshGameInnerCollectTips);
                        RefreshStreakProcess();
                        HGameC.card.GetCardSceneBase().GetGameTargetPart().waitCheckFinishTarget();
                        _model.collectBag2.effect_3.setActive(true);
                        VibrationControl.play(VibrationType.FLIP_CARD);
                    });
                    rewardLogic.RecordStreamClover();
                    break;
                }
            case AwardType.Coin1:
            case AwardType.Coin2:
            case AwardType.Coin3:
                {
                    // Example: doubled, enterRate 2 and score 10 give 2 × 2 × 10 = 40.
                    int add = (isDouble ? 2 : 1) * hme.hrole.getHPartData().enterRate * GStreakRewardTypeConfig.getG(rewardType).score;
                    hme.hrole.rewardStreakClover += add;
                    GamePlus.utils.GamePlusLog.Instance.LogClover((int)hme.hrole.rewardStreakClover);
                    rewardLogic.IsRewardingClover = false;
                    Vector3 worldPosition = this.GameInnerRewardView.GetRewardStartPos();
                    // Parented to the model, so the start point from GetRewardStartPos is read in
                    // the model's local space.
                    GameObject cloverFlyObj = CreateFlyObj(7, _model.transform, worldPosition);
                    Vector2 endPos = _model.collectBag2.clover.transform.position;
                    flyToRight(cloverFlyObj, endPos, () =>
                    {
                        GameInnerCollectView?.setCoverText();
                        hme.dispatch(PlayerEventKey.RefreshGameInnerCollectTips);
                        RefreshStreakProcess();
                        HGameC.card.GetCardSceneBase().GetGameTargetPart().waitCheckFinishTarget();
                        GameInnerCollectView?.GainRewardCardAnim();
                        _model.collectBag2.effect_3.setActive(true);
                        VibrationControl.play(VibrationType.FLIP_CARD);
                    });
                    rewardLogic.RecordStreamClover();

                    break;
                }
            case AwardType.Clubs:
            case AwardType.Spades:
                {
                    // Clubs and Spades pass the reward type straight to the scene as the card
                    // symbol and fly no clover.
                    _scene.AddRewardCard1(rewardType);
                    break;
                }
        }

        // Cleared after every reward type, including types that match no case.
        rewardLogic.IsTutorial = false;
    }

    /// <summary>
    /// Used by the star-guarantee flow; it lands with fewer refreshes than GainReward's clover
    /// path.
    /// </summary>
    private void FlyToClover(Vector3 startPos)
    {
        Vector2 endPos = _model.collectBag2.clover.transform.position;
        GameObject cloverFlyObj = CreateFlyObj(7, _model.Reward2.transform, startPos);
        flyToRight(cloverFlyObj, endPos, () =>
        {
            GameInnerCollectView?.setCoverText();
            hme.dispatch(PlayerEventKey.RefreshGameInnerCollectTips);
            GameInnerCollectView?.GainRewardCardAnim();
        });
    }

    public virtual void RefreshStreakProcess()
    {
        // The reward logic computes the progress and the reward view only displays it.
        var process = rewardLogic.GetRefreshProcess();
        GameInnerRewardView?.RefreshProcess(process);
    }

    private void flyToRight(UnityEngine.GameObject obj, Vector3 endPos, Action callback)
    {
        obj.gameObject.SetActive(true);
        // Control point 2 world units below the target, so the path dips before arriving.
        Vector3 midPos = new Vector3(endPos.x, endPos.y - 2f);
        var paraArr = CardUtility.CalculateQuadraticParameter(obj.transform.position, endPos, midPos);
        var tween = obj.transform.DOPath(paraArr, _flyToRightDuration, PathType.CatmullRom).SetEase(Ease.InSine);
        tween.onComplete = () =>
        {
            // The object is parked and returned to the pool before the callback runs, so the
            // callback must not use it.
            obj.transform.SetParent(objPool);
            rewardObjPool.back(obj);
            callback?.Invoke();
        };
    }

    public void collectStreakScore(CardBaseNode cardNumNode)
    {
        // Shows the bag first if it is hidden, so the flight has a visible target.
        if (!_model.collectBag2.item1.gameObject.activeSelf)
        {
            GameInnerCollectView?.showCollectBag();
        }

        Vector3 localposition = cardNumNode.transform.localPosition;
        UnityEngine.GameObject temp = rewardObjPool.getOne();
        temp.name = "treasure_fly";
        temp.GetOrAddComponent<ShineEngine.ImageLoader>().load(ItemConfig.get(GGlobal.itemIdTreasure).icon);
        temp.transform.SetParent(_model.transform);
        temp.transform.localScale = Vector3.one * 0.8f;
        temp.transform.localPosition = localposition;
        // End point is the sum of the Reward2, collectBag2 and collect local positions, treated as
        // one offset in the model's local space.
        Vector2 endPos = _model.Reward2.transform.localPosition + _model.collectBag2.transform.localPosition + _model.collectBag2.collect.transform.localPosition;

        Vector3[] paraArr = new Vector3[3]
        {
            localposition,
            Vector3.zero,
            endPos
        };
        Vector3 middlePos;
        middlePos.z = 0f;
        middlePos.y = localposition.y;
        // Example: start X 0 and end X 300 give a control X of 200 at the start height.
        middlePos.x = localposition.x + ((endPos.x - localposition.x) * 2f) / 3f;
        paraArr[1] = middlePos;
        var tween = temp.transform.DOLocalPath(paraArr, _flyToRightDuration, PathType.CatmullRom).SetEase(Ease.InSine);
        tween.onComplete = () =>
        {
            GameInnerCollectView?.setCollectText2();
            temp.transform.SetParent(objPool);
            rewardObjPool.back(temp);
        };
    }

    public void FlyToCollectBag(int functionID, Transform trans, bool addNum = true, float duration = 0.85f, System.Action callback = null)
    {
        // The bag is shown when nothing has been collected yet and there is no treasure score.
        if (hme.collectExchange.curCollectList.length() <= 0
            && hme.treasureHunt2.getLevelTreasureScore() == 0)
        {
            GameInnerCollectView?.showCollectBag();
        }

        if (addNum)
        {
            // With addNum false the flight plays without recording a collected item.
            hme.collectExchange.addFunctionCollectData(functionID);
        }

        GLevelDropItemConfig item = GLevelDropItemConfig.getG(functionID);

        // 飞道具的动画
        if (GGlobal.collectScattered == false)
        {
            // 兼容原有的样式
            Camera cardCamera = UnityEngine.GameObject.Find("CardCamera").GetComponent<UnityEngine.Camera>();
            // The bag's position is turned into a screen point by the UI camera and back into
            // desktop-local space by the card camera; if that fails, nothing animates and the
            // count is not refreshed.
            Vector2 screenPos = ShineEngine.UIControl.getUICameraComponent().WorldToScreenPoint(_model.collectBag2.collect.transform.position);
            Vector2 localPos = new Vector2();
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)HGameC.card.GetCardSceneBase().desktopTrans, screenPos, cardCamera, out localPos))
            {
                Vector3[] paraArr = new Vector3[3]
                {
                trans.localPosition,
                Vector3.zero,
                localPos
                };
                Vector3 middlePos;
                middlePos.z = 0f;
                middlePos.y = trans.localPosition.y;
                // Control point at the start height and the end X, which makes an arc.
                middlePos.x = localPos.x;
                paraArr[1] = middlePos;
                var tween = trans.DOLocalPath(paraArr, duration, PathType.CatmullRom).SetEase(Ease.InSine);
                tween.onComplete = () =>
                {
                    GameObject.Destroy(trans.gameObject);
                    if (callback != null)
                    {
                        callback();
                    }
                };
                // The count refresh waits for the flight time in ms, e.g. 0.85 s gives 850.
                GameInnerCollectView?.RefreshCollectNum((int)(duration * 1000f));
            }
        }
        else
        {
            // In scattered mode the incoming duration is replaced by 2000 ms, and PlayAnimation
            // receives 2 s.
            duration = 2000; // 强制动画2s
            Vector3 startPos = WorldToUIPoint(trans.position);
            Vector3 endPos = _model.collectBag2.collect.transform.position;
            // Five copies of the icon fly; only the first (i == 0) may trigger the double effect.
            int flyCount = 5;
            for (int i = 0; i < flyCount; i++)
            {
                var obj = rewardObjPool.getOne();
                obj.name = "FlyToCollectBag";
                obj.transform.SetParent(_model.transform, true);
                var imageLoader = obj.GetOrAddComponent<ShineEngine.ImageLoader>();
                string icon = hme.collectExchange.getItemIcon(functionID);
                imageLoader.isAutoNativeSpriteSize = true;
                imageLoader.spriteWidth = 100f;
                imageLoader.spriteHeigh = 100f;
                imageLoader.load(icon);
                PlayAnimation(functionID, imageLoader.image, duration * 0.001f, startPos, endPos, false, i == 0);
            }

            GameInnerCollectView?.RefreshCollectNum((int)duration);
        }
    }

    private void FlyToCollectBag2(int funcID, Vector3 start, int index)
    {
        PlayCollectAnim(start, funcID, index);
    }

    /// <summary>
    /// Converts a world point through the main camera to the screen, then into world space through
    /// the UI root canvas camera, and keeps the root's Z; it needs Camera.main and a canvas with a
    /// worldCamera.
    /// </summary>
    private Vector3 WorldToUIPoint(Vector3 worldPosition)
    {
        Vector3 screenPos = Camera.main.WorldToScreenPoint(worldPosition);
        var rootGo = ShineEngine.UIControl.getUIRoot();
        var rootCompoonent = rootGo.GetComponent<Canvas>();
        Vector3 localWorldPosition = rootCompoonent.worldCamera.ScreenToWorldPoint(screenPos);
        return new Vector3(localWorldPosition.x, localWorldPosition.y, rootCompoonent.GetComponent<RectTransform>().anchoredPosition3D.z);
    }

    /// <summary>
    /// Here duration is already in ms; num icons fly from the model's centre with the wider wild
    /// spread.
    /// </summary>
    public void FlyToCollectBag2(int functionID, int num, string name, string icon, int duration)
    {
        if (!_model.collectBag2.item1.gameObject.activeSelf)
        {
            GameInnerCollectView?.showCollectBag();
        }

        Vector3 startPos = _model.transform.position;
        Vector3 endPos = _model.collectBag2.collect.transform.position;
        for (int i = 0; i < num; i++)
        {
            var obj = rewardObjPool.getOne();
            obj.name = name;
            obj.transform.SetParent(_model.transform, true);
            var imageLoader = obj.GetOrAddComponent<ShineEngine.ImageLoader>();
            imageLoader.isAutoNativeSpriteSize = true;
            imageLoader.spriteHeigh = 100f;
            imageLoader.spriteWidth = 100f;
            imageLoader.load(icon);
            PlayAnimation(functionID, imageLoader.image, duration * 0.001f, startPos, endPos, true, i == 0);
        }

        GameInnerCollectView?.RefreshCollectNum(duration);
    }

    /// <summary>
    /// A three-phase sequence; for a duration of 2 s, phase one lasts 1.2 s (fade, scale and rise
    /// in 0.24 s), phase two bounces down from 0.24 s for 0.96 s, and phase three flies to the end
    /// from 1.4 s for 0.6 s.
    /// </summary>
    void PlayAnimation(int functionID, UnityEngine.UI.Image image, float duration, Vector3 startPosition, Vector3 endPosition, bool isWild, bool playDouble = false)
    {
        float minRandomOffSetX = -5;
        float maxRandomOffSetX = 5;
        float minRandomOffSetY = 0.5f;
        float maxRandomOffSetY = 1.5f;
        float jumpHeight = 3f;
        // Non-wild icons use a narrower sideways spread and a smaller rise and drop.
        if (!isWild)
        {
            minRandomOffSetX = -3;
            maxRandomOffSetX = 3;
            minRandomOffSetY = 0.3f;
            maxRandomOffSetY = 1.3f;
            jumpHeight = 1.5f;
        }

        image.transform.position = startPosition;
        image.transform.localScale = Vector3.one * 0.5f;
        // Starts fully transparent at half scale, then fades in during the first sub-stage.
        image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
        Sequence sequence = DOTween.Sequence();
        //第一阶段 跳跃性偏移
        float stage1Duration = duration * 0.6f;
        float subStageDuration1 = stage1Duration * 0.2f;
        float offsetX = startPosition.x + ShineEngine.MathUtils.randomRangeF(minRandomOffSetX, maxRandomOffSetX);
        sequence.Append(image.transform.DOMoveX(offsetX, stage1Duration).SetEase(Ease.Linear));
        sequence.Insert(0, image.transform.DOScale(Vector3.one * 0.8f, subStageDuration1));
        sequence.Insert(0, image.DOFade(1, subStageDuration1));
        float offsetY = startPosition.y + ShineEngine.MathUtils.randomRangeF(minRandomOffSetY, maxRandomOffSetY);
        sequence.Insert(0, image.transform.DOMoveY(offsetY, subStageDuration1).SetEase(Ease.OutCubic));
        //第二阶段 下落彩带滚动
        float subStage2Delay = stage1Duration * 0.2f;
        float subStageDuration2 = stage1Duration - subStage2Delay;
        // Drops by jumpHeight below the raised height with a bounce.
        sequence.Insert(subStage2Delay, image.transform.DOMoveY(offsetY - jumpHeight, subStageDuration2).SetEase(Ease.OutBounce));
        sequence.Insert(subStage2Delay, image.transform.DOScale(Vector3.one * 1, subStageDuration2).SetEase(Ease.InOutBounce));
        //第三阶段 缩小飞到对应位置
        float stage3Delay = duration * 0.7f;
        float subStageDuration3 = duration - stage3Delay;
        sequence.Insert(stage3Delay, image.transform.DOMoveX(endPosition.x, subStageDuration3).SetEase(Ease.OutQuint));
        sequence.Insert(stage3Delay, image.transform.DOMoveY(endPosition.y, subStageDuration3));
        sequence.Insert(stage3Delay, image.transform.DOScale(Vector3.one * 0.8f, subStageDuration3));
        // Applies only to the first icon, once the template has loaded, on a first pass and when
        // the function's first-win rate is above 1.
        if (playDouble && dropDoubleItem != null && hme.hrole.getHPartData().isFirstPass && GLevelDropItemConfig.GetFirstWinPointsRate(functionID) > 1)
        {
            ShineEngine.TimeDriver.instance.setTimeOut(() =>
            {
                CheckPlayDouble(functionID, image.transform.position, endPosition);
            }, (int)((subStageDuration3 - 0.1f) * 1000));
        }

        // The icon is returned to the pool when the whole sequence ends.
        sequence.Play().onComplete = () =>
        {
            image.transform.SetParent(objPool);
            rewardObjPool.back(image.gameObject);
        };
    }

    private void CheckPlayDouble(int functionID, Vector3 start, Vector3 end)
    {
        PlayDoubleAnimation(start, end);
    }

    private void PlayDoubleAnimation(Vector3 start, Vector3 end)
    {
        // Control point halfway between start and end, lowered by 5.
        Vector3 midPos = end / 2f + start / 2f + new Vector3(0, -5);
        Vector3[] paraArr = CardUtility.CalculateQuadraticParameter(start, end, midPos);
        List<Vector3> posList = new List<Vector3>();
        // Samples four points at indices 6, 8, 10 and 12 of the computed path, so the path must
        // hold at least 13 points.
        posList.Add(paraArr[6]);
        posList.Add(paraArr[8]);
        posList.Add(paraArr[10]);
        posList.Add(paraArr[12]);
        for (int i = 0; i < posList.Count; i++)
        {
            Vector3 pos = posList[i];
            GameObject go = dropItemDoublePool.getOne();
            // A missing pooled object only skips that point.
            if (go == null) continue;
            // Point i appears after i × 100 + 1 ms (1, 101, 201, 301) and goes back to the pool
            // 2000 ms after it appears.
            ShineEngine.TimeDriver.instance.setTimeOut(() =>
            {
                // The CanvasGroup alpha is set back to 0 on every reuse.
                go.GetComponentInChildren<CanvasGroup>().alpha = 0;
                go.SetActive(true);
                go.transform.SetParent(_model.transform, true);
                go.transform.position = pos;
                go.transform.localScale = Vector3.one;
                go.SetActive(true);
                ShineEngine.TimeDriver.instance.setTimeOut(() =>
                {
                    go.transform.SetParent(dropItemDoublePoolRoot);
                    dropItemDoublePool.back(go);
                }, 2000);
            }, i * 100 + 1);
        }
    }

    protected virtual void CollectStar(bool isDouble)
    {
        // Does nothing while the streak star is hidden.
        if (_model.Reward2.streak_star.gameObject.activeSelf)
        {
            var sourceStarGo = _model.Reward2.streak_star.gameObject;
            var starGo = rewardObjPool.getOne();
            var imgUI = starGo.GetOrAddComponent<ShineEngine.ImageLoader>();
            // Rank points are added, and the rank icon loaded, only when the streak-rank activity
            // can be joined.
            if (hme.hactivity.checkCanJoinActivityForG(HPropActivityConstData.STREAK_RANK_ID))
            {
                hme.hrole.rewardStreakRankPoints += rewardLogic.getStarCount(isDouble);
                imgUI.load(GItemConfig.getG(GGlobal.streakRankItemId).icon);
            }

            if (!_model.collectBag2.item1.gameObject.activeSelf)
            {
                GameInnerCollectView?.showCollectBag();
            }

            GameInnerCollectView?.setCollectText2();
            starGo.transform.SetParent(_model.Reward2.transform);
            starGo.transform.localScale = Vector3.one;
            // The star starts at its source position offset by the background, in Reward2's local
            // space.
            starGo.transform.localPosition = sourceStarGo.transform.localPosition + _model.Reward2.Bg.transform.localPosition;
            starGo.gameObject.SetActive(true);
            // End point is the sum of the collectBag2, item1 and collect local positions, and the
            // control point sits 200 below it.
            Vector2 endPos = _model.collectBag2.transform.localPosition + _model.collectBag2.item1.transform.localPosition + _model.collectBag2.collect.transform.localPosition;
            Vector3 midPos = new Vector3(endPos.x, endPos.y - 200);
            Vector3[] paraArr = CardUtility.CalculateQuadraticParameter(starGo.transform.localPosition, endPos, midPos);
            var tween = starGo.transform.DOLocalPath(paraArr, _flyToRightDuration, PathType.CatmullRom).SetEase(Ease.InSine);
            tween.onComplete = () =>
            {
                starGo.transform.SetParent(objPool);
                rewardObjPool.back(starGo);
            };
        }
    }

    private GameObject CreateFlyObj(int rewardType, Transform parent, Vector3 startPos)
    {
        // Type 7 is the only value passed by this class's callers.
        string icon = GStreakRewardTypeConfig.getG(rewardType).icon;
        return CreateFlyObj(icon, parent, startPos);
    }

    private GameObject CreateFlyObj(string icon, Transform parent, Vector3 startPos, bool setNativeSize = false)
    {
        GameObject obj = rewardObjPool.getOne();
        obj.name = "FlyItem";
        obj.GetOrAddComponent<UnityEngine.UI.Image>();
        var imageLoader = obj.GetOrAddComponent<ShineEngine.ImageLoader>();
        imageLoader.load(icon);
        // Native sizing is off unless requested.
        if (setNativeSize)
        {
            imageLoader.image.SetNativeSize();
        }
        obj.transform.SetParent(parent);
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = startPos;
        return obj;
    }

    protected virtual void HideCloverTipAnim()
    {
        GameInnerRewardView?.HideCloverTipAnim();
        // Both the reward view's tip and the wild card's jump are reset together.
        hideWildCloverTipAnim();
    }

    public void breakRewardTip()
    {
        GameInnerRewardView?.BreakRewardTip();
        // The progress is refreshed after the break, so the view shows the reset streak.
        RefreshStreakProcess();
        HideCloverTipAnim();
    }

    public virtual void TriggerStreak()
    {
        // A one-time streak guide that never fires on level 1 and only while the reward panel is
        // visible; the saved counter is raised from 0 to 1 so it does not fire again.
        if (levelData.level != 1)
        {
            int guideStreak = Convert.ToInt32(HGameC.player.hsystem.getKeepString(ConstData.GUIDE_STREAK));
            if (guideStreak == 0 && _model.Reward2.gameObject.activeSelf)
            {
                GameC.guide.triggerEvent(GuideConditionConfig.guideStreakOk);
                HGameC.player.hsystem.saveKeepStringOffLine(ConstData.GUIDE_STREAK, (++guideStreak).ToString());
            }
        }

        HideCloverTipAnim();
    }

    /// <summary>
    /// Each card starts at the reward start point at scale 0.4 and turned 180°, then flies to its
    /// spare end position, turns to 0° and grows to 1.2 × the bottom scale before settling at the
    /// bottom scale in the last 0.1 s.
    /// </summary>
    public void MoveRewardCard(CardBaseNode[] rewardCards, UnityEngine.Transform parentTrans)
    {
        for (int i = 0; i < rewardCards.Length; i++)
        {
            var node = rewardCards[i];
            node.setParent(parentTrans, true);
            node.transform.localPosition = GameInnerRewardView.GetRewardStartPos();
            node.transform.localScale = Vector3.one * 0.4f;
            node.transform.localRotation = Quaternion.Euler(0, 0, 180);
            node.transform.SetAsLastSibling();
            Vector3 startVec = node.transform.localPosition;
            // Target is the spare end position raised by the reward offset, then scaled by the
            // bottom scale.
            Vector3 endVec = (node.spareEndPos + new Vector3(0, CardResource.NUM_CARD_REWARD_POS_Y)) * CardResource.cardBottomScale;
            // A random control point left of and below the start gives each card a different arc.
            Vector3 middleVec = new Vector3(startVec.x - UnityEngine.Random.Range(0, MonoSingleton<CardParams>.Instance.streak2SpareMoveRandom),
                node.spareEndPos.y - UnityEngine.Random.Range(0, MonoSingleton<CardParams>.Instance.streak2SpareMoveRandom));
            Vector3[] paraArr = CardUtility.CalculateQuadraticParameter(startVec, endVec, middleVec);
            // Scaling ends 0.1 s before the path so the final shrink fits inside the flight time.
            float scaleTime = MonoSingleton<CardParams>.Instance.streak2SpareTime1 - 0.1f;
            Sequence sequence = DOTween.Sequence();
            sequence.Insert(0, node.transform.DOLocalPath(paraArr, MonoSingleton<CardParams>.Instance.streak2SpareTime1, PathType.Linear).SetEase(MonoSingleton<CardParams>.Instance.streak2Spare1Ease));
            sequence.Insert(0, node.transform.DOScale(Vector3.one * CardResource.cardBottomScale * 1.2f, scaleTime));
            sequence.Insert(0, node.transform.DOLocalRotate(new Vector3(0, 0, 0), MonoSingleton<CardParams>.Instance.streak2SpareTime1, RotateMode.FastBeyond360));
            sequence.Insert(scaleTime, node.transform.DOScale(Vector3.one * CardResource.cardBottomScale, 0.1f));
        }
    }

    void SelectRoleSkinCallback(object typeObj)
    {
        GameInnerRewardView?.SelectRoleSkinCallback(typeObj);
    }

    void OnSelectExperienceRoleSkin(object typeObj)
    {
        GameInnerRewardView?.SelectRoleSkinCallback(typeObj, true);
    }

    private void RefreshCurrency(object args)
    {
        // Payload is a currency type id.
        switch ((int)args)
        {
            case (int)CurrencyType.GOLD:
                {
                    // While delayRefreshCoin is running, as onAddGold sets it, gold changes do not
                    // update the displayed coin.
                    if (hme.hrole.delayRefreshCoin.isOver())
                    {
                        EndGameSetCoin(hme.role.getCurrency(1));
                    }
                    break;
                }
            case (int)CurrencyType.PEACH:
                {
                    GamePlus.Analysis.EventTracker.Instance().Add("after_peach_num", hme.role.getCurrency(14)).LogEvent("peach_change");
                    break;
                }
        }
    }

    public void EndGameSetCoin(long coins)
    {
        // Displayed coins exclude the cost of the bought preset props; the value is recorded as
        // command 2 after casting to int.
        coins -= hme.store.buyPrePropCost();
        HGameC.cardRecord.RecordCommand(hotfix.CardRecordCommandType.GameInnerUIData, 2, (int)coins);
    }

    public void OnGoldClick()
    {
        if (_scene == null)
        {
            return;
        }

        bool isInWinPack = Tripeaks.Utils.WinManager.Instance.isInWins(HGameUI.shop.id);
        // The shop is blocked only when it is disabled and sits inside a win pack.
        if (!_isOpenShop && isInWinPack)
        {
            return;
        }

        // The shop opens only when online; otherwise the click is ignored.
        if (hme.hsystem.checkOnline())
        {
            _scene?.OpenOtherUI();
            HGameC.tutorial.func_HideNewDialog();
            GetMoreCardTool().addFiveActionLog(HGameInnerBottomUILogic.AddFiveActionType.Shop);

            HGameUI.shop.Open2(false, ConstData.shopParams1);
        }
    }

    private void shopOpen(bool isSub)
    {
        _scene?.OpenOtherUI();
        HGameC.tutorial.func_HideNewDialog();
        GetMoreCardTool().addFiveActionLog(HGameInnerBottomUILogic.AddFiveActionType.Shop);
        HGameUI.shop.Open(isSub);
    }

    public void onAddGold(Vector3 InStarPos, int gold, string reason)
    {
        // Returns before animating when the model or the coin effect is missing.
        GameObject _effectGold = ShineEngine.LoadControl.getAsset(ConstData.PATH_EFF_COIN);
        if ((_model == null) || (_model.transform == null) || (_effectGold == null))
        {
            return;
        }

        _effectGold.transform.SetParent(_model.transform);
        _effectGold.transform.localPosition = InStarPos;
        _effectGold.transform.localScale = Vector3.one;
        // Waypoints run from the start to the gold counter through a point halfway between them,
        // lowered by 200.
        Vector3[] wayPoints = new Vector3[3]
        {
            InStarPos,
            (HGameUI.commonColumn.GetGoldPos() + InStarPos) * 0.5f + new Vector3(0, -200, 0),
            HGameUI.commonColumn.GetGoldPos()
        };
        _effectGold.transform.DOLocalPath(wayPoints, 1.1f, PathType.CatmullRom).OnComplete(() =>
        {
            GameObject.Destroy(_effectGold);
            AddDynamicGold(null);
        });
        // 推图不进行的金币回调过程
        if (levelData.useType != 4)
        {
            // Restarted before crediting, so RefreshCurrency skips the display update while the
            // coin flight plays.
            hme.hrole.delayRefreshCoin.reStart();
            hme.hrole.offlineAddGold(gold, reason);
        }
    }

    private void InitPropCardUI()
    {
        matchRightScale();
        sortUnLockProps = new ShineEngine.SList<GGameItemSortConfig>();
        GItemConfig item = null;
        // An entry is kept only if its item is unlocked at the current level and is the wild item;
        // a sort id of 2 also needs the item in the bag.
        for (int i = 0; i < sortProps.Count; i++)
        {
            item = GItemConfig.getG(sortProps[i].itemId);
            if (item.limitGameLevel <= hme.hrole.getCurLevelLevel2() && item.id == ConstData.item_wild)
            {
                if (sortProps[i].id != 2 || hme.hbag.getContainer().getItemNum(sortProps[i].itemId) > 0)
                {
                    sortUnLockProps.add(sortProps[i]);
                }
            }
        }
        RefreshPropList();
    }

    private void matchRightScale()
    {
        // Cancels the bottom scale and applies the hand scale: bottom 0.8 and hand 1 give 1.25.
        float rightScale = 1f / CardResource.cardBottomScale * _scene.handScale;
        _model.propCard.transform.localScale = Vector3.one * rightScale;
    }

    private void PlayPropCardAppear()
    {
        float posX = propCardPos.x;
        // Without a slot the card sits 205 left of its base; it rises from 300 below in 0.8 s.
        if (!CheckHasSlot())
        {
            posX -= 205f;
        }
        _model.propCard.transform.anchoredPosition = new Vector3(posX, propCardPos.y - 300, 0);
        _model.propCard.transform.DOAnchorPosY(propCardPos.y, 0.8f);
    }

    public void RefreshPropList()
    {
        // Only the first unlocked entry is shown, in the wild card's grid.
        InitPropCards(_model.propCard_wild as UIElement_propCard, 0);
    }

    public void refreshWildFree(bool isFree)
    {
        _model.propCard_wild.buy.setActive(!isFree);
    }

    public void setPlayUndoFree(bool isFree)
    {
        bottomLogic?.SetPlayUndoFree();
    }

    protected virtual void InitPropCards(UIElement_propCard grid, int index)
    {
        // An empty list leaves the grid as it is.
        if (sortUnLockProps.Count <= index)
        {
            return;
        }

        int itemId = sortUnLockProps.get(index).itemId;
        _wildPropTool.InitPropCards(itemId);
    }

    void OnServerPurchased(object datas)
    {
        // Counts purchases in the level and records the price for the current OS before logging.
        TriPeaks.UI.PlayerUtil.levelChargeNum++;
        ChargeResultData datasT = (ChargeResultData)datas;
        GRmbShopConfig config = GRmbShopConfig.getG(datasT.goodId);
        GetMoreCardTool().setAddFiveCostDollar(Tripeaks.Utils.OsUtil.IsIos() ? config.iosPrice : config.androidPrice);
        GetMoreCardTool().addFiveShowLog();
        if (datasT.isValid)
        {
            // The paid flag is saved only for a valid purchase.
            HGameC.playerSave.setString(ConstData.GAME_PAID, "true");
        }
    }

    private void OnBagChange(object obj)
    {
        // Removes the first sort-id-2 entry that has run out; the loop stops at once because
        // removal shifts the indices.
        for (int i = 0; i < sortUnLockProps.length(); i++)
        {
            if (sortUnLockProps[i] != null && sortUnLockProps[i].id == 2)
            {
                if (hme.hbag.getBagNumByItemId(sortUnLockProps[i].itemId) <= 0)
                {
                    sortUnLockProps.remove(i);
                    break;
                }
            }
        }

        RefreshPropList();
        // The scene may be missing when the bag changes outside a level.
        if (_scene != null)
        {
            _scene.checkFreeAdd5Enough();
        }

        if (bottomLogic != null)
        {
            GetMoreCardTool().RefreshMoreCard();
            bottomLogic?.showFreeBtn();
        }
    }

    public void showWildCloverTipAnim()
    {
        if (bottomLogic != null && !bottomLogic.IsNoCardEffect)
        {
            _model.propCard_wild.gameObject.GetComponent<Animator>().SetTrigger("jump");
        }
    }

    public void hideWildCloverTipAnim()
    {
        _model.propCard_wild.gameObject.GetComponent<Animator>().SetTrigger("idle");
    }

    public virtual void LevelCompleteClose()
    {
        // Hides the settings, prop card, slot parts and bottom bar at level end.
        _model.ButtonSet.setActive(false);

        _model.propCard.setActive(false);
        _model.slot_slotCard.setActive(false);
        _model.slot_body.setActive(false);
        _model.slot_mouth.setActive(false);
        _model.BottomAll.setActive(false);
    }

    public Vector3 getSlotPosition()
    {
        // Slot card position as the sum of the slot's and the slot card's local positions.
        return _model.slot.transform.localPosition + _model.slot_slotCard.transform.localPosition;
    }

    private void initSlotCardUI()
    {
        // Each level starts with the slot hidden and the scene's slot released.
        showSlot(false);
        _scene.disposeSlot();
        // Vertical levels use their own scale; other levels use the card bottom scale.
        if (levelData.cardSceneType == MapTypeConfig.VERTICAL_GAME)
        {
            _model.slot.transform.localScale = Vector3.one * ConstData.VerticleGameScale;
        }
        else
        {
            _model.slot.transform.localScale = Vector3.one * CardResource.cardBottomScale;
        }
    }

    void onSlotClick()
    {
        _scene.onSlotClick(true);
    }

    public void showSlot(bool needSlot)
    {
        // Ignored before init, when the model elements are not yet wired.
        if (!inited)
        {
            return;
        }

        if (needSlot)
        {
            _model.slot_body.setActive(true);
            _model.slot_slotCard.setActive(true);
            _model.slot_mouth.setActive(true);
        }
        else
        {
            _model.slot_body.setActive(false);
            _model.slot_slotCard.setActive(false);
            _model.slot_mouth.setActive(false);
        }
    }

    public void CompleteInnerShow()
    {
        // Only the first call per level reaches the scene and dispatches the event.
        if (_completeInnerShow)
        {
            return;
        }
        _completeInnerShow = true;
        _scene.gameInnerCompleted();
        HGameC.player.dispatch(PlayerEventKey.LevelAllStartComplete);
        if (BaseSetting.needNewHand)
        {
            GameC.guide.triggerEvent(GuideConditionConfig.GameNewbieStartOver, HGameC.player.hrole.getCurLevelLevel2());
        }
    }

    private void WhenUIOpen(object InId)
    {
        // The pig pauses whenever any UI opens and resumes when any UI closes.
        Singleton<FlyPigController>.Instance.pausePig(flyPigObj);
    }

    private void WhenUIClose(object InId)
    {
        Singleton<FlyPigController>.Instance.playPig(flyPigObj);
    }

    private void SetPigType()
    {
        // Priority: a high-eCPM ad gives a video-gold pig; otherwise enterRate above 1 gives a
        // coin pig; otherwise a wild-card pig.
        if (HGameC.playerUtil.isHighEcpmAd)
        {
            ShineEngine.Ctrl.localLog("高ecpm广告, 激励视频");
            _pigType = FlyPigController.FlyPigType.HighVideoGold;
            _pigAdType = AdReason.reasonOfflineMaster;
        }
        else if (hme.hrole.getHPartData().enterRate > 1)
        {
            ShineEngine.Ctrl.localLog("非高ecmp, 金币");
            _pigType = FlyPigController.FlyPigType.NormalGold;
            _pigAdType = AdReason.reasonOfflineSlave;
        }
        else
        {
            ShineEngine.Ctrl.localLog("非高ecmp, 黑红万能牌");
            _pigType = FlyPigController.FlyPigType.NotHighVideoWild;
            _pigAdType = AdReason.reasonOfflineRenew;
        }
    }

    public void SetPlayBackPigType(int pigType, int pigAdType)
    {
        // Playback sets the recorded type and reason directly instead of recomputing them.
        _pigType = (FlyPigController.FlyPigType)pigType;
        _pigAdType = pigAdType;
    }

    public void pigPreTrigger()
    {
        if (!inited)
        {
            return;
        }

        SetPigType();
        // The pig flies only when online and an ad for its reason is available.
        if (hme.hsystem.checkOnline(false) && HGameC.playerUtil.AdAvalible(_pigAdType))
        {
            flyPig();
        }
        else
        {
            HGameC.player.log(LogType.GAME_INNER, "无广告 小猪飞不出来", _pigType);
        }
    }

    public void flyPig()
    {
        // Recorded as command 1 with type and reason, so playback can rebuild the pig.
        HGameC.cardRecord.RecordCommand(hotfix.CardRecordCommandType.FlyPig, 1, (int)_pigType, _pigAdType);
        Singleton<FlyPigController>.Instance.creatPig(pigObj =>
        {
            flyPigObj = pigObj;
            pigObj.transform.GetComponent<ShineEngine.PointerBehaviour>().onClick = onPigClick;
            Singleton<FlyPigController>.Instance.flyPig(flyPigObj);
            Singleton<FlyPigController>.Instance.setPigAnimation(flyPigObj, _pigType);
            // All three pig types take the same branch: the flight counts only as a pre-trigger,
            // and the trigger flag is cleared.
            switch (_pigType)
            {
                case FlyPigController.FlyPigType.NormalGold:
                case FlyPigController.FlyPigType.HighVideoGold:
                case FlyPigController.FlyPigType.NotHighVideoWild:
                    HGameC.player.log(LogType.GAME_INNER, "小猪飞只是预触发 ，不算触发小猪!!!!", _pigType);
                    HGameC.playerSave.setBool(ConstData.RAN_VIDEO_REWARD_PRE_TRIGGER, false);
                    GamePlus.Analysis.EventTracker.Instance().LogEvent("fly_randomPig");
                    GamePlus.manager.SdkMnager.AdsSup.LogEntrance(_pigAdType);
                    break;
            }
        }, _model.transform);
    }

    public void onPigClick()
    {
        HGameC.player.log(LogType.GAME_INNER, "点击小猪，类型: ", _pigType);
        Singleton<FlyPigController>.Instance.pausePig(flyPigObj);
        GMainC.audio.stopUISound();
        // During playback the click only pauses the pig and stops the UI sound; nothing is
        // recorded or rewarded.
        if (HGameC.cardRecord.IsPlayBack)
        {
            return;
        }

        HGameC.cardRecord.RecordCommand(hotfix.CardRecordCommandType.FlyPig, 2);
        switch (_pigType)
        {
            // The wild pig plays its ad directly if one is available, and the reward comes through
            // normalPigAdReward.
            case FlyPigController.FlyPigType.NotHighVideoWild:
                normalClick();
                GamePlus.Analysis.EventTracker.Instance().Add("pig_type",
                    _pigType).Add("coin_num", _pigRewardCoin).LogEvent("randomPig_result_Ad");
                if (HGameC.playerUtil.AdAvalible(_pigAdType))
                {
                    GamePlus.manager.SdkMnager.AdsSup.ShowAd(_pigAdType, (result) =>
                    {
                        ShineEngine.Ctrl.localLog("红黑万能牌广告 播放结果 " + result.ToString());
                    });
                }
                break;
            case FlyPigController.FlyPigType.NormalGold:
            case FlyPigController.FlyPigType.HighVideoGold:
                normalClick();
                int getAdTimes = hme.advertise.GetAdPlayTimes(_pigAdType);
                // Coin reward grows with the ads already watched: base 100 and step 50 after 2 ads
                // give 200.
                _pigRewardCoin = GGlobal.ranVideoRewardVideoRate[0] + GGlobal.ranVideoRewardVideoRate[1] * getAdTimes;
                // Online is checked again at click time; if the player went offline after the
                // flight, no ad panel opens.
                if (hme.hsystem.checkOnline(false))
                {
                    GamePlus.Analysis.EventTracker.Instance().Add("pig_type",
                        _pigType).Add("coin_num", _pigRewardCoin).LogEvent("randomPig_result_Ad");
                    HGameUI.pigAd.Open(false, _pigRewardCoin, _pigAdType);
                }
                else
                {
                    ShineEngine.Ctrl.log("飞小猪时可以看，点击时不可以看");
                }

                break;
        }
    }

    void normalClick()
    {
        HGameC.playerSave.setBool(ConstData.RAN_VIDEO_REWARD_SUCCESS, true);
        GamePlus.Analysis.EventTracker.Instance().LogEvent("click_randomPig");
    }

    public void normalPigAdReward()
    {
        // Recorded as command 3, then the scene creates the colour wild prop through the pig path.
        HGameC.cardRecord.RecordCommand(hotfix.CardRecordCommandType.FlyPig, 3);
        _scene.genCardProp(ConstData.item_wildColor).onUseWatchPig();
    }

    public void addPigAdCoin()
    {
        // Recorded as command 4 with the coin amount before the gold display updates.
        HGameC.cardRecord.RecordCommand(hotfix.CardRecordCommandType.FlyPig, 4, _pigRewardCoin);
        AddDynamicGold(null);
    }

    public void NotEnoughGoldInner(bool isSub = false)
    {
        shopOpen(isSub);
    }

    public void setLevelGuiding(bool value)
    {
        // Turning guiding on is ignored once the inner show has completed; turning it off is
        // ignored when it is not on.
        if (value && _completeInnerShow)
        {
            return;
        }
        if (!value && !_levelGuiding)
        {
            return;
        }

        _levelGuiding = value;
        // Only an on-to-off change schedules the preset-prop flight, 850 ms later.
        if (!_levelGuiding)
        {
            setTimeOut(_gameInnerPresetProp.playPropFly, 850);
        }
    }

    public void AfterPresetPropFlyEnd()
    {
        // The start animation plays only for a fresh game with no big ticket and an animation to
        // show; either way the PK check then runs and leads to AnimBack.
        if (!HGameC.cardRestore.IsRestored && Singleton<GameBigTicketControl>.Instance.GameTicket == null && CheckHasGameStarAnimation())
        {
            PlayGameStartAnimation(() =>
            {
                CheckPk(AnimBack);
            });
        }
        else
        {
            CheckPk(AnimBack);
        }

        if (HGameC.cardRestore.IsRestored)
        {
            _scene.GameStartPlayDone();
        }

        // With a ticket, clicks stay off until continueBigTicket.
        if (Singleton<GameBigTicketControl>.Instance.GameTicket == null)
        {
            // 小票不会break,在用户点击后恢复点击
            _scene.allclickEnable(true, true);
        }

        // Runs right away, not after the start animation or PK panel finish.
        CompleteInnerShow();
    }

    private void AnimBack()
    {
        _scene.handStartFlipAnim(false);
        // With a ticket, the activity drop waits for the ticket; otherwise the board-game guide
        // runs first.
        if (Singleton<GameBigTicketControl>.Instance.GameTicket != null)
        {
            showBigTicket(ShowActivityBoxDropBeforeLevel);
        }
        else
        {
            BoardGameLevelStartGuide(() =>
            {
                ShowActivityBoxDropBeforeLevel();
            });
        }
    }

    public int GetPropItemCount()
    {
        return _gameInnerPresetProp.GetPropItemCount();
    }

    void setPresetPropTimeOut(System.Action func, int delay)
    {
        // Passed to the preset prop at init so its delays run on this UI's timers.
        setTimeOut(func, delay);
    }

    public void SetPresetVisible(int i, Vector2 pos)
    {
        _gameInnerPresetProp.SetPresetVisible(i, pos);
    }

    private void showBigTicket(Action callback = null)
    {
        // Masks the presets and disables clicks while the ticket prefab loads.
        GameC.guide.triggerEvent(GuideConditionConfig.BigTicketAfterFlyPreset);
        _gameInnerPresetProp.showMask();
        _scene.allclickEnable(false, false);
        ShineEngine.LoadControl.loadOne(CardResource.GAME_TICKET_PREFABS_PATH_S, () =>
        {
            ticketObj = ShineEngine.LoadControl.getAsset(CardResource.GAME_TICKET_PREFABS_PATH_S);
            GGameUtils.setCusParent(ticketObj.transform, _model.transform);
            ticketObj.transform.Find("Text_word").gameObject.SetActive(true);
            ticketObj.transform.Find("Text_click").gameObject.SetActive(false);
            // Shows the ticket count as x followed by the number.
            ticketObj.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x" + Singleton<GameBigTicketControl>.Instance.GameTicket.num.ToString();
            var iconImg = ticketObj.transform.Find("Image_icon").GetComponent<ShineEngine.ImageLoader>();
            ShineEngine.GViewUtils.SetImageItemHeight(iconImg, 170f, false);
            iconImg.load(Singleton<GameBigTicketControl>.Instance.getIcon());
            ticketObj.transform.Find("Text_word").GetComponent<UnityEngine.UI.Text>().text = Singleton<GameBigTicketControl>.Instance.getStartTip();
            // When the tutorial holds the ticket, it stays until something calls
            // continueBigTicket.
            if (HGameC.tutorial.GetIsStopBigTicket())
            {
                return;
            }

            setTimeOut(() =>
            {
                continueBigTicket(callback);
            }, 2000);
        }, -1);
    }

    public void continueBigTicket(Action callback = null)
    {
        // Clicks, the preset mask and the board-game guide are handled before the null check, so
        // they happen even when no ticket object exists.
        _scene.allclickEnable(true, true);
        _model.PresetProp.setActive(false);
        BoardGameLevelStartGuide(callback);
        if (ticketObj == null)
        {
            return;
        }

        ticketObj.transform.Find("Text_word").gameObject.SetActive(false);
        _scene.showBigTicket(ticketObj);
    }

    public void SetTicketMaskActive(bool active)
    {
        _gameInnerPresetProp.SetTicketMaskActive(active);
    }

    void OnGuideStart(object obj)
    {
        // Card clicks follow the disableCard guide: off when it starts, on when it completes.
        if ((int)obj == GuideConditionConfig.disableCard)
        {
            _scene.setEnableCardClick(false);
        }
    }

    void OnGuideComplete(object obj)
    {
        if ((int)obj == GuideConditionConfig.disableCard)
        {
            _scene.setEnableCardClick(true);
        }
    }

    void BoardGameLevelStartGuide(System.Action callback)
    {
        // Only board-game levels mark stage 1 and trigger the start guide; the callback runs for
        // every level type.
        if (levelData.useType == (int)GMapLevelTypeEnum.BoardGameHook)
        {
            _boardGameLevelIndex = 1;
            GameC.guide.triggerEvent(GuideConditionConfig.BoardGameStart);
        }

        if (callback != null)
        {
            callback();
        }
    }

    public void BoardGameLevelEndGuide()
    {
        if (levelData.useType == (int)GMapLevelTypeEnum.BoardGameHook)
        {
            // With no spare cards left, undo and more-card are hidden.
            if (_scene.SpareList.Count <= 0)
            {
                bottomLogic?.HideUndoAndMoreCard();
            }

            _boardGameLevelIndex = 2;
            GameC.guide.triggerEvent(GuideConditionConfig.BoardGameEnd);
        }
    }


    private void BoardGameGuideEnd()
    {
        // A pending start or end guide is finished on touch; after the end guide, target step 1 is
        // also completed.
        if (_boardGameLevelIndex != 0)
        {
            GameC.guide.triggerEvent(GuideConditionConfig.BoardGameGuideEnd);
            if (_boardGameLevelIndex == 2)
            {
                _scene.GetGameTargetPart().completeStep(1);
            }

            _boardGameLevelIndex = 0;
        }
    }

    public void OpenStarGuaranteeUI(System.Action callback)
    {
        _starGuaranteeUI.Open(() =>
        {
            // The clover flies from the bottom centre, half the model height below its centre;
            // touch is disabled and the callback runs after 2000 ms.
            float startPosY = _model.transform.sizeDelta.y / 2;
            FlyToClover(new Vector3(0, -startPosY, 0));
            GUIControl.setTouchEnabled(false, 30000);
            setTimeOut(callback, 2000);
        }, _model.transform.sizeDelta);
    }

    private GameObject footObj;

    public void beginShowFootPrint()
    {
        ShineEngine.LoadControl.loadOne(CardResource.PATH_CAT_FOOTPRINT, () =>
        {
            // The footprint object is created once and reused on later calls.
            if (null == this.footObj)
            {
                this.footObj = ShineEngine.LoadControl.getAsset(CardResource.PATH_CAT_FOOTPRINT);
                this.footObj.transform.SetParent(_model.root.transform);
                this.footObj.transform.localPosition = Vector3.zero * 0.01f;
                this.footObj.transform.localScale = Vector3.one;
            }
            this.footObj.SetActive(true);
            // Hidden again when the one-shot animation completes.
            this.footObj.transform.GetComponent<Spine.Unity.SkeletonGraphic>().AnimationState.SetAnimation(0, "maojiaoyan", false).Complete +=
            (Spine.TrackEntry entry) =>
            {
                this.footObj.SetActive(false);
            };
        }, -1);
    }

    public void PlayGameStartAnimation(Action callback = null)
    {
        int spineId = _scene.GameStartPlaySpineId;
        HGameUI.gameStartAnimation.show(spineId);
        // The callback runs when the start-animation panel finishes hiding.
        HGameUI.gameStartAnimation.setHideOverCall(() =>
        {
            callback?.Invoke();
        });
    }

    public bool CheckHasGameStarAnimation()
    {
        // The saved switch turns the start animation off entirely; otherwise it plays when a start
        // spine id is set or a streak feed was triggered.
        if (HGameC.playerSave.getBool(ConstData.gameOuterEffectSwitch))
        {
            return false;
        }

        if (_scene.GameStartPlaySpineId > 0 || hme.hrole.IsTriggerStreakFeed)
        {
            return true;
        }

        return false;
    }

    private void CheckPk(System.Action back)
    {
        // The PK panel shows only when the activity can be joined, the player has joined and no
        // reward is pending; otherwise the callback runs at once.
        if (hme.hactivity.checkCanJoinActivityForG(ActivityId.ID_PK) && hme.pk.IsJoin() && !hme.pk.IsWaitReward())
        {
            HGameUI.gameInnerActivityPk.show();
            HGameUI.gameInnerActivityPk.setHideOverCall(back);
        }
        else
        {
            back?.Invoke();
        }
    }

    void OnRefreshGameInnerCollectTips()
    {
        GameInnerCollectView?.OnRefreshGameInnerCollectTips();
    }

    public override void FlyToCollectBag(int functionID, Transform trans)
    {
        // Uses the standard 0.85 s flight, records the item and passes no callback.
        FlyToCollectBag(functionID, trans, true, 0.85f, null);
    }

    public override void FlyToCollectBag2(CardNumNode cardNumNode)
    {
        var list = HGameC.player.collectExchange.GetCollect2FunctionList();
        Vector3 start = WorldToUIPoint(cardNumNode.transform.position);
        int flyCount1 = 0;
        int index = 0;
        for (int i = 0; i < list.Count; i++)
        {
            int functionId = list[i];
            // Inactive treasure hunts are skipped; a colour-point task with a colour other than -1
            // skips cards whose colour differs.
            if (GFunctionConfig.getFunRevertMainID(functionId) == FunctionType.TreasureHunt && !HGameC.player.treasureHunt2.isTreasureActive(functionId))
            {
                continue;
            }
            else if (GFunctionConfig.getFunRevertMainID(functionId) == FunctionType.TreasureHunt)
            {
                GActivityTreasureHuntConfig treasureCfg = GActivityTreasureHuntConfig.getG(functionId);
                if (treasureCfg != null)
                {
                    var taskArgs = GTaskConfig.getG(treasureCfg.taskId).args;
                    if (taskArgs.Length > 1 && taskArgs[0] == TaskBuildType.PlayColorPointNum)
                    {
                        int colorType = taskArgs[1];
                        if (colorType != -1)
                        {
                            var cardItemCfg = GGameLevelItemConfig.getG(GGameLevelItemConfig.getIDByTypeParam(1, cardNumNode.originalNum));
                            if (cardItemCfg != null && cardItemCfg.colorType != colorType)
                            {
                                continue;
                            }
                        }
                    }
                }
            }

            if (hme.collectExchange.curCollectList.length() <= 0
            && hme.treasureHunt2.getLevelTreasureScore() == 0)
            {
                GameInnerCollectView?.showCollectBag();
            }

            // The data is recorded at once, while the flight is delayed.
            hme.collectExchange.addFunctionCollectData2(functionId);
            // The Y offset uses only accepted ids, while the delay uses the loop index i, skipped
            // ids included: if id 0 is skipped, id 1 flies after 200 ms with offset 0.
            int flyIndex = index;
            setTimeOut(() =>
            {
                FlyToCollectBag2(functionId, start, flyIndex);
                flyCount1++;
                // The lambda reads the captured index after the loop has finished, so it equals
                // the accepted count; with three ids the third timer brings flyCount1 to 3 and
                // refreshes the count.
                if (index == flyCount1)
                {
                    GameInnerCollectView?.RefreshCollectNum(1);
                }
            }, 100 * (i + 1));
            index++;
        }
    }

    void OnLastCardWinner(object obj)
    {
        int winner = (int)obj;
        HGameUI.gameInnerLastCardWinner.show(winner);
    }

    void SetSpareListCountRootActive(bool active)
    {
        // Only calls setActive when the state actually changes.
        if (_model.spareListCount.gameObject.activeSelf != active)
        {
            _model.spareListCount.setActive(active);
        }
    }

    void OnRefreshSpareListCount()
    {
        if (_scene == null)
        {
            return;
        }

        // The count shows only while the hand is folded and is hidden when it is 0.
        if (!_scene.IsHandCardFold)
        {
            return;
        }

        int num = _scene.GetSpareCardNum(false);
        SetSpareListCountRootActive(num > 0);
        _model.Text_spareListCount.setString(num.ToString());
    }

    public virtual bool CanShowMoreCardBtn()
    {
        return bottomLogic.MoreCardBtnState;
    }

    void OnSetMoreCardActive(object obj)
    {
        // Payload is a bool array of active and needLog.
        bool[] param = (bool[])obj;
        bottomLogic?.SetMoreCardActive(param[0], param[1]);
    }

    public override void SetMoreCardActive(bool InActive, bool needLog = true)
    {
        bottomLogic?.SetMoreCardActive(InActive, needLog);
    }

    public override void OnMoreCardAvailable(bool notFree)
    {
        bottomLogic?.OnMoreCardAvailable(notFree);
    }

    public override bool IsReachKillStreakReward()
    {
        return rewardLogic.IsReachKillStreakReward();
    }

    public override void SetUndoActive(bool InActive)
    {
        bottomLogic?.SetUndoActive(InActive);
    }

    public override hotfix.view.tool.GameInnerMoreCardTool GetMoreCardTool()
    {
        return bottomLogic?.MoreCardTool;
    }

    public override void ShopOpen(bool isSub)
    {
        shopOpen(isSub);
    }

    public override Transform GetUITransRoot()
    {
        return getModel().transform;
    }

    public override UIElement_propCard GetPropCardWildUI()
    {
        return _model.propCard_wild;
    }

    public override bool IsRewardingSpareCard()
    {
        return rewardLogic.isRewardingSpareCard;
    }

    private void InitNewEmigratedCompetition()
    {
        HGameUI.gameInnerEmigratedCompetition.CheckNewEmigratedCompetition();
    }

    private void InitEscape()
    {
        HGameUI.gameInnerEscape.CheckNewEscape();
    }

    public void ShowActivityBoxDropBeforeLevel()
    {
        HGameUI.gameInnerActivityBox.ShowActivityBoxDropBeforeLevel();
    }

    private void InitActivityBoxWinst()
    {
        HGameUI.gameInnerActivityBox.CheckActivityBox();
    }

    public void OpenActivityBoxWinst(System.Action callback)
    {
        HGameUI.gameInnerActivityBox.OpenWinstAction(callback);
    }

    private void OnRefreshMobileBox(object obj)
    {
        int layer = (int)obj;
        GameInnerMobileView.RefreshLayer(layer);
    }

    void ReleaseCollectPool(CollectItem item)
    {
        // Destroys the item's GameObject through the nested class.
        item.Releace();
    }

    void InitCollectObjPool()
    {
        collectObjPool.setExpireTime(30);
        collectObjPool.setReleaseFunc(ReleaseCollectPool);
    }

    /// <summary>
    /// Pooled wrapper around a clone of the collect fly template taken from the registered
    /// gameInner UI's model.
    /// </summary>
    private class CollectItem
    {
        public UIElement_itemCollectFlyItem item;

        public CollectItem()
        {
            item = new UIElement_itemCollectFlyItem();
            item.init(GameObject.Instantiate(HGameUI.gameInner.getModel().itemCollectFlyItem.gameObject));
            item.gameObject.SetActive(true);
        }

        public void Releace()
        {
            // DestroyImmediate removes the clone at once, and the reference is cleared.
            GameObject.DestroyImmediate(item.gameObject);
            item = null;
        }
    }

    void PlayCollectAnim(Vector3 startPos, int functionID, int index)
    {
        var tempItem = collectObjPool.getOne();
        tempItem.item.gameObject.name = "CollectFly";
        GGameUtils.setCusParent(tempItem.item.transform, _model.transform);
        string icon = hme.collectExchange.getItemIcon(functionID);
        tempItem.item.setActive(false);
        tempItem.item.setActive(true);
        tempItem.item.transform.position = startPos;
        // Each accepted item sits 150 above the previous one, so several collectibles from one
        // card do not overlap.
        tempItem.item.transform.localPosition += new Vector3(0f, index * 150);
        tempItem.item.Image_icon.load(icon);
        var numData = hme.collectExchange.GetLastAdd(functionID);
        // Shows the item count from the latest addition for this function.
        tempItem.item.Text_number.setString("x" + numData.curItemNum);
        // Each item goes back to the pool 2000 ms after it appears.
        setTimeOut(() =>
        {
            tempItem.item.transform.SetParent(objPool);
            collectObjPool.back(tempItem);
        }, 2000);
    }
}
