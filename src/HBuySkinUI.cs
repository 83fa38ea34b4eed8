/*
 * Shows a slide-up panel that lists one building item group's items as selectable skins, previews
 * the selected one and applies it in one of three ways: completing a build task, paying currency
 * to change the skin, or watching a rewarded ad. onEnter reads the show arguments and filters the
 * group's items into _itemConfigList. refreshView then clones one grid per entry, picks the
 * initial selection and stretches the buttons and background to fit. onItemClick moves the
 * selection, starts the building preview and rebuilds the tip. _itemConfigList and _gridModelList
 * stay index-aligned, and _selectIndex indexes both. A one-second interval keeps the countdown
 * clocks current, and _passData throttles the OK and close buttons.
 */
using Game.src.game.logUtils;
using DG.Tweening;
using GamePlus.Analysis;
using GamePlus.manager;
using GamePlus.utils;
using ShineEngine;
using System;
using System.Linq;
using TriPeaks.Global;
using TriPeaks.UI;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class HBuySkinUI : HGameUIBase
{
    UIModel_buySkinUI _model;
    /// <summary>
    /// One grid per entry of _itemConfigList, added in the same order by createGrid, so an index
    /// into one list is valid for the other; clearGrid destroys them all.
    /// </summary>
    private SList<UIElement_itemUnlockSkin> _gridModelList = new SList<UIElement_itemUnlockSkin>();
    /// <summary>
    /// Captured from HGameC.player when this UI object is constructed.
    /// </summary>
    public HPlayer hme = HGameC.player;
    /// <summary>
    /// Base positions and sizes recorded once in init; refreshView always offsets from these
    /// values, so reopening the panel does not add offsets on top of earlier ones.
    /// </summary>
    float _initOKX;
    float _initCancelX;
    float _initItemX;
    private float _initBGWidth;
    private Vector2 _initScrollSize;
    /// <summary>
    /// _buildingID and _itemGroupId come from the show arguments; onEnter then replaces
    /// _itemGroupId with the group's main id.
    /// </summary>
    private int _buildingID;
    private int _itemGroupId;
    /// <summary>
    /// Items actually shown, after onEnter's filtering, plus a preselected item appended when it
    /// was filtered out.
    /// </summary>
    private readonly SList<GBuildingItemConfig> _itemConfigList = new SList<GBuildingItemConfig>();
    /// <summary>
    /// -1 means nothing selected; onEnter resets it so the first onItemClick is not skipped by the
    /// same-index check.
    /// </summary>
    private int _selectIndex = -1;
    /// <summary>
    /// -1 selects skin-change mode; any other value selects task mode in refreshView, refreshTips,
    /// onClickOK and changeSkinAfterAd.
    /// </summary>
    private int _taskID=-1;
    /// <summary>
    /// Item ids queued by UnlockingBuildingSkin; createGrid shows a prosperity badge once for each
    /// and removes the id.
    /// </summary>
    private IntList changeList = new IntList();
    /// <summary>
    /// Item id to preselect from show argument 3, or -1 when that argument is absent.
    /// </summary>
    private int _isSelectSpecial;
    /// <summary>
    /// Show argument 4; when it is 0, onExit reopens functionGroup.
    /// </summary>
    private int openSource = -1;
    /// <summary>
    /// Run once after the close animation in onCloseClick and then cleared; onClickOKVideo clears
    /// it without running it.
    /// </summary>
    private Action closeBack;
    private float _minRatio;
    private bool isFirst;
    private Vector2 _tips2Size;
    private Vector2 _tips1Size;
    private int _testCount;
    /// <summary>
    /// Gate for onClickOK and onCloseClick: a click is ignored until the timer is over, then the
    /// timer restarts, so repeated taps during the slide-out do not pay or close twice.
    /// </summary>
    private TimePassData _passData = TimePassData.createForOver(500);

    /// <summary>
    /// Key of the frame callback registered by setTipsPosition; a positive value means one is live
    /// and must be cleared before another is added.
    /// </summary>
    private int _tipsFrameKey = -1;
    protected override UIModel createModel()
    {
        // Keeps a typed reference to the model so the rest of the class can reach its named
        // elements directly.
        return _model = new UIModel_buySkinUI();
    }

    protected override void init()
    {
        // Wires the three buttons and records layout baselines before any grids exist, so the
        // template and background still have their design-time sizes.
        base.init();
        _model.bottom_Button_close.click = onCloseClick;
        _model.bottom_Button_check.click = onClickOK;
        _model.bottom_Button_checkVideo.click = this.onClickOKVideo;
        // The template grid stays hidden; createGrid only clones it and activates the copies.
        _model.bottom_item_itemUnlockSkin0.setActive(false);
        _initOKX = ((RectTransform) _model.bottom_Button_check.button.transform).localPosition.x;
        _initCancelX = ((RectTransform) _model.bottom_Button_close.button.transform).localPosition.x;
        _initItemX = _model.ScrollView.transform.localPosition.x;
         _initBGWidth = _model.bottom_Image_bg.transform.sizeDelta.x;
        _tips2Size = _model.bottom_tips_skin2_Image_bg.transform.sizeDelta;
        _tips1Size = _model.bottom_tips_skin_Image_bg.transform.sizeDelta;
        _initScrollSize = _model.ScrollView.transform.sizeDelta;
        _minRatio = Math.Min(ConstData.BASE_WIDTH / BaseSetting.Real_Width, ConstData.BASE_HEIGHT / BaseSetting.Real_Height);
        registPlayerEventListener(78, onRefreshLanguage);
    }
    protected override void onEnter()
    {
        // Show arguments: [0] task id, [1] building id, [2] item group id, optional [3] item id to
        // preselect, optional [4] open source; missing optional ones default to -1.
        base.onEnter();
        this._selectIndex = -1;
        // Ticks onRefreshLimitTime every 1000 so the countdown clocks and tip clocks keep updating
        // while the panel is open.
        this.setInterval(onRefreshLimitTime,1000);
        // Marks the first refreshTips call of this opening.
        isFirst = true;
        this._taskID = (int) _showArgs[0];
        this._buildingID = (int) _showArgs[1];
        this._itemGroupId = (int) _showArgs[2];
        if (_showArgs.Length > 3)
        {
            _isSelectSpecial = (int)_showArgs[3];
        }
        else
        {
            _isSelectSpecial = -1;
        }
        if (_showArgs.Length>4)
        {
            this.openSource = (int) _showArgs[4];
        }
        else
        {
            this.openSource = -1;
        }
        _model.bottom_Button_close.gameObject.SetActive(true);
      
        // Removes any grids still attached before new ones are cloned, so the index alignment with
        // _itemConfigList starts from zero.
        clearGrid();
        // Starts the panel 400 units below its rest position and eases it up over 0.5 seconds.
        _model.bottom.transform.anchoredPosition = new Vector3(0, -400, 0);
        _model.bottom.transform.DOAnchorPosY(0, 0.5f).SetEase(Ease.OutQuint);
        // From here on every group lookup uses the main group id, both for the item list and for
        // the player's current choice in buildingGroupMap.
        this._itemGroupId = GBuildingItemGroupConfig.getMainIDByRelationID(_buildingID, _itemGroupId);
        _itemConfigList.clear();
        GBuildingItemGroupConfig groupConfig=GBuildingItemGroupConfig.getG(_buildingID,_itemGroupId);
        bool haveSelectInConfig = false;
        bool haveSelectInItemGroup = false;
        // Plain items (skinType 0) are always listed; other skins only when unlocked, still within
        // a time limit, or unlockable by ad.
        foreach (var itemId in groupConfig.buildingItemIDs)
        {
            GBuildingItemConfig gBuildingItemConfig = GBuildingItemConfig.getG(itemId);
            if (gBuildingItemConfig.skinType == 0 || (gBuildingItemConfig.skinType != 0 && (this.hme.building.getHPartData().unlockItemSets.contains(gBuildingItemConfig.id) || hme.building.getHPartData().itemLimitTimeDic.contains(gBuildingItemConfig.id) || hme.building.isVideo(gBuildingItemConfig))))
            {
                this._itemConfigList.add(GBuildingItemConfig.getG(itemId));
                if (itemId == this._isSelectSpecial)
                {
                    haveSelectInItemGroup = true;
                }
            }

            // Checked against every item in the group, even filtered ones, so a requested item
            // that belongs to the group is known even when it is hidden.
            if (gBuildingItemConfig.id == _isSelectSpecial)
            {
                haveSelectInConfig = true;
            }
        }

        // A requested item that belongs to the group but was filtered out is appended at the end
        // so it can still be shown and selected.
        if (haveSelectInConfig&&!haveSelectInItemGroup)
        {
            this._itemConfigList.add(GBuildingItemConfig.getG(_isSelectSpecial));
        }

        AdSkinStatus(groupConfig);
        _model.bottom_tips_skin.setActive(true);
        this.refreshView();
        // Centres the scroll view horizontally; this only has an effect when refreshView enabled
        // horizontal scrolling for more than 8 items.
        _model.ScrollView.transform.GetComponent<ScrollRect>().horizontalNormalizedPosition = 0.5f;
        this.onRefreshLanguage();
        // In auto-task mode the OK button is pressed by itself after a 1000 delay, using whatever
        // item refreshView selected.
        if (BaseSetting.useAutoMainTask)
        {
            setTimeOut(onClickOK, 1000);
        }

        // For example, buildingID 5 logs event "room_5" with key "1005".
        string eventName = string.Format("room_{0}", groupConfig.buildingID);
        long eventLogKey = groupConfig.buildingID+1000;
        FbEventLog.Instance.Log_fb_event(1,eventName,eventLogKey.ToString());
      
    }

   

    /// <summary>
    /// Logs whether the group's ad-unlockable skin is owned: -1 when the group has none, otherwise
    /// 1 if unlocked and 0 if not; with several ad skins the last one in buildingItemIDs decides.
    /// </summary>
    private void AdSkinStatus(GBuildingItemGroupConfig config)
    {
        var isAdSkin = -1;
        foreach (var itemId in config.buildingItemIDs)
        {
            GBuildingItemConfig gBuildingItemConfig = GBuildingItemConfig.getG(itemId);
            if(hme.building.isVideo(gBuildingItemConfig))
                isAdSkin = hme.building.getHPartData().unlockItemSets.contains(gBuildingItemConfig.id) ?1:0;
        }
        
        EventTracker.Instance().Add("if_Adskin",isAdSkin).Add("Type of operation",PlayerUtil.skinSource).LogEvent("open_buyskinUI");
        
    }

    /// <summary>
    /// Queues a building item id for the one-time prosperity badge in createGrid; the id is added
    /// only once, and a null list is recreated first.
    /// </summary>
    public void UnlockingBuildingSkin(int buildingId)
    {
        if (changeList == null)
        {
            changeList = new IntList();
        }
        if (!changeList.contains(buildingId))
        {
            changeList.add(buildingId);
        }
    }
   
    /// <summary>
    /// Clones the template for _itemConfigList[index], names it after the index and wires its click
    /// to onItemClick(index); it must be called in index order because the grid is appended to
    /// _gridModelList.
    /// </summary>
    void createGrid(int index)
    {
        var grid = new UIElement_itemUnlockSkin();
        // Returns before the grid is added, so a missing template leaves _gridModelList shorter
        // than _itemConfigList; selectGridItem and onRefreshLimitTime check the grid count for
        // this.
        if (_model.bottom_item_itemUnlockSkin0.gameObject == null) return;
        grid.init(UnityEngine.Object.Instantiate(_model.bottom_item_itemUnlockSkin0.gameObject));
        grid.gameObject.name =index.ToString();
        _gridModelList.add(grid);
        var buildingItemConfig = _itemConfigList[index];
        
        grid.mask.setActive(false);
        
        grid.gameObject.AddComponent<Button>().onClick.AddListener(()=>
        {
            this.onItemClick(index);
        });
        
        grid.prosperity.setActive(false);
        // Clears any material on the cloned image first so only expired limited items end up gray.
        GGameUtils.removeMaterial(grid.Image_item.gameObject);
        // Limited items with time left show a countdown; expired ones are grayed out with no
        // clock.
        if (hme.building.isLimitBuildingItem(buildingItemConfig.id))
        {
            if (hme.building.hasBuildingItemLimitTime(buildingItemConfig.id))
            {
                grid.clock.setActive(true);
                string buildingItemLimitTimeStr =
                    TimeUtils.getDayOrTimeStringByMillis2(hme.building.getBuildingItemLimitTime(buildingItemConfig.id));
                grid.clock_Text.setString(buildingItemLimitTimeStr);
            }
            else
            {
                GGameUtils.turnGray(grid.Image_item.gameObject);
                grid.clock.setActive(false);
            }
        }
        else
        {
            grid.clock.setActive(false);
        }
        grid.Image_item.load(buildingItemConfig.icon);
        // Plain items and already unlocked ad items use the normal background; every other skin
        // gets the special background plus the suit icon, when its skin config names one.
        if(buildingItemConfig.skinType==0||(hme.building.isVideo(buildingItemConfig)&&IsUnLockBuilding(buildingItemConfig.id)))
        {
            grid.Image_bg.gameObject.SetActive(true);
             grid.Image_bgS.gameObject.SetActive(false);
            grid.Image_spec.gameObject.SetActive(false);
        }
        else
        {
            grid.Image_bg.gameObject.SetActive(false);
            grid.Image_bgS.gameObject.SetActive(true);
            string iconPath = GBuildingItemSkinConfig.getG(buildingItemConfig.skinType).suitPath;
            if (string.IsNullOrEmpty(iconPath))
            {
                grid.Image_spec.gameObject.SetActive(false);
            }
            else
            {
                grid.Image_spec.gameObject.SetActive(true);
                grid.Image_spec.load(iconPath);
            }
        }
        
        // Items not yet built that add prosperity show "+N", e.g. prosperity 30 gives "+30".
        if(!this.hme.building.hasBuildItem(buildingItemConfig.id)&&buildingItemConfig.prosperity>0)
        {
            grid.prosperity.setActive(true);
            grid.Image_prosperity.load(GGlobal.prosperityIcon);
            grid.Text_prosperity.setString(string.Format("+{0}",buildingItemConfig.prosperity));
        }

        // Queued ids show the badge whether or not the item is built, then are removed so the
        // badge appears only on the first grid built after queuing.
        if (changeList.Contains(buildingItemConfig.id))
        {
            grid.prosperity.setActive(true);
            grid.Image_prosperity.load(GGlobal.prosperityIcon);
            grid.Text_prosperity.setString(string.Format("+{0}",buildingItemConfig.prosperity));
            changeList.remove(changeList.indexOf(buildingItemConfig.id));
        }
        
        grid.setActive(true);
        // The grid is anchored and pivoted top-left at zero; the HorizontalLayoutGroup on
        // itemContent places it beside the others.
        grid.transform.SetParent(_model.itemContent.transform);
        grid.transform.anchorMax = Vector2.up;
        grid.transform.anchorMin = Vector2.up;
        grid.transform.pivot = Vector2.up;
        grid.transform.localScale = new Vector3(1, 1, 1);
        grid.transform.anchoredPosition3D = Vector3.zero;
        
        grid.effTutorial.setActive(false);
        
        
    }

    public void RefreshTutorialGuideEff(int index)
    {
        // The grid is fetched before the checks, so index must be a valid grid index even when the
        // effect is not shown.
        var grid = _gridModelList.get(index);
        // Shows the effect only during the tutorial, at step "Guid4_4"; selectGridItem turns it
        // off again on deselection.
        if (!HGameC.tutorial.isTutorial())
        {
            return;
        }
        if (HGameC.tutorial.CurDot.Equals("Guid4_4")==false)
        {
            return;
        }
        grid.effTutorial.setActive(true);
    }

    /// <summary>
    /// Builds all grids, chooses the starting selection, resizes the scroll view, moves the buttons
    /// and widens the background, then selects the item and positions the tip.
    /// </summary>
    private void refreshView()
    {
        int gridLength = _itemConfigList.length();
        for (int i = 0; i < gridLength; i++)
        {
            createGrid(i);
        }

        // Falls back to index 0 whenever no rule below finds a match.
        int selectIndex = 0;
        // In task mode the group's defaultSelectItemIndex is used if it is in range for the
        // filtered list.
        if (this._taskID != -1)
        {
            GBuildingItemGroupConfig config = GBuildingItemGroupConfig.getG(_buildingID, _itemGroupId);
            if (config.defaultSelectItemIndex < _itemConfigList.length())
            {
                selectIndex = config.defaultSelectItemIndex;
            }
        }
        else
        {
            // In skin-change mode with no record for this building, the selection stays at 0.
            BuildingData buildingData = hme.building.getHPartData().buildingMap.get(this._buildingID);
            if (buildingData != null)
            {
                if (buildingData.buildingGroupMap.contains(this._itemGroupId))
                {
                    // A requested item found in the list is selected directly.
                    if (this._isSelectSpecial != -1)
                    {
                        bool isSelectInItemGroup = false;
                        for (int i = 0; i < this._itemConfigList.length(); i++)
                        {
                            if (this._isSelectSpecial == this._itemConfigList[i].id)
                            {
                                selectIndex = i;
                                isSelectInItemGroup = true;
                                break;
                            }
                        }

                        // When the requested item is not in the list, it is looked up in the
                        // related groups and mapped to the main group's item at the same position.
                        if (!isSelectInItemGroup)
                        {
                            GBuildingItemGroupConfig config = GBuildingItemGroupConfig.getG(_buildingID, _itemGroupId);
                            for (int i = 0; i < config.relationIDs.Length; i++)
                            {
                                GBuildingItemGroupConfig relatedConfig = GBuildingItemGroupConfig.getG(_buildingID, config.relationIDs[i]);
                                for (int j = 0; j < relatedConfig.buildingItemIDs.Length; j++)
                                {
                                    if (relatedConfig.buildingItemIDs[j] == this._isSelectSpecial)
                                    {
                                        // The break leaves only the inner loop, so a match in a
                                        // later related group overrides an earlier one. j is the
                                        // position inside that related group's own
                                        // buildingItemIDs; the main group's item at that position
                                        // is looked up in _itemConfigList.
                                        if (j < config.buildingItemIDs.Length)
                                        {
                                            for (int k = 0; k < this._itemConfigList.length(); k++)
                                            {
                                                if (this._itemConfigList[k].id == config.buildingItemIDs[j])
                                                {
                                                    selectIndex = k;
                                                    break;
                                                }
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no requested item, the item the player currently uses for this
                        // group is selected.
                        int buildingItemID = buildingData.buildingGroupMap.get(this._itemGroupId);
                        for (int i = 0; i < this._itemConfigList.length(); i++)
                        {
                            if (buildingItemID == this._itemConfigList[i].id)
                            {
                                selectIndex = i;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // The building exists but has no entry for this group: the requested item is
                    // matched in the list, bounded by both the config length and the list length.
                    GBuildingItemGroupConfig config = GBuildingItemGroupConfig.getG(_buildingID, _itemGroupId);
                    for (int i = 0; i < config.buildingItemIDs.Length; i++)
                    {
                        if (i >= _itemConfigList.Count) break;
                        if (this._isSelectSpecial == this._itemConfigList[i].id)
                        {
                            selectIndex = i;
                            break;
                        }
                    }
                }
            }
        }
        // ReSharper disable once PossibleNullReferenceException
        var itemContentHorizontalLayoutGroup = _model.itemContent.gameObject.GetComponent<HorizontalLayoutGroup>();
        // Distance between neighbouring grid centres: template width plus layout spacing.
        float itemMidSpace = _model.bottom_item_itemUnlockSkin0.transform.rect.width +
                             itemContentHorizontalLayoutGroup.spacing;
        float extraScrollWidth = 0;
        // Past 8 items, scrolling is turned on, layout is sized as if for 8, and the scroll view
        // grows by half an item so a partly visible grid hints at more.
        if (gridLength > 8)
        {
            gridLength = 8;
            this._model.ScrollView.transform.GetComponent<ScrollRect>().horizontal = true;
            extraScrollWidth = _model.bottom_item_itemUnlockSkin0.transform.rect.width / 2;
            Vector2 size = _initScrollSize;
            size.x = _initScrollSize.x + extraScrollWidth;
            _model.ScrollView.transform.sizeDelta = size;
        }
        else
        {
            this._model.ScrollView.transform.GetComponent<ScrollRect>().horizontal = false;
            _model.ScrollView.transform.sizeDelta = _initScrollSize;
        }
          
        
        //根据格子数量 左右两边偏移一点
        var img1 = _model.bottom_Button_close.button.transform as RectTransform;
        Vector2 pos = img1.localPosition;
        // With 3 items, width 100 and spacing 20, itemMidSpace is 120; close moves left by
        // (3-1)*120*0.5 = 120, OK moves right by 120, and the background grows by 240.
        pos.x = (float)(_initCancelX - (gridLength -1) * itemMidSpace * 0.5);
        img1.localPosition = pos;
        var img2 = _model.bottom_Button_check.button.transform as RectTransform;
        pos = img2.localPosition;
        pos.x = (float)(_initOKX + (gridLength -1) * itemMidSpace * 0.5);
        img2.localPosition = pos;
        // The video button takes the OK button's new position; selectGridItem shows only one of
        // the two.
        _model.bottom_Button_checkVideo.transform.localPosition = pos;
        var imgBg = _model.bottom_Image_bg.transform;
        pos = imgBg.sizeDelta;
        pos.x = (float)(_initBGWidth  + (gridLength - 1) * itemMidSpace + extraScrollWidth);
        imgBg.sizeDelta = pos;
 
        // _selectIndex is -1 after onEnter, so this call is never skipped and sets buttons,
        // preview and tip for the first item.
        onItemClick(selectIndex);
        setTipsPosition();

    }

    /// <summary>
    /// Selects a grid: feedback and the guide event fire even on repeat clicks, then the old grid
    /// is deselected before the new one is selected, so the final button state belongs to the new
    /// item.
    /// </summary>
    private void onItemClick(int index,bool isMask = false)
    {
        VibrationControl.play(VibrationType.CLICK);
        GameC.guide.triggerEvent(1028, "onClickOther");
        if (_selectIndex == index) return;
        if (_selectIndex != -1)
        {
            selectGridItem(_selectIndex, false);
        }

        _selectIndex = index;
        selectGridItem(_selectIndex, true);
        
        GBuildingItemGroupConfig groupConfig = GBuildingItemGroupConfig.getG(_buildingID, _itemGroupId);
        var itemID = _itemConfigList.get(_selectIndex).id;
        // Starts the in-scene preview of the chosen item; onExit ends it with
        // OnEndChangeBuildItem.
        Singleton<BuildNewControl>.Instance.OnStartChangeBuildItem(this._buildingID, groupConfig.id, itemID);
        this.refreshTips();

        // Runs after selectGridItem, so for an expired limited item, or when isMask is set, the OK
        // button stays hidden whatever selectGridItem chose.
        if ((hme.building.isLimitBuildingItem(_itemConfigList.get(_selectIndex).id) &&
             !hme.building.hasBuildingItemLimitTime(itemID)) || isMask)
        {
            this._model.bottom_Button_check.setActive(false);
        }
    }


    /// <summary>
    /// Replaces any earlier callback with one registered through setFrame that moves the tip onto
    /// the selected grid's tipsRoot, skipping out-of-range indices.
    /// </summary>
    private void setTipsPosition()
    {
        if (_tipsFrameKey > 0)
        {
            this.clearFrame(this._tipsFrameKey);
            _tipsFrameKey = -1;
        }

        this._tipsFrameKey = setFrame(delay =>
        {
            // ReSharper disable PossibleNullReferenceException
            if (this._selectIndex < 0 || _selectIndex >= _gridModelList.Count) return;
            _model.bottom_tips.transform.position = _gridModelList.get(_selectIndex).tipsRoot.transform.position;
            // ReSharper restore PossibleNullReferenceException
        });
    }

    /// <summary>
    /// Picks which tip to show for the selected item: tip1 shows only the name, and the tip2
    /// variants add a status line or a price.
    /// </summary>
    private void refreshTips(bool isMask = false)
    {
        // During the new-player guide at main step 2 the tip is hidden entirely.
        if (BaseSetting.needNewHand && GameC.player.guide.getMainStep() == 2)
        {
            _model.bottom_tips.setActive(false);
            return;
        }
        _model.bottom_tips.setActive(true);
        
        if (this.isFirst)
        {
            
            isFirst = false;
            TimeDriver.instance.setTimeOut((() =>
            {
                if (!base.inited)
                {
                    return;
                }
            }), 100);
            TimeDriver.instance.setTimeOut((() =>
            {
                if (!base.inited)
                {
                    return;
                }
            }), 500);
        }

        // Needs a valid _selectIndex; callers set it before calling.
        GBuildingItemConfig buildingItemConfig = _itemConfigList.get(_selectIndex);

        // Ad-unlockable items show only their name.
        if (hme.building.isVideo(buildingItemConfig))
        {
            showTip1(buildingItemConfig.getName());
            return;
        }
        // Task mode: the price is the task cost for this item; it is shown only while the item is
        // still locked.
        if (_taskID != -1)
        {
            int cost = hme.building.getTaskCost(_buildingID, GBuildingItemGroupConfig.getG(_buildingID, _itemGroupId),
                buildingItemConfig.id);
            if (isMask)
            {
                showTip1(GTextEnum.BuildItemUnlock);
            }
            else if (cost > 0 && !hme.building.getHPartData().unlockItemSets.contains(buildingItemConfig.id))
            {
                showTip2Cost(buildingItemConfig.getName(), cost, hme.building.GetCostCurrencyType(buildingItemConfig));
            }
            else
            {
                showTip1(buildingItemConfig.getName());
            }

            // This load runs after the tip is built, so in task mode the price icon always ends as
            // currency 1's icon.
            _model.bottom_tips_skin2_event3_Image_gold.load(CurrencyConfig.get(1).icon);
        }
        else
        {
            // Skin-change mode: the current item shows the "already used" line and a limited item
            // shows the time-limited line.
            BuildingData buildingData = hme.building.getHPartData().buildingMap.get(this._buildingID);
            if (buildingData != null && buildingData.buildingGroupMap.get(this._itemGroupId) == buildingItemConfig.id)
            {
                showTip2Used(buildingItemConfig.getName(), true);
            }
            else if (hme.building.isLimitBuildingItem(_itemConfigList.get(_selectIndex).id))
            {
                showTip2Used(buildingItemConfig.getName(), false);
            }
            else
            {
                // A skinType 2 item not yet built shows the key-cost tip and stops; once built it
                // falls through to the cost check below, which may replace the tip.
                if (buildingItemConfig.skinType == 2)
                {
                    if (hme.building.hasBuildItem(buildingItemConfig.id))
                    {
                        showTip1(buildingItemConfig.getName());
                    }
                    else
                    {
                        showTip2Holiday(buildingItemConfig);
                        return;
                    }
                }
                // countSkinCost result: [0] == 1 means the item has a price, [1] is the currency
                // type and [2] the amount, as onClickOK also reads it.
                int[] isBuy = countSkinCost(buildingItemConfig.id);
                if (isBuy != null && isBuy.Length != 0 && isBuy[0] == 1)
                {
                    if(hme.building.getHPartData().unlockItemSets.contains(buildingItemConfig.id))
                        showTip1(buildingItemConfig.getName());
                    else
                        showTip2Cost(buildingItemConfig.getName(), isBuy[2],
                            hme.building.GetCostCurrencyType(buildingItemConfig));
                }
                else
                {
                    showTip1(buildingItemConfig.getName());
                }
            }
        }
    }

 /// <summary>
 /// Shows the name-only tip; when the selected item has a running time limit, the box grows by 20
 /// and its top padding rises from 29 to 40 to fit the clock.
 /// </summary>
 private void showTip1(string name)
    {
        _model.bottom_tips_skin.setActive(true);
        _model.bottom_tips_skin2.setActive(false);
        _model.bottom_tips_skin_Image_name.setString(BaseC.logic.replaceText(20, name, null));
        float height = _tips1Size.y;
        _model.bottom_tips_skin_clock_border.setActive(false);
        _model.bottom_tips_skin_Image_bg.GetComponent<HorizontalLayoutGroup>().padding =
            new RectOffset(50, 50, 29, 0);
        if (_itemConfigList.get(_selectIndex).isLimitTime &&
            hme.building.hasBuildingItemLimitTime(_itemConfigList.get(_selectIndex).id))
        {
            height += 20;
            _model.bottom_tips_skin_Image_bg.GetComponent<HorizontalLayoutGroup>().padding =
                new RectOffset(50, 50, 40, 0);
            _model.bottom_tips_skin_clock_border.setActive(true);
            string buildingItemLimitTimeStr =
                TimeUtils.getDayOrTimeStringByMillis2(
                    hme.building.getBuildingItemLimitTime(_itemConfigList.get(_selectIndex).id));
            _model.bottom_tips_skin_clock_border_Text.setString(buildingItemLimitTimeStr);
        }

        // The clock border is sized with the background so the two stay aligned.
        _model.bottom_tips_skin_Image_bg.transform.sizeDelta = new Vector2(_tips1Size.x, height);
        _model.bottom_tips_skin_clock_border.transform.sizeDelta = new Vector2(_tips1Size.x, height);
    }

    /// <summary>
    /// Shows the two-line tip sized to its widest part plus 100: for a name of 180 and status
    /// widths of 150 and 200, the width is 300; a running clock adds 30 in height.
    /// </summary>
    private void showTip2()
    {
        _model.bottom_tips_skin.setActive(false);
        _model.bottom_tips_skin2.setActive(true);

        // ReSharper disable PossibleNullReferenceException
        float textWidth = _model.bottom_tips_skin2_Image_name.text.preferredWidth;
        float tipWidth1 = _model.bottom_tips_skin2_event1.transform.sizeDelta.x;
        float tipWidth2 = _model.bottom_tips_skin2_event3.transform.sizeDelta.x;
        float width = Math.Max(Math.Max(textWidth, tipWidth1), tipWidth2) + 100;

        float height = _tips2Size.y;
        _model.bottom_tips_skin2_clock_border.setActive(false);
        _model.bottom_tips_skin2_Image_bg.GetComponent<HorizontalLayoutGroup>().padding =
            new RectOffset(50, 50, 10, 0);
        if (_itemConfigList.get(_selectIndex).isLimitTime &&
            hme.building.hasBuildingItemLimitTime(_itemConfigList.get(_selectIndex).id))
        {
            height += 30;
            _model.bottom_tips_skin2_Image_bg.GetComponent<HorizontalLayoutGroup>().padding =
                new RectOffset(50, 50, 40, 0);
            _model.bottom_tips_skin2_clock_border.setActive(true);
            string buildingItemLimitTimeStr =
                TimeUtils.getDayOrTimeStringByMillis2(
                    hme.building.getBuildingItemLimitTime(_itemConfigList.get(_selectIndex).id));
            _model.bottom_tips_skin2_clock_border_Text.setString(buildingItemLimitTimeStr);
        }

        _model.bottom_tips_skin2_Image_bg.transform.sizeDelta = new Vector2(width, height);
        _model.bottom_tips_skin2_clock_border.transform.sizeDelta = new Vector2(width, height);
        // ReSharper restore PossibleNullReferenceException
    }

    /// <summary>
    /// used true shows the "already used" status, false the time-limited status.
    /// </summary>
    private void showTip2Used(string name, bool used)
    {
        _model.bottom_tips_skin2_event1.setActive(true);
        _model.bottom_tips_skin2_event3.setActive(false);
        _model.bottom_tips_skin2_event1.text.text = used
            ? GTextEnum.Already_use
            : GTextEnum.Time_limited_building_item;
        _model.bottom_tips_skin2_Image_name.setString(BaseC.logic.replaceText(20, name, null));
        showTip2();
    }

    /// <summary>
    /// A type of -1 leaves the currency icon unchanged; only types 1 and 10 load a new icon, and
    /// any other value keeps the previous one.
    /// </summary>
    private void showTip2Cost(string name, int cost, int type)
    {
        _model.bottom_tips_skin2_event1.setActive(false);
        _model.bottom_tips_skin2_event3.setActive(true);
        _model.bottom_tips_skin2_event3_Text_num.setString(cost + "");
        _model.bottom_tips_skin2_Image_name.setString(BaseC.logic.replaceText(20, name, null));
        if (type != -1)
        {
            switch (type)
            {
                case 1:
                    _model.bottom_tips_skin2_event3_Image_gold.load(CurrencyConfig.get(1).icon);
                    break;
                case 10:
                    _model.bottom_tips_skin2_event3_Image_gold.load(CurrencyConfig.get(10).icon);
                    break;
            }
        }

        showTip2();
    }

    /// <summary>
    /// Shows the key price of a group skin item; showTip2 runs before the amount is written, so the
    /// width comes from the name and the status blocks.
    /// </summary>
    private void showTip2Holiday(GBuildingItemConfig buildingItemConfig)
    {
        _model.bottom_tips_skin2_event1.setActive(false);
        _model.bottom_tips_skin2_event3.setActive(true);
        _model.bottom_tips_skin2_Image_name.setString(
            BaseC.logic.replaceText(20, buildingItemConfig.getName(), null));
        showTip2();

        GBuildingGroupSkinConfig buildingGroupSkinConfig =
            hme.buildingGroupSkin.getConfigByBuildId(buildingItemConfig.id);


        // The price is costKeys at the item's position in buildingItems; with no group skin config
        // the amount and icon keep their previous values.
        if (buildingGroupSkinConfig != null)
        {
            // ReSharper disable PossibleNullReferenceException
            int index = Array.IndexOf(buildingGroupSkinConfig.buildingItems, buildingItemConfig.id);
            _model.bottom_tips_skin2_event3_Text_num.setString(buildingGroupSkinConfig.costKeys[index] + "");
            _model.bottom_tips_skin2_event3_Image_gold.load(
                hme.buildingGroupSkin.getKeyIcon(buildingGroupSkinConfig.keyGoodId));
            // ReSharper restore PossibleNullReferenceException
        }
    }

    /// <summary>
    /// Sets one grid's highlight and scale (1 when selected, 0.9 otherwise) and sets the OK and
    /// video buttons for that item; indices without a grid are ignored.
    /// </summary>
    void selectGridItem(int index, bool select)
    {
        if (index>=_gridModelList.length()) return;
        UIElement_itemUnlockSkin grid = _gridModelList.get(index);
        // ReSharper disable once PossibleNullReferenceException
        grid.Image_selected.setActive(select);
        grid.scaleRoot.transform.localScale = select ? Vector3.one : Vector3.one * 0.9f;
        if (select == false)
        {
            grid.effTutorial.setActive(false);
        }
        GBuildingItemConfig buildingItemConfig = _itemConfigList[index];
        // An item with a running time limit can be applied directly.
        if (hme.building.hasBuildingItemLimitTime(buildingItemConfig.id))
        {
            this._model.bottom_Button_check.setActive(true);
            this._model.bottom_Button_checkVideo.setActive(false);
        }
        else if(buildingItemConfig.skinType!=0 && !hme.building.isVideo(buildingItemConfig) && !hme.building.getHPartData().unlockItemSets.contains(buildingItemConfig.id))
        {
            if (buildingItemConfig.skinType == 2)
            {
                this._model.bottom_Button_check.setActive(false);
                this._model.bottom_Button_checkVideo.setActive(false);
                GBuildingGroupSkinConfig buildingGroupSkinConfig =
                    hme.buildingGroupSkin.getConfigByBuildId(buildingItemConfig.id);
                if (buildingGroupSkinConfig != null)
                {
                    BuildingGroupSkinData skinData =
                        hme.buildingGroupSkin.getBuildingGroupSkinData(buildingGroupSkinConfig.functionID);
                    int index1 = Array.IndexOf(buildingGroupSkinConfig.buildingItems,
                        buildingItemConfig.id);

                    if (skinData.totalScore >= buildingGroupSkinConfig.costScores[index1])
                    {
                        this._model.bottom_Button_check.setActive(true);
                    }
                }
            }
            else
            {
                this._model.bottom_Button_check.setActive(false);
                this._model.bottom_Button_checkVideo.setActive(false);
            }
        }
        else if(hme.building.isVideo(buildingItemConfig)&&!hme.building.getHPartData().unlockItemSets.contains(buildingItemConfig.id))
        {
            this._model.bottom_Button_check.setActive(false);
            this._model.bottom_Button_checkVideo.setActive(true);
            SdkMnager.AdsSup.LogEntrance(6);
        }
        else
        {
            this._model.bottom_Button_check.setActive(true);
            this._model.bottom_Button_checkVideo.setActive(false);
        }
    }

    private void onRefreshLanguage()
    {
    }
    
    /// <summary>
    /// Applies the selected item, either by completing the build task or by changing the skin, then
    /// slides the panel out.
    /// </summary>
    private void onClickOK()
    {
        if (!_passData.isOver())
            return;
        _passData.reStart();
        GBuildingItemConfig buildingItemConfig = _itemConfigList.get(_selectIndex);
        bool needHideGameOuterAllUI = false;
        // Task mode: the gold price is checked first, then the clover cost for the task's current
        // level; a shortfall in either leaves the panel without applying anything.
        if (_taskID!=-1)
        {
            if (!Singleton<BuildingTaskActionController>.Instance.isInTask)
            {
                HGameUI.gameOuter.WaitUIAppear(4000);
            }
            int currencyCost = hme.building.getTaskCost(_buildingID, GBuildingItemGroupConfig.getG(_buildingID, _itemGroupId),
                buildingItemConfig.id);
            // An already unlocked item costs no gold.
            if (hme.building.getHPartData().unlockItemSets.contains(buildingItemConfig.id))
            {
                currencyCost = 0;
            }
            GBuildingTaskConfig buildingTaskConfig = GBuildingTaskConfig.getG(_taskID);
            int taskLv = hme.building.getGPartData().acceptTasks.get(_taskID);
            if (currencyCost > 0 && !((Player) me).role.hasCurrency(CurrencyType.GOLD, currencyCost))
            {
                 // Not enough gold opens the shop; SetShopHideOver reopens this panel once the
                 // shop closes.
                 HGameUI.shop.Open(false,new object[]{});
                 SetShopHideOver();
                 return;
            }
            else if (!((Player) me).role.hasCurrency(CurrencyType.CLOVER, buildingTaskConfig.costStar[taskLv]))
            {
                // Not enough clovers queues an auto-buy that records building, group, item and
                // task ids, then opens the star detail panel.
                this.hme.store.addAutoBuy(3, new int[]
                {
                    this._buildingID,
                    this._itemGroupId,
                    buildingItemConfig.id,
                    this._buildingID,
                    1,
                    this._taskID
                });
                openNotEnoughStar();
                return;
            }
            else
            {
                // Saves task progress: a single-stage task stores its id as finished; if stages
                // remain, finished is cleared and the current level stored; on the last stage the
                // id is stored with -1. With 3 stages, level 1 stores "1" and level 2 marks the
                // task finished.
                if (buildingTaskConfig.costStar.Length == 1)
                {
                    HGameC.playerSave.setString(ConstData.TASK_FINISHED, this._taskID.ToString());
                }
                else if (buildingTaskConfig.costStar.Length != hme.building.getGPartData().acceptTasks.get(this._taskID) + 1)
                {
                    HGameC.playerSave.setString(ConstData.TASK_FINISHED, "");
                    HGameC.playerSave.setString(ConstData.TASK_MoreTask, hme.building.getGPartData().acceptTasks.get(_taskID).ToString());
                }
                else
                {
                    HGameC.playerSave.setString(ConstData.TASK_FINISHED, this._taskID.ToString());
                    HGameC.playerSave.setString(ConstData.TASK_MoreTask, (-1).ToString());
                }

                if (!MainC.save.getBool(ConstData.FirstBuyBuildSkin))
                {
                    MainC.save.setBool(ConstData.FirstBuyBuildSkin, true);
                    EventTracker.Instance().Add("ItemId",buildingItemConfig.id+"" ?? "").LogEvent("first_buy_build_skin");
                }

                string skinBuyLog = string.Format("{0}_{1}_{2}", "buy_build_skin", _buildingID,_itemGroupId);
                int itemId = buildingItemConfig.id;
                // The current item is hidden before the task completes with the new item.
                Singleton<BuildItemChangeProxy>.Instance.HideCurrentBuildItem();
                hme.building.executeCompleteBuildTask(this._taskID,itemId, true);
                GamePlusLog.Instance.GpLogGoldSpend("CompleteBuildingTask",buildingTaskConfig.costStar[taskLv],skinBuyLog, "skinBuy");
                // The outer UI is hidden only after the slide-out, and only on this path.
                needHideGameOuterAllUI = true;
            }
        }
        else
        {
            // Skin changes require being online; otherwise nothing happens and the panel stays
            // open.
            if (!hme.hsystem.checkOnline(true))
                return;
            BuildingData buildingData = hme.building.getHPartData().buildingMap.get(this._buildingID);
            if (buildingData != null)
            {
                int index = buildingData.buildingGroupMap.get(_itemGroupId);
                // Picking the item already in use applies nothing and just closes.
                if (buildingItemConfig.id != index)
                {
                    // Unlocked items and skinType 2 items skip payment; skinType 2 ones are only
                    // reachable when selectGridItem enabled OK.
                    if (!hme.building.getHPartData().unlockItemSets.contains(buildingItemConfig.id) && buildingItemConfig.skinType != 2)
                    {
                        // ReSharper disable once PossibleNullReferenceException
                        int[] isBuy = countSkinCost(buildingItemConfig.id);
                        int currencyCost = 0;
                        if (isBuy != null && isBuy.Length != 0 && isBuy[0] == 1)
                        {
                            // Short of the price: clover shortfalls queue an auto-buy with 0 for
                            // the last two fields and open the star panel; other currencies open
                            // the shop.
                            if (!((Player) me).role.hasCurrency(isBuy[1], isBuy[2]))
                            {
                                if (isBuy[1] == CurrencyType.CLOVER)
                                {
                                    this.hme.store.addAutoBuy(3, new int[]
                                    {
                                        this._buildingID,
                                        this._itemGroupId,
                                        buildingItemConfig.id,
                                        this._buildingID,
                                        0,
                                        0
                                    });
                                    openNotEnoughStar();
                                    return;
                                }
                                else
                                {
                                     HGameUI.shop.Open(false,new object[]{});
                                    SetShopHideOver();
                                    return;
                                }
                            }

                            currencyCost = isBuy[2];
                        }
                        string skinChangeLog = string.Format("{0}_{1}_{2}", "change_build_skin", _buildingID,_itemGroupId);
                        // The spend log is written even when the cost is 0.
                        GamePlusLog.Instance.GpLogGoldSpend("ChangeBuildingItemSkin",currencyCost,skinChangeLog, "skinChange");
                        if (currencyCost > 0)
                        {
                            // The logged balance is the current clover amount minus the cost.
                            var balance = hme.role.getCurrency(CurrencyType.CLOVER) - currencyCost;
                            hme.hrole.CloverCostLog("building_skin_change", currencyCost, balance);
                        }
                    }
                    int itemId1 = buildingItemConfig.id;
                    hme.building.changeBuildingItemSkinForOffLine(_buildingID, _itemGroupId, itemId1, true);
                }
            }
        }
        GameC.guide.triggerEvent(1028, "onClickCheck");
        HGameUI.buySkinDialog.hide();
        // Hides the panel after the 0.5 second slide-down, then ends the scene task unless a
        // building task action is running.
        _model.bottom.transform.DOAnchorPosY(-400, 0.5f).SetEase(Ease.OutQuint).onComplete=(() =>
        {
            hide();
            if(needHideGameOuterAllUI)
                HGameUI.gameOuter.HideAllUI();
            if (!Singleton<BuildingTaskActionController>.Instance.isInTask)
            {
                HGameUI.sceneTips.EndTask();
            }
        });
    }

    /// <summary>
    /// After the shop closes, waits one callLater tick; if the awesomeItem panel is up it
    /// re-registers itself for the next close, otherwise it hides this panel and reopens it with
    /// the same task, building and group.
    /// </summary>
    private void SetShopHideOver()
    {
        HGameUI.shop.setHideOverCall(() =>
        {
            
            TimeDriver.instance.callLater(() =>
            {
                if (HGameUI.awesomeItem.isShow) //等待敬请期待界面出现再关闭
                {
                    SetShopHideOver();
                }
                else
                {
                    AfterOpenShopAction();
                    hide();
                    // Only three arguments are passed, so the reopened panel has no preselected
                    // item and no open source.
                    HGameUI.buySkin.Open(false, _taskID, _buildingID, _itemGroupId);
                }
            });
        });
    }

    /// <summary>
    /// Hides this panel first, then opens the star detail panel.
    /// </summary>
    private void openNotEnoughStar()
    {
        this.hide();
        HGameUI.starDetail.Open(false, 1, GTextEnum.Star_detail_tips);
    }

    /// <summary>
    /// Plays ad slot 6 when online and an ad is available; on success the VIP club opens and its
    /// callback applies the selected item.
    /// </summary>
    private void onClickOKVideo()
    {
        if(!hme.hsystem.checkOnline(true))
            return;
        if (!HGameC.playerUtil.AdAvalible(6))
        {
            HGameUI.getTips().showText(GTextEnum.Ad_play_fail);
            return;
        }
        // Cleared before the ad so a later close does not run a callback set for this opening.
        closeBack = null;
        SdkMnager.AdsSup.ShowAd(6, (result) =>
        {
            Debug.Log("家具广告播放结果 " + result);
            if (result)
            {
                HGameC.playerUtil.OpenVipClub(show: true,call: () =>
                {
                    AfterFurnitureAd();
                });
                
            }
        });
    }

    /// <summary>
    /// Applies the selected item when the index is still valid; if the panel is still showing it
    /// slides out first, otherwise only the scene task is ended.
    /// </summary>
    private void AfterFurnitureAd()
    {
        if (_itemConfigList != null && _itemConfigList.Count > _selectIndex && _selectIndex >= 0)
        {
            GBuildingItemConfig buildingItemConfig = _itemConfigList.get(_selectIndex);
            changeSkinAfterAd(buildingItemConfig);
        }
        
        HGameUI.buySkinDialog.hide();
        if (isShow)
        {
            _model.bottom.transform.DOAnchorPosY(-400, 0.5f).SetEase(Ease.OutQuint).onComplete=(() =>
            {
                hide();
                if (!Singleton<BuildingTaskActionController>.Instance.isInTask)
                {
                    HGameUI.sceneTips.EndTask();
                }
            });
        }
        else
        {
            if (!Singleton<BuildingTaskActionController>.Instance.isInTask)
            {
                HGameUI.sceneTips.EndTask();
            }
        }
    }

    /// <summary>
    /// Applies an item earned by ad without any payment, with the same task progress bookkeeping as
    /// onClickOK in task mode, and logs the reward.
    /// </summary>
    private void changeSkinAfterAd(GBuildingItemConfig buildingItemConfig)
    {
        if(this._taskID!=-1)
        {
            if (!Singleton<BuildingTaskActionController>.Instance.isInTask)
            {
                HGameUI.gameOuter.WaitUIAppear(4000);
            }
            if (GBuildingTaskConfig.getG(this._taskID).costStar.Length == 1)
            {
                HGameC.playerSave.setString(ConstData.TASK_FINISHED, this._taskID+"");
            }
                    else if (GBuildingTaskConfig.getG(this._taskID).costStar.Length != this.hme.building.getGPartData().acceptTasks.get(this._taskID) + 1)
            {
                
                HGameC.playerSave.setString(ConstData.TASK_FINISHED, "");
                HGameC.playerSave.setString(ConstData.TASK_MoreTask, this.hme.building.getGPartData().acceptTasks.get(this._taskID).ToString());
            }
            else
            {
                HGameC.playerSave.setString(ConstData.TASK_FINISHED, this._taskID+"");
                HGameC.playerSave.setString(ConstData.TASK_MoreTask, (-1).ToString());
            }
            if (!MainC.save.getBool(ConstData.FirstBuyBuildSkin))
            {

                MainC.save.setBool(ConstData.FirstBuyBuildSkin,true);//首次购买时间节点
                    EventTracker.Instance().Add("ItemId",buildingItemConfig.id+"" ?? "").LogEvent("first_buy_build_skin");
            }
            this.hme.building.executeCompleteBuildTask(this._taskID,buildingItemConfig.id  ,true);
            SdkMnager.AdsSup.LogReward(buildingItemConfig.id, 1, GAdsSupUtils.AdRewardType.Ads);
        }
        else
        {
            // Skin-change mode changes the item only if it differs from the current one, logging
            // the reward only in that case.
            BuildingData buildingData = this.hme.building.getHPartData().buildingMap.get(this._buildingID);
            int index = buildingData.buildingGroupMap.get(this._itemGroupId);
            if(buildingItemConfig.id != index)
            {
                hme.building.changeBuildingItemSkinForOffLine(this._buildingID, this._itemGroupId, buildingItemConfig.id, true);
                SdkMnager.AdsSup.LogReward(buildingItemConfig.id, 1, GAdsSupUtils.AdRewardType.Ads);
            }
        }
    }

    /// <summary>
    /// Asks the building system for the price of itemID within this building and group; the result
    /// layout is described in refreshTips.
    /// </summary>
    private int[] countSkinCost(int itemID)
    {
        return this.hme.building.countSkinCost(this._buildingID, this._itemGroupId, itemID);
    }

    /// <summary>
    /// Public close that does nothing when the panel is not showing.
    /// </summary>
    public void closeUI()
    {
        if (!this.isShow) return;
        this.onCloseClick();
    }

    /// <summary>
    /// Throttled close: clears saved task progress, cancels the task action and slides out;
    /// closeBack runs once after the animation, while the scene task ends right away.
    /// </summary>
    private void onCloseClick()
    {
        if (!_passData.isOver())
            return;
        _passData.reStart();
        HGameC.playerSave.setString(ConstData.TASK_FINISHED, "");
        HGameC.playerSave.setString(ConstData.TASK_COUNT, "");
        HGameUI.buySkinDialog.hide();
        HGameUI.gameOuter.CheckUICount();
        Singleton<BuildingTaskActionController>.Instance.CancelTask();

        _model.bottom.transform.DOAnchorPosY(-400, 0.5f).SetEase(Ease.OutQuint).onComplete=(() =>
        {
            hide();
            if (closeBack != null)
            {
                closeBack();
                closeBack = null;
            }

        });
        HGameUI.sceneTips.EndTask();
    }

    /// <summary>
    /// True when the item id is in the player's unlocked item set.
    /// </summary>
    private bool IsUnLockBuilding(int id)
    {
        return this.hme.building.getHPartData().unlockItemSets.contains(id);
    }
    /// <summary>
    /// Ends the preview, deselects the current grid, destroys all grids and, for open source 0,
    /// reopens functionGroup.
    /// </summary>
    protected override void onExit()
    {
        base.onExit();
        PlayerUtil.fromLimitedBuy = false;
        // -1 is passed where onItemClick passes an item id.
        Singleton<BuildNewControl>.Instance.OnEndChangeBuildItem(this._buildingID, this._itemGroupId,-1,true);
        if (_selectIndex != -1)
        {
            selectGridItem(_selectIndex, false);
        }

        clearGrid();
          
        switch (openSource)
        {
            case 0:
                HGameUI.functionGroup.Open2(false,new object[]{0,0});
                break;
        }
    }

    /// <summary>
    /// DestroyImmediate removes the clones at once, so new grids created in the same frame do not
    /// coexist with old ones.
    /// </summary>
    void clearGrid()
    {
        foreach (var VARIABLE in this._gridModelList)
        {
            UnityEngine.Object.DestroyImmediate(VARIABLE.gameObject);
        }
        this._gridModelList.clear();
    }

    protected override void dispose()
    {
        base.dispose();
    }
    
    /// <summary>
    /// True when there are at least two show arguments; as a side effect it copies argument 1 into
    /// _buildingID. The task id itself is not checked.
    /// </summary>
    public bool isTaskMode()
    {
        if (this._showArgs == null) return false;
        if (_showArgs.Length < 2) return false;
        this._buildingID = (int) _showArgs[1];
        return true;
    }

    /// <summary>
    /// Stores the callback run once by onCloseClick after the panel hides.
    /// </summary>
    public void SetCloseBack(Action back)
    {
        closeBack = back;
    }

    /// <summary>
    /// Reopens the outer game UI after the shop closes.
    /// </summary>
    private void AfterOpenShopAction()
    {
       HGameUI.gameOuter.Open(false);
    }
    
    /// <summary>
    /// Each tick updates every grid's clock from the remaining time and then the clock text in both
    /// tip styles for the selected item.
    /// </summary>
    private void onRefreshLimitTime(int delay)
    {
        if (_itemConfigList == null || _itemConfigList.Count == 0)
        {
            return;
        }

        for (int i = 0; i < _itemConfigList.Count; i++)
        {
            // Guards against a missing grid when createGrid returned early.
            if (_gridModelList.Count>i)
            {
                var grid = _gridModelList.get(i);

                GBuildingItemConfig buildingItemConfig = _itemConfigList.get(i);
                int limitTime = hme.building.getBuildingItemLimitTime(buildingItemConfig.id);
                // When time runs out the clock hides; if it is the selected limited item and the
                // two-line tip's clock is visible, the whole panel hides.
                if (limitTime <= 0)
                {
                    grid.clock.setActive(false);
                    if (i == this._selectIndex && this._itemConfigList.get(this._selectIndex).isLimitTime && this._model.bottom_tips_skin2_clock_border.gameObject.activeSelf && hme.building.isLimitBuildingItem(buildingItemConfig.id))
                    {
                        this.hide();
                    }
                }
                else
                {
                    grid.clock.setActive(true);
                    if (limitTime > 0)
                    {
                        string buildingItemLimitTimeStr = TimeUtils.getDayOrTimeStringByMillis2(limitTime);
                        grid.clock_Text.setString(buildingItemLimitTimeStr);
                    }
                    else
                    {
                        grid.clock_Text.setString("--");
                    }
                
                }
            }
        }

        // Only the selected item's tip clocks are refreshed, and only while its time limit is
        // still running.
        if (_itemConfigList.Count > _selectIndex && _selectIndex != -1)
        {
            GBuildingItemConfig buildingItemConfig = _itemConfigList.get(_selectIndex);
            if (buildingItemConfig.isLimitTime && hme.building.hasBuildingItemLimitTime(buildingItemConfig.id))
            {
                string buildingItemLimitTimeStr =
                    TimeUtils.getDayOrTimeStringByMillis2(
                        hme.building.getBuildingItemLimitTime(buildingItemConfig.id));
                _model.bottom_tips_skin2_clock_border_Text.setString(buildingItemLimitTimeStr);
                _model.bottom_tips_skin_clock_border_Text.setString(buildingItemLimitTimeStr);
            }
        }
    }
}
