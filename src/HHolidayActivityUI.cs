/*
 * Drives a holiday skin panel where the player spends an accumulated key score to unlock a
 * configured sequence of building or decorate items one by one. onEnter reads the function id from
 * the show arguments, resolves the skin data and config, checks that the event is still open, then
 * builds the scroll list, starts the countdown and refreshes the key count and join button. Player
 * events from init keep the key label and unlock progress current, and re-feed the list so
 * buildingItemAction redraws each grid. _isDecorate, set by IsDecorate on entry, selects the
 * decorate or building branch in nearly every method.
 */
using UnityEngine;
using TriPeaks.UI;
using DG.Tweening;
using ShineEngine;
using TriPeaks.Global;

public class HHolidayActivityUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;

    private UIModel_holidayActivityUI _model;
    protected override ShineEngine.UIModel createModel() { return this._model = new UIModel_holidayActivityUI(); }

    private readonly SList<GBuildingItemConfig> _itemConfigList = new SList<GBuildingItemConfig>();
    private readonly SList<GDecorateItemConfig> _decItemConfigList = new SList<GDecorateItemConfig>();   // DIY项列表
    /// <summary>
    /// Item index to auto-equip on the next onEnter in decorate mode; -1 means none. It is set
    /// through SetCurUnlockIndex and reset to -1 in onExit.
    /// </summary>
    private int curUnlockIndex = -1;

    private GBuildingGroupSkinConfig buildingGroupSkinConfig;
    private GBuildingGroupSkinMainConfig _mainConfig;
    private BuildingData _buildingData;
    private string keyIcon = "";
    /// <summary>
    /// Remaining event time in milliseconds, decremented by the countdown interval.
    /// </summary>
    private long m_currentTime;
    private string activityScope = "";
    /// <summary>
    /// Handle of the countdown interval; ClearTime treats values of 0 or less as no interval.
    /// </summary>
    private int m_timeIndex;
    /// <summary>
    /// Number of items newly unlocked by the last unlock event, as passed in the event argument.
    /// </summary>
    private int addCount;
    private BuildingGroupSkinData buildingGroupSkinData;
    private ActivityAdTicketManager _adTicketManager;
    /// <summary>
    /// Set only when exactly one item was unlocked, so just one grid plays the unlock tween;
    /// cleared once that grid animates.
    /// </summary>
    private bool _isNeedAni;
    /// <summary>
    /// Data index of the first item unlocked by the last event; the grid with this index is the one
    /// that animates.
    /// </summary>
    private int _originIndex;
    private Tweener _unlockTweener;
    /// <summary>
    /// Join button scale cached in init, because PlayJoinActivityAnim shrinks the button to zero
    /// and RefreshJoinActivity must restore it.
    /// </summary>
    private Vector3 _ButtonJoinActivityScale;
    /// <summary>
    /// Designed scroll width cached in init; RefreshJoinActivity and the join animation toggle the
    /// width between zero and this value.
    /// </summary>
    private float _scrollSkinsWidth;
    private bool _isDecorate;

    #region override
    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        // Event 473 reports newly unlocked items and event 474 reports key score changes.
        this.registPlayerEventListener(473, this.refreshBuildingSkinCurrUnlock);
        this.registPlayerEventListener(474, this.refreshBuildingSkinKeys);
        _model.bottom_Scroll_skins.setDataAction(this.buildingItemAction);
        _model.Image_close.click = this.onClose;
        _model.Image_info.click = this.onInfoClick;
        _model.bottom_play.click = this.onPlayClick;
        _model.Node_key_Button.click = this.onTicketClick;
        _model.brandnew_bg.click = this.onPreviewClick;
        _model.Button_preview.click = this.onPreviewClick;
        _model.tips_Image_hide.click = this.onTipHide;
        _model.Button_joinActivity.click = this.OnClickJoinActivity;
        _model.bottom_Scroll_skins.gridForEach((UIElement_holidaySkinItem grid) =>
        {
            grid.Image_bg.gridClick = this.onItemClick;
            grid.process.gridClick = this.onProcessClick;
        });

        _ButtonJoinActivityScale = _model.Button_joinActivity.transform.localScale;
        // Captured before any refresh shrinks the scroll to zero width.
        _scrollSkinsWidth = _model.bottom_Scroll_skins.transform.sizeDelta.x;

        _adTicketManager = new ActivityAdTicketManager(26, _model.Button_adTicket);
        _adTicketManager.Init();
    }

    protected override void onEnter()
    {
        base.onEnter();
        this._model.tips.setActive(false);
        // The show arguments must be an object array whose first element is the function id; with
        // no elements the panel stays unpopulated.
        if (((object[])this._showArgs).Length < 1) return;
        int functionId = (int)((object[])this._showArgs)[0];
        activityScope = PlayerUtil.EventType(functionId);
        // Without skin data for this function nothing else can be resolved, so the panel stops
        // here.
        buildingGroupSkinData = hme.buildingGroupSkin.getBuildingGroupSkinData(functionId);
        if(buildingGroupSkinData == null)
        {
            return;
        }
        ShineEngine.Ctrl.debugLog($"家具礼包 {buildingGroupSkinData.id}");
        buildingGroupSkinConfig = GBuildingGroupSkinConfig.getG(buildingGroupSkinData.id);

        _isDecorate = IsDecorate();
        if (_isDecorate)
        {
            // An index set through SetCurUnlockIndex before showing is auto-equipped and the panel
            // hides, but the rest of onEnter still runs.
            if (curUnlockIndex > -1)
            {
                // 自动穿戴当前解锁的DIY项
                DecorateControl.Instance.AutoPutOnReward(buildingGroupSkinConfig.buildingItems[curUnlockIndex]);
                this.hide();
            }

            // The preview entry points are shown in decorate mode only if some of the items have a
            // default grid position.
            bool hasDefault = DecorateControl.Instance.HasDefaultGridPos(buildingGroupSkinConfig.buildingItems);
            this._model.brandnew_bg.setActive(hasDefault);
            this._model.Button_preview.setActive(hasDefault);
        }
        else
        {
            this._model.brandnew_bg.setActive(true);
            this._model.Button_preview.setActive(true);
        }

        keyIcon = hme.buildingGroupSkin.getKeyIcon(buildingGroupSkinConfig.keyGoodId);
        this._model.Node_key_Image_key.load(this.keyIcon);
        this._model.Image_icon.load(buildingGroupSkinConfig.uiBgIcon);
        this._model.Text_info.setString(GTextEnum.Holiday_info);

        // Activity 29's function is checked through the activity system; every other function is
        // checked as a fun event group. A closed event shows an alert whose confirm hides the
        // panel.
        if (GActivityConfig.getG(29).functionID == functionId)
        {
            if (!hme.hactivity.checkCanJoinActivityForG(29))
            {
                HGameUI.alert2.showAlert1("", GTextEnum.Activity_end, GTextEnum.Okay, this.hide);
                return;
            }
        }
        else if (!hme.funEventGroup.isEventOpen(functionId))
        {
            HGameUI.alert2.showAlert1("", GTextEnum.Activity_end, GTextEnum.Okay, this.hide);
            return;
        }
        HGameC.playerSave.setBool($"funeventgroup_open_{functionId}", false);
        me.dispatch(485, functionId);
        this._isNeedAni = false;
        this.initBuildingPart();

        // If the score already covers the cost of the current index, the item is unlocked offline
        // here. That unlock can fire event 473, which redraws the list built just above.
        if (this.buildingGroupSkinConfig.costScores.Length > this.buildingGroupSkinData.currUnlockIndex)
        {
            int preCost = buildingGroupSkinConfig.costScores[this.buildingGroupSkinData.currUnlockIndex];
            if (this.buildingGroupSkinData.totalScore >= preCost)
            {   //分数足够直接解锁,不需要走动画
                hme.buildingGroupSkin.unlockBuildingGroupSkinOffline(functionId);
            }
        }

        GamePlus.Analysis.EventTracker.Instance()
            .Add("activity_scope", this.activityScope)
            .Add("functionid", functionId)
            .Add("secondary_ID", this.buildingGroupSkinConfig.id)
            .LogEvent("enter_function");

        this.refreshBuildingSkinKeys();
        this.RefreshJoinActivity();
        this.initTime();
        this._adTicketManager.OnEnter();
        FbEventLog.Instance.Log_fb_event(FbEventLog.UI_IDs.UI_Activity_Through_Total, "", "");
    }

    private void refreshBuildingSkinKeys()
    {
        this._model.Node_key_Text_num.setString(buildingGroupSkinData.totalScore.ToString());
    }

    private void initBuildingPart()
    {
        // Ids with no config are skipped, so the data list can be shorter than buildingItems.
        if (_isDecorate)
        {
            _decItemConfigList.clear();
            foreach (int t in this.buildingGroupSkinConfig.buildingItems)
            {
                GDecorateItemConfig d = GDecorateItemConfig.getG(t);
                if (d != null)
                {
                    _decItemConfigList.add(d);
                }
            }

            this._model.bottom_Scroll_skins.setDataList(_decItemConfigList);
        }
        else
        {
            this._buildingData = hme.building.getHPartData().buildingMap.get(this.buildingGroupSkinConfig.buildingID);
            this._itemConfigList.clear();
            for (int i = 0; i < this.buildingGroupSkinConfig.buildingItems.Length; i++)
            {
                int itemId = this.buildingGroupSkinConfig.buildingItems[i];
                if (GBuildingItemConfig.getG(itemId) != null)
                {
                    this._itemConfigList.add(GBuildingItemConfig.getG(itemId));
                }
            }

            this._model.bottom_Scroll_skins.setDataList(_itemConfigList);
        } 

        int unLockCount = this.buildingGroupSkinData.currUnlockIndex;
        // With more than three items unlocked, the list scrolls in proportion: 5 unlocked of 10
        // items gives 0.5. Otherwise it stays at the start.
        if (unLockCount > 3)
        {
            this._model.bottom_Scroll_skins.setScrollProgress(unLockCount * 1.0f / this.buildingGroupSkinConfig.buildingItems.Length, false);
        }
        else
        {
            this._model.bottom_Scroll_skins.setScrollProgress(0, false);
        }

        SetLevelBtnState();
    }

    private void SetLevelBtnState()
    {
        // Once every item is unlocked, the level button is hidden; otherwise it is shown with both
        // flags on.
        if (buildingGroupSkinData.currUnlockIndex >= buildingGroupSkinConfig.buildingItems.Length)
        {
            HGameUI.gameOuter.showLevelBtn(false, false);
            return;
        }

        HGameUI.gameOuter.showLevelBtn(true, true);
    }

    private void holidayGuide()
    {
        if (BaseSetting.needNewHand)
        {//新手指引
            // A one-time guide. The keep-string is saved before the delayed dialog is scheduled,
            // so the guide appears only once even if the panel reopens quickly.
            string cacheContent = hme.hsystem.getKeepString("GUIDE_buildinggroupskin_" + 96);
            if (string.IsNullOrEmpty(cacheContent))
            {
                hme.hsystem.saveKeepStringOffLine("GUIDE_buildinggroupskin_" + 96, "true");
                this.setTimeOut(() =>
                {
                    HGameC.ui.setUIMaskActive(false);
                    HGameC.tutorial.ShowDialog(253, false, null, true, 0.5f);
                    HGameC.tutorial.SetHeightLight(164, "", true, 1000, 1000, 100);
                }, 400);
            }
        }
    }

    private void initTime()
    {
        if (GFunctionConfig.getG(buildingGroupSkinConfig.functionID) == null)
        {
            return;
        }

        GActivityConfig birthdayActivity = GActivityConfig.getG(29);
        if (birthdayActivity.functionID == buildingGroupSkinConfig.functionID)
        {
            // For activity 29 the remaining time is the next end time minus now; other functions
            // ask the fun event group.
            m_currentTime = birthdayActivity.endTimeT.getNextTime() - DateControl.getTimeMillis();
        }
        else
        {
            m_currentTime = hme.funEventGroup.getEventLastTime(buildingGroupSkinConfig.functionID);
        }

        if (m_currentTime <= 0)
        {
            this._model.Node_time_Text_num.setString("--");
            return;
        }

        // Stops any countdown left from an earlier entry before a new one is started.
        ClearTime();
        this._model.Node_time_Text_num.setString(TimeUtils.getDayOrTimeStringByMillis2(m_currentTime));
        m_timeIndex = this.setInterval((time) =>
        {
            m_currentTime = m_currentTime - 1000;
            // The interval subtracts 1000 each tick: 2500 becomes 1500, then 500, which is below
            // 1000, so the time is clamped to 0 and the timer stops. The alert's confirm runs
            // clearClose.
            if (m_currentTime < 1000)
            {//活动结束了
                m_currentTime = 0;
                ClearTime();
                HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, "Confirm", clearClose);
            }

            this._model.Node_time_Text_num.setString(TimeUtils.getDayOrTimeStringByMillis2(m_currentTime));
        }, 1000);
    }

    private void refreshBuildingSkinCurrUnlock(object args)
    {
        // The event argument is the count of items just unlocked, so the range _originIndex up to
        // currUnlockIndex covers exactly the new ones. For example, currUnlockIndex 5 with
        // addCount 2 gives indices 3 and 4.
        addCount = (int)args;
        int currUnlockIndex = this.buildingGroupSkinData.currUnlockIndex;
        _originIndex = currUnlockIndex - addCount;
        // When the final item is reached while the play button is still visible, only the last
        // item is logged, the list is redrawn and the play button is hidden.
        if (currUnlockIndex == this.buildingGroupSkinConfig.buildingItems.Length && this._model.bottom_play.gameObject.activeSelf)
        {
            hme.buildingGroupSkin.logGetOne(efq, this.buildingGroupSkinConfig.id, this.activityScope,
                this.buildingGroupSkinConfig.buildingItems[this.buildingGroupSkinConfig.buildingItems.Length - 1]);

            if (_isDecorate)
            {
                this._model.bottom_Scroll_skins.setDataList(_decItemConfigList);
            }
            else
            {
                this._model.bottom_Scroll_skins.setDataList(this._itemConfigList);
            }
            this._model.bottom_play.setActive(false);
        }
        else
        {
            IntList decoLst = new IntList();
            // The length guard keeps the config lookup within buildingItems. decoLst is used only
            // to tell whether any item was logged.
            for (int i = _originIndex; i < currUnlockIndex; i++)
            {
                if (buildingGroupSkinConfig.buildingItems.Length > i)
                {
                    hme.buildingGroupSkin.logGetOne(efq, this.buildingGroupSkinConfig.id, this.activityScope,
                        this.buildingGroupSkinConfig.buildingItems[i]);

                    int items = buildingGroupSkinConfig.buildingItems[i];
                    decoLst.add(items);
                }
            }

            if (decoLst.Count > 0)
            {
                // The animation flag must be set before setDataList, because redrawing the list
                // runs SetItemProgressInfo, which reads the flag.
                _isNeedAni = addCount == 1;
                if (_isDecorate)
                {
                    this._model.bottom_Scroll_skins.setDataList(_decItemConfigList);
                }
                else
                {
                    this._model.bottom_Scroll_skins.setDataList(this._itemConfigList);
                }
            }
        }
    }

    private void onPlayClick()
    {
        HGameC.tutorial.func_ShowOrHideUIByName("", false);
        GMainC.audio.playSoundByID(24);
        hme.hrole.enterMainLevel();
    }

    private void ClearTime()
    {
        if (this.m_timeIndex > 0)
        {
            this.clearInterval(this.m_timeIndex);
        }

        this.m_timeIndex = -1;
    }

    private void buildingItemAction(int index, int dataIndex)
    {
        UIElement_holidaySkinItem item = this._model.bottom_Scroll_skins.getGrid(index);
        if (this.buildingGroupSkinConfig.costScores.Length > dataIndex)
        {
            int process_keys = 0;
            // The label shows the cumulative cost up to this item. With costScores [10, 20, 30],
            // dataIndex 1 shows 30.
            for (int i = 0; i <= dataIndex; i++)
            {
                process_keys = process_keys + buildingGroupSkinConfig.costScores[i];
            }

            item.process_Text_process.setString(process_keys.ToString());
        }

        if (_isDecorate)
        {
            GDecorateItemConfig rewardInfo = this._decItemConfigList.get(dataIndex);
            // Decorate items have a single icon, so the same path is passed for both the large and
            // the fallback image.
            SetItemImageInfo(item, rewardInfo.icon, rewardInfo.icon);
        }
        else
        {
            GBuildingItemConfig rewardInfo = this._itemConfigList.get(dataIndex);
            SetItemImageInfo(item, rewardInfo.itemShow, rewardInfo.icon);
        }
        // The first item uses the top-left segment with a 0.58 fill scale, the last cost index
        // uses the right segment, and all others use the left segment; both of those use 0.8.
        if (dataIndex == 0)
        {
            item.process_Image_leftTop.setActive(true);
            item.process_Image_left.setActive(false);
            item.process_Image_right.setActive(false);
            SetItemProgressInfo(item, item.process_Image_leftTop_fill, dataIndex, 0.58f);
        }
        else
        {
            item.process_Image_leftTop.setActive(false);
            if (dataIndex == this.buildingGroupSkinConfig.costScores.Length - 1)
            {
                item.process_Image_left.setActive(false);
                item.process_Image_right.setActive(true);
                SetItemProgressInfo(item, item.process_Image_right_fill, dataIndex, 0.8f);
            }
            else
            {
                item.process_Image_left.setActive(true);
                item.process_Image_right.setActive(false);
                SetItemProgressInfo(item, item.process_Image_left_fill, dataIndex, 0.8f);
            }
        }
    }

    private void SetItemProgressAniInfo(UIElement_holidaySkinItem item, UIImage progressImg, int dataIndex, float offset = 0.58f)
    {
        // Only one unlock tween runs at a time; a tween still playing is killed before a new one
        // starts.
        if (this._unlockTweener != null && this._unlockTweener.IsPlaying())
        {//清除该动画
            this._unlockTweener.Kill();
        }
        int scoreFull = buildingGroupSkinConfig.costScores[dataIndex];
        // The fill starts one point short of full on the same scale as the static display. A cost
        // of 10 with offset 0.8 starts at 0.9 × 0.8 = 0.72 and then tweens to 1 over one second.
        float offSetScore = (scoreFull - 1) * 1.0f / scoreFull * offset;
        progressImg.image.fillAmount = offSetScore;
        this._unlockTweener = progressImg.image.DOFillAmount(1, 1.0f).OnComplete(() =>
        {
        // After the fill completes, the lock's spine "open" animation plays, and only when it
        // finishes does the grid switch to the unlocked look.
        item.img_lock.skeleton.AnimationState.SetAnimation(0, "open", false)
                  .Complete += delegate
                  {
                      item.Image_check.setActive(true);
                      item.Node_cover.setActive(false);
                  };
        });
    }

    private void SetItemProgressInfo(UIElement_holidaySkinItem item, UIImage progressImg, int dataIndex, float offset = 0.58f)
    {
        // Only the grid at _originIndex animates, and both the local flag and the player-side flag
        // are cleared, so later redraws use the static path.
        if (this._isNeedAni && dataIndex == this._originIndex)
        {
            this.SetItemProgressAniInfo(item, progressImg, dataIndex, offset);
            this._isNeedAni = false;
            HGameC.player.buildingGroupSkin.IsNeedItemUnlockAni = false;
        }
        else
        {
            int currUnlockIndex = this.buildingGroupSkinData.currUnlockIndex;
            bool unLock = dataIndex < currUnlockIndex;
            if (dataIndex < currUnlockIndex)
            {
                progressImg.image.fillAmount = 1;
            }
            else if (currUnlockIndex == dataIndex)
            {
                int score = buildingGroupSkinConfig.costScores[dataIndex];
                if (buildingGroupSkinData.totalScore < score)
                {
                    // A partly paid current item fills in proportion to the score, scaled by
                    // offset. A score of 5 against a cost of 20 with offset 0.8 gives 0.2. A score
                    // equal to or above the cost fills completely.
                    float offSetScore = buildingGroupSkinData.totalScore * 1.0f / score * offset;
                    progressImg.image.fillAmount = offSetScore;
                }
                else
                {
                    progressImg.image.fillAmount = 1;
                }
            }
            else
            {
                progressImg.image.fillAmount = 0;
            }

            if (unLock)
            {
                item.Image_check.setActive(true);
                item.Node_cover.setActive(false);
            }
            else
            {
                item.Image_check.setActive(false);
                item.Node_cover.setActive(true);
                // Locked grids keep the cover on and loop the spine "idle" animation.
                item.img_lock.skeleton.AnimationState.SetAnimation(0, "idle", true);
            }
        }     
    }

    private void SetItemImageInfo(UIElement_holidaySkinItem item, string bigIcon, string icon)
    {
        if (!string.IsNullOrEmpty(bigIcon))
        {
            // The callback is registered before load. Once a sprite is present, it scales the
            // sprite to fit ConstData.buildIconSize while keeping its aspect ratio. For example, a
            // 200×100 sprite in a 100×100 box gives rates 0.5 and 1, takes 0.5, and ends at
            // 100×50.
            item.Image_item.setOverFunc(() =>
            {
                if (item.Image_item.sprite != null)
                {
                	float bgW = item.Image_item.sprite.rect.width;
                	float bgH = item.Image_item.sprite.rect.height;
                	float rateW = ConstData.buildIconSize.x / bgW;
                	float rateH = ConstData.buildIconSize.y / bgH;
                	float rate = rateW < rateH ? rateW : rateH;
                	item.Image_item.transform.sizeDelta = new Vector2(bgW * rate, bgH * rate);
                }
            });

            item.Image_item.load(bigIcon);
        }
        else
        {
            item.Image_item.load(icon);
        }
    }

    private void onInfoClick(){}

    private void onTicketClick()
    {
    }

    private void onPreviewClick()
    {
        if (_isDecorate)
        {
            // Decorate previews require the online check to pass first; the panel then hides so
            // the preview is visible.
            if (!hme.hsystem.checkOnline(true))
            {
                return;
            }

            DecorateControl.Instance.PreviewAllDecorate(buildingGroupSkinConfig.buildingItems);
            this.hide();
        }
        else
        {
            // The building branch relies on _buildingData, which initBuildingPart loaded from the
            // building map.
            this.hme.buildItemPreSale.PreviewBuildingItem(this.buildingGroupSkinConfig.functionID, this._buildingData.buildID, this.buildingGroupSkinConfig);
        } 
    }

    private void onTipHide()
    {
        this._model.tips.setActive(false);
    }

    private void onItemClick(int gridIndex)
    {
        if (_isDecorate)
        {
            if (!this.hme.hsystem.checkOnline(true))
            {
                return;
            }

            GDecorateItemConfig config = (GDecorateItemConfig)this._model.bottom_Scroll_skins.getGridData(gridIndex);
            DecorateControl.Instance.PreviewDecorate(config.id);
            this.hide();
        }
        else
        {
            GBuildingItemConfig config = (GBuildingItemConfig)this._model.bottom_Scroll_skins.getGridData(gridIndex);
            // If no unlocked build entity matches the item's room and item group, the task unlock
            // check runs and the panel stays open. Otherwise the map switches to that room, and
            // the buy-skin panel opens at this data index once the switch calls back.
            BuildItemEntity result = BuildNewControl.Instance.GetUnLockBuildEntityByGroupAndRoomId(config.roomId, config.itemIndex);
            if (result == null)
            {
                BuildNewControl.Instance.CheckBuildingTaskIsUnlockByRoomAndItemGroup(config.roomId, config.itemIndex);
                return;
            }
            int dataIndex = this._model.bottom_Scroll_skins.getGridDataIndex(gridIndex);
            SubMapControl.Instance.ChangeStateByRoom(config.roomId, (flag) =>
            {
                HGameUI.holidayBuySkin.Open(false, this.buildingGroupSkinConfig.functionID, dataIndex);
            });

            this.hide();
        }
    }

    private void onProcessClick(int gridIndex)
    {
        int currUnlockIndex = this.buildingGroupSkinData.currUnlockIndex;
        int dataIndex = this._model.bottom_Scroll_skins.getGridDataIndex(gridIndex);
        bool unLock = dataIndex < currUnlockIndex;
        UIElement_holidaySkinItem item = this._model.bottom_Scroll_skins.getGrid(gridIndex);
        // The tip appears only for locked items and is placed at the grid's world x and y, then
        // shifted by (+114, −90) in local space.
        this._model.tips.setActive(!unLock);
        Vector3 vec3 = new Vector3(item.transform.position.x, item.transform.position.y, 0);
        this._model.tips.transform.position = vec3;
        Vector3 tipsPos = this._model.tips.transform.localPosition;
        this._model.tips.transform.localPosition = new Vector3(tipsPos.x + 114, tipsPos.y - 90);
        if (this.buildingGroupSkinConfig.costScores.Length > dataIndex && this.buildingGroupSkinData.currUnlockIndex <= dataIndex)
        {
            int scoreNeed = 0;
            // The tip shows the keys still missing: the sum of costs from the current index
            // through the tapped item, minus the score. With current index 2, costs[2] 10 and
            // costs[3] 15, score 4, tapping index 3 shows 21.
            for (int i = this.buildingGroupSkinData.currUnlockIndex; i <= dataIndex; i++)
            {
                scoreNeed = scoreNeed + buildingGroupSkinConfig.costScores[i];
            }
            int num_str = scoreNeed - this.buildingGroupSkinData.totalScore;
            this._model.tips_Text.setString(BaseC.logic.replaceText(21, GTextEnum.Holiday_unlock, num_str.ToString()));
        }
    }

    private void onClose()
    {
        GamePlus.utils.GamePlusLog.Instance.GpLogActivityRejectClick(29, this.efq);
        this.clearClose();
    }

    private void clearClose()
    {
        this.hide();
        // Killing the tween here keeps its completion callbacks from touching grids after the
        // panel is hidden.
        if (this._unlockTweener != null && this._unlockTweener.IsPlaying())
        {
            this._unlockTweener.Kill();
        }
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onExit()
    {
        base.onExit();
        // Stops the countdown so no alert fires after exit, restores the level button, and clears
        // the auto-equip index so it applies only to the entry it was set for.
        this.ClearTime();
        HGameUI.gameOuter.showLevelBtn(true, false);
        this._adTicketManager.OnExit();
        curUnlockIndex = -1;
    }
    #endregion

    #region 加入活动逻辑

    private void OnClickJoinActivity()
    {
        // Joining requires the online check. The red point 78 is refreshed right after joining
        // function 29, before the animation starts.
        if (!hme.hsystem.checkOnline(true)) return;
        hme.hfunc.joinFunc(29);
        HGameC.redPoint.refreshOne(78);
        PlayJoinActivityAnim();
    }

    private void RefreshJoinActivity()
    {
        bool hasJoin = hme.hfunc.hasJoinFuncByAcId(29);
        if (!hasJoin)
        {
            _model.Text_joinActivity.setString(GTextEnum.Join_activity);
            // Not joined: the join button shows, the level button is hidden and the scroll width
            // collapses to zero. Joined: the scroll gets its cached width back.
            HGameUI.gameOuter.showLevelBtn(false, false);
        }
        _model.Button_joinActivity.setActive(!hasJoin);
        float scrollWForBtnActive = hasJoin ? _scrollSkinsWidth : 0;
        _model.bottom_Scroll_skins.transform.sizeDelta = new Vector2(scrollWForBtnActive, _model.bottom_Scroll_skins.transform.sizeDelta.y);
        _model.Button_joinActivity.transform.localScale = _ButtonJoinActivityScale;
     }

    private void PlayJoinActivityAnim()
    {
        // Touch stays disabled for the 0.3 second shrink plus the 0.6 second scroll widening and
        // is re-enabled in the final completion callback.
        GUIControl.setTouchEnabled(false, 30000);

        _model.Button_joinActivity.transform.DOScale(0, 0.3f).onComplete += () =>
        {
            _model.Button_joinActivity.setActive(false);
            // Re-evaluated after joining, because RefreshJoinActivity hid the level button while
            // the player had not joined.
            SetLevelBtnState();
            DOTween.To(() => 0f, x => _model.bottom_Scroll_skins.transform.sizeDelta = new Vector2(x, _model.bottom_Scroll_skins.transform.sizeDelta.y)
                  , _scrollSkinsWidth, 0.6f).onComplete += () =>
                  {
                      GUIControl.setTouchEnabled(true, 30000);
                  };
        };
    }

    #endregion

    #region 功能函数

    public bool IsDecorate()
    {
        // The main config 220 is read once and cached. If it is missing, the previous _isDecorate
        // value is returned unchanged.
        if (_mainConfig == null)
        {
            _mainConfig = GBuildingGroupSkinMainConfig.getG(220);
        }

        if (_mainConfig != null)
        {
            _isDecorate = _mainConfig.isDiy;
        }

        return _isDecorate;
    }

    public HHolidayActivityUI SetCurUnlockIndex(int index)
    {
        // Returns this so callers can chain it before showing the panel; onEnter reads the value.
        curUnlockIndex = index;
        return this;
    }

    #endregion
}
