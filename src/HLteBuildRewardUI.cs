/*
 * Shows a building-reward panel for the LTE function. It has a horizontal carousel of rooms in
 * which the centred room is enlarged and described in a detail pane, plus harvest totals, the
 * harvest-claim limit and an offer to buy a battle-pass tier that raises that limit. On entry,
 * RefreshRoomList builds _roomItemDataList from room configs and player progress, with two hidden
 * padding entries at each end, and ScrollToStart centres the first room still worth upgrading.
 * Scroll callbacks turn the scroll position into a page index. OnRefreshPage restyles the recycled
 * grids around that index, and SwitchPage animates the detail pane, which RefreshRoomDetail fills
 * from the same list.
 */
using DG.Tweening;
using Hotfix;
using hotfix.BattlePass;
using ShineEngine;
using System;
using System.Linq;
using Tripeaks.Framework.Utility;
using Tripeaks.Utils;
using TriPeaks.Global;
using UnityEngine;
using Random = System.Random;

/// <summary>
/// 建设奖励
/// </summary>
public class HLteBuildRewardUI : HGameUIBase
{
    private const int LteFunctionId = 526;

    /// <summary>
    /// Typed handle to the model created in createModel, so widgets can be reached without casting.
    /// </summary>
    private UIModel_lteBuildRewardUI _model;

    private class RoomCountDownData
    {
        public long RewardCd;
        public long CdStartTime;
    }

    /// <summary>
    /// One carousel entry. Real rooms carry config and progress, the coming-soon entry has IsOpen
    /// false and no RoomConfig, and padding entries only set IsTransparent.
    /// </summary>
    public class RoomItemData
    {
        public int Id;
        public GPersonalAdventureRoomConfig RoomConfig;
        /// <summary>
        /// Reward the room gives at its current level; for coin rooms this is the sum of levelCoin
        /// up to RoomLevel.
        /// </summary>
        public int CurCurrencyNum;
        /// <summary>
        /// Extra reward the next level adds; stays 0 when the room is already at FullLevel.
        /// </summary>
        public int LevelUpCurrencyNum;
        public int RoomLevel;
        public int FullLevel;
        public bool IsUnlock;
        public bool IsOpen;
        public int CurrencyType;
        /// <summary>
        /// Padding entries that keep real rooms centrable at both ends of the carousel;
        /// RefreshDataAction hides their grids.
        /// </summary>
        public bool IsTransparent;
    }

    // data

    private int _functionId;

    // view
    private UIPuzzleSScrollView<UIElement_lteBuildRewardItem> _uiSScrollView;
    private const float SmallScale = 0.6f;
    /// <summary>
    /// Offset added to the raw scroll position so that whole multiples of the grid width line up
    /// with a grid centred on screen; set by ReSizeSScrollView.
    /// </summary>
    private float _scrollViewNormalPosX;
    /// <summary>
    /// Data index of the room last centred by OnRefreshPage; OnScroll compares against it to skip
    /// redundant restyling.
    /// </summary>
    private int _currentPage;

    /// <summary>
    /// Player whose building, adventure and battle-pass data feed every value on this panel.
    /// </summary>
    public HPlayer hme;
    /// <summary>
    /// Snap tween started by OnScrollEnd; killed before a new snap so two tweens never fight over
    /// the scroll position.
    /// </summary>
    private Tweener _tweener;

    private float _scrollOffset;
    /// <summary>
    /// Shrink-and-grow tween of the detail pane in SwitchPage; killed on each page change so a
    /// stale callback cannot refresh an old page.
    /// </summary>
    private Tweener _infoScaleTweener;
    /// <summary>
    /// Battle-pass function id and pack id of the current purchase offer, remembered so onBuyBp can
    /// match the purchase event to this offer.
    /// </summary>
    private int _bpFuncId;
    private int _bpPackFuncId;
    private RoomCountDownData _countDown;
    private int _updateIndex;
    public HLteBuildRewardUI() : base()
    {
        // Cached once at construction; every refresh reads through this reference.
        hme = HGameC.player;
    }

    protected override UIModel createModel()
    {
        _model = new UIModel_lteBuildRewardUI();
        return _model;
    }

    protected override void init()
    {
        base.init();
        _model.Button_close.click = onButtonClick;
        // Each player event refreshes only its part of the panel: harvest coin text, battle-pass
        // purchase, or the harvest-limit area.
        registPlayerEventListener(578, HarvestIconStatus);
        registPlayerEventListener(575, OnPersonalAdventureReceiveAward);
        registPlayerEventListener(450, onBuyBp);
        registPlayerEventListener(755, RefreshHarvestLimit);

        // Runs after the model exists, because the scroll view is built on the model's sScrollView
        // object.
        initSScrollView();
    }

    private void initSScrollView()
    {
        _uiSScrollView = new UIPuzzleSScrollView<UIElement_lteBuildRewardItem>();
        _uiSScrollView.setCreateFunc(() => new UIElement_lteBuildRewardItem());
        _uiSScrollView.name = "sScrollView";
        _uiSScrollView.init(_model.sScrollView.gameObject);
        // The scroll view recycles a fixed set of grids, and RefreshDataAction rebinds a grid
        // whenever it is shown for a different data index.
        _uiSScrollView.setDataAction(RefreshDataAction);
        _uiSScrollView.scrollView.setScrollPosChangeAction(OnScroll);
        _uiSScrollView.scrollView.setEndAction(OnScrollEnd);
        // Must follow init, since the offset is measured from grid 1, which exists only after the
        // grids are created.
        ReSizeSScrollView();
    }

    /// <summary>
    /// Shared click debounce for harvest and battle-pass purchase: a click counts only once the 300
    /// interval since the last accepted click has passed.
    /// </summary>
    private readonly TimePassData _clickTimePassData = TimePassData.createForOver(300);

    private readonly SList<RoomItemData> _roomItemDataList = new SList<RoomItemData>();

    /// <summary>
    /// Binds data entry dataIndex to recycled grid itemIndex. Padding entries hide the grid, and
    /// all others are shown and filled by OnRoomListDisplay.
    /// </summary>
    private void RefreshDataAction(int itemIndex, int dataIndex)
    {
        //拿到gameobject设置数据更新
        var item = _uiSScrollView.getGrid(itemIndex);
        var dat = _roomItemDataList[dataIndex];
        if (dat.IsTransparent)
        {
            item.setActive(false);
            return;
        }

        item.setActive(true);
        OnRoomListDisplay(item, dat);
    }

    private void OnScroll(float pos)
    {
        var gridWidth = _uiSScrollView.scrollView.getGridWidth();
        // Rounds to the nearest whole grid and adds one, matching the (page - 1) * gridWidth -
        // _scrollOffset position used by ScrollToStart. With gridWidth 400, pos + offset = 850
        // gives 1050 / 400 = 2, so page 3.
        var page = (int)((pos + _scrollOffset + gridWidth / 2) / gridWidth) + 1;
        if (page != _currentPage)
        {
            OnRefreshPage(page);
        }
    }

    /// <summary>
    /// When dragging stops, snaps to the nearest grid boundary, clamped so the centred entry is a
    /// real room and never padding.
    /// </summary>
    private void OnScrollEnd()
    {
        var curPos = _uiSScrollView.scrollView.getScrollPosion;
        var gridWidth = _uiSScrollView.scrollView.getGridWidth();
        // Unlike OnScroll there is no +1 here, so this page is the grid count behind the centred
        // data index; page 1 centres data index 2, the first real room.
        var page = (int)((curPos + _scrollOffset + gridWidth / 2) / gridWidth);
        // Count - 4 centres data index Count - 3, the last non-padding entry. Past either limit
        // the scroll view's own spring-back tween is killed in a deferred call, so only the snap
        // tween below moves the view.
        if (page >= _roomItemDataList.Count - 4)
        {
            page = _roomItemDataList.Count - 4;
            TimeDriver.instance.callLater(()=>
            {
                _uiSScrollView.scrollView.KillBackTween();
            });
        }
        if (page < 1)
        {
            page = 1;
            TimeDriver.instance.callLater(()=>
            {
                _uiSScrollView.scrollView.KillBackTween();
            });
        }
        // Snap target in raw scroll units. Duration is 0.5 s per grid width travelled, e.g. 1.5
        // grids away gives 0.75 s.
        var pos = page * gridWidth - _scrollOffset;
        _tweener?.Kill();
        _tweener = DOTween.To(() => curPos, value =>
        {
            // The tween may outlive the panel, so the setter does nothing once the panel is hidden
            // or the view is gone.
            if (!isShow || _uiSScrollView == null || _uiSScrollView.scrollView == null)
            {
                return;
            }

            _uiSScrollView.scrollView.setScrollPosion(value);
        }, pos, Math.Abs(pos - curPos) / gridWidth * 0.5f);
    }

    /// <summary>
    /// Centres data index i: its grid gets full scale, white tint and no mask, and the neighbouring
    /// grids get SmallScale, grey tint and a mask. isAnim false applies the change instantly, as on
    /// first open.
    /// </summary>
    private void OnRefreshPage(int i, bool isAnim = true)
    {
        // Only data indices 2 to Count - 3 are real rooms; padding positions are ignored and
        // _currentPage keeps its last value.
        if (i >= _roomItemDataList.Count - 2)
        {
            return;
        }

        if (i < 2)
        {
            return;
        }

        _currentPage = i;
        var scale = new Vector2(0, 0);
        var normalPos = new Vector2(0, 0);
        var count = _uiSScrollView.gridSize;
        // Grids are recycled round-robin, so data index i lives in grid i % gridSize.
        var index = i % count;
        var item = _uiSScrollView.getGrid(index);
        // Skips restyling when that grid currently shows the last padding entry.
        if (_uiSScrollView.getGridDataIndexByGrid(item) == _roomItemDataList.Count - 1)
        {
            return;
        }
        //大图
        var itemRect = item.root.transform;
        if (isAnim)
        {
            itemRect.DOScale(1, 0.5f);
        }
        else
        {
            itemRect.localScale = Vector3.one;
        }

        // Tint is applied to every Image beneath the grid; white restores the original artwork
        // colour.
        FindChildAndImageComeToBlack(item.transform, new Color(1, 1, 1, 1f));
        item.mask.setActive(false);
        itemRect.GetComponent<RectTransform>().anchoredPosition = normalPos;
        //小图
        var nextIndex = (i + 1) % count;
        var lastIndex = (i - 1) % count;
        // The third small grid is normally two places ahead of the centre; i - 2 is used only when
        // i + 2 wraps back to slot i.
        var index2 = (i + 2) % count == i ? (i - 2) % count : (i + 2) % count;
        var nextItem = _uiSScrollView.getGrid(nextIndex);
        var lastItem = _uiSScrollView.getGrid(lastIndex);
        var lastItem2 = _uiSScrollView.getGrid(index2);
        nextItem.mask.setActive(true);
        lastItem.mask.setActive(true);
        lastItem2.mask.setActive(true);
        if (isAnim)
        {
            nextItem.root.transform.DOScale(SmallScale, 0.5f);
            lastItem.root.transform.DOScale(SmallScale, 0.5f);
            lastItem2.root.transform.DOScale(SmallScale, 0.5f);
        }
        else
        {
            nextItem.root.transform.localScale = Vector3.one * SmallScale;
            lastItem.root.transform.localScale = Vector3.one * SmallScale;
            lastItem2.root.transform.localScale = Vector3.one * SmallScale;
        }

        FindChildAndImageComeToBlack(nextItem.transform, new Color(0.5f, 0.5f, 0.5f, 1));
        FindChildAndImageComeToBlack(lastItem.transform, new Color(0.5f, 0.5f, 0.5f, 1));
        FindChildAndImageComeToBlack(lastItem2.transform, new Color(0.5f, 0.5f, 0.5f, 1));
        // Both the centre and the side grids are reset to anchored position zero, undoing any
        // offset left on a recycled grid.
        nextItem.root.transform.anchoredPosition = scale;
        lastItem.root.transform.anchoredPosition = scale;
        lastItem2.root.transform.anchoredPosition = scale;
        // Refreshes the detail pane for the same data index, with or without its shrink-and-grow
        // animation.
        SwitchPage(i, isAnim);
    }

    /// <summary>
    /// Recursively sets the colour of every Image among the descendants of transform; the
    /// transform's own Image, if any, is left untouched.
    /// </summary>
    private void FindChildAndImageComeToBlack(Transform transform, Color setColor)
    {
        for (var i = 0; i < transform.childCount; i++)
        {
            var t = transform.GetChild(i);
            var img = t.GetComponent<UnityEngine.UI.Image>();
            if (img != null)
            {
                img.color = setColor;
            }

            FindChildAndImageComeToBlack(transform.GetChild(i), setColor);
        }
    }

    private void ReSizeSScrollView()
    {
        // Screen x at which a grid is horizontally centred. For example, a real width of 1080 and
        // a grid width of 400 give 540 - 200 = 340.
        var anchoredPosX = ImageMatch.realWidth / 2f - _uiSScrollView.scrollView.getGridWidth() / 2;
        // Offset from that centred position to grid 1's current x; OnScroll and OnScrollEnd add
        // it, and ScrollToStart subtracts it.
        _scrollOffset = anchoredPosX - _uiSScrollView.getGrid(1).transform.anchoredPosition.x;
    }

    /// <summary>
    /// Opens the carousel on the first open, unlocked, not-yet-full room. The search starts at data
    /// index 3, and the view falls back to index 2, the first room after sorting, when none is
    /// found.
    /// </summary>
    private void ScrollToStart()
    {
        var page = 2;
        for (var i = page + 1; i < _roomItemDataList.Count; i++)
        {
            var cur = _roomItemDataList[i];
            if (cur.IsOpen && cur.IsUnlock && cur.RoomLevel < cur.FullLevel)
            {
                page = i;
                break;
            }
        }

        var gridWidth = _uiSScrollView.scrollView.getGridWidth();
        // Page p sits at raw position (p - 1) * gridWidth - _scrollOffset, the inverse of the
        // rounding in OnScroll.
        _uiSScrollView.scrollView.setScrollPosion((page - 1) * gridWidth - _scrollOffset);
        // No animation on first open, so the carousel appears already styled.
        OnRefreshPage(page, false);
    }


    protected override void onEnter()
    {
        base.onEnter();
        Tripeaks.Utils.MatchUtil.bgMatch(_model.Image_bg.transform);
        _model.Text_profitTips.setString(GTextEnum.LTE_new_desc_3);
        _functionId = LteFunctionId;

        // The list must be rebuilt before ScrollToStart, which reads room state and bounds from
        // it.
        RefreshRoomList();
        ScrollToStart();

        RefreshHarvestCoin();
        RefreshHarvestStar();
        RefreshHarvestReward();
        RefreshHarvestLimit();
    }

    protected override void onExit()
    {
        base.onExit();
        // Stops the periodic update registered under _updateIndex, if any, so it does not run
        // while the panel is closed.
        ClearHarvestInterval();
    }

    private void onButtonClick()
    {
        hide();
    }

    // Harvest领取按钮
    private void OnButtonHarvestClick()
    {
        //防止多次点中
        if (!_clickTimePassData.isOver()) return;
        // Restarted before the request so repeated taps within the debounce window are dropped.
        _clickTimePassData.reStart();
        Singleton<LteFbControl>.Instance.ReceiveGoldReward(true);
    }

    private void HarvestIconStatus()
    {
        RefreshHarvestCoin();
    }

    private void OnPersonalAdventureReceiveAward()
    {
        RefreshHarvestCoin();
    }

    private void RefreshHarvestCoin()
    {
        // Nothing is shown when the player has no data for the harvest-coin room.
        var roomData = hme.personalAdventure.GetRoomData(LteFunctionId, hme.personalAdventure.GetHarvestCoinRoomId());
        if (roomData == null)
        {
            return;
        }

        var mul = hme.building.harvestCoinFactor();
        var percent = hme.building.getHarvestCoinActivityPercent(); // 建设光环：领取系数活动加成
        // Base harvest coin times the harvest factor and the event percentage, rounded up and
        // shortened for display. For example, 1001 × 1.5 × 1.0 = 1501.5 becomes 1502.
        var value = NumberUtil.SimplifyNumberLength((long)Math.Ceiling(hme.building.HarvestCoin() * mul * percent));

        _model.Text_addGold.setString("+" + value);
    }

    /// <summary>
    /// Sums the pending rewards of every non-gold room, counting only positive values; the clover
    /// line is shown only when the total is above zero.
    /// </summary>
    private void RefreshHarvestStar()
    {
        _model.Image_clover.setActive(false);
        var harvestableRoomIds = hme.personalAdventure.GetNotGoldRoomIds();
        var reward = 0;
        harvestableRoomIds.forEach(roomId =>
        {
            var roomReward = hme.personalAdventure.getRoomReward(_functionId, roomId);
            if (roomReward.value > 0)
            {
                reward += roomReward.value;
            }
        });

        if (reward > 0)
        {
            var value = NumberUtil.SimplifyNumberLength((long)reward);
            _model.Image_clover.setActive(true);
            _model.Text_clover.setString("+" + value);
        }
    }

    private void RefreshHarvestReward()
    {
    }

    private void ClearHarvestInterval()
    {
        // Only positive handles are cleared; resetting to -1 keeps a second call from clearing
        // again.
        if (_updateIndex > 0)
        {
            TimeDriver.instance.clearInterval(_updateIndex);
            _updateIndex = -1;
        }
    }

    /// <summary>
    /// Shows claims against the cap in red once the cap is reached. It then picks a battle-pass
    /// icon and a purchase offer from up to two battle passes, found by GetFunctionId(true) and
    /// GetFunctionId(false).
    /// </summary>
    private void RefreshHarvestLimit()
    {
        _model.Text_harvestLimitTitle.setString(GTextEnum.Lte_new_building_desc2);
        _model.Text_harvestLimit.setString(hme.building.GetHarvestClaimStr());
        _model.Text_harvestLimit.text.color = hme.building.isReachHarvestMax() ? Color.red : Color.white;
        // Both battle-pass widgets start hidden, and ShowBpButton and ShowBuyBp enable only what
        // applies.
        _model.battlePass.setActive(false);
        _model.Image_harvestBpIcon.setActive(false);
        var funcId = hme.battlePassNewSeason.GetFunctionId(true);
        var funcId1 = hme.battlePassNewSeason.GetFunctionId(false);
        var level = hme.battlePassNewSeason.getVipLevel(funcId);
        var level1 = hme.battlePassNewSeason.getVipLevel(funcId1);

        var bpConfig = funcId > 0 ? GBattlePassNewMainConfig.getG(funcId) : null;
        var bpConfig1 = funcId1 > 0 ? GBattlePassNewMainConfig.getG(funcId1) : null;

        // A battle pass counts only when it has an id, a config and at least one VIP tier that
        // adds harvest claims.
        var hasHarvestFirst =
            funcId > 0 && bpConfig != null && (bpConfig.vip1harvestNum > 0 || bpConfig.vip2harvestNum > 0);

        var hasHarvestNext =
            funcId1 > 0 && bpConfig1 != null && (bpConfig1.vip1harvestNum > 0 || bpConfig1.vip2harvestNum > 0);

        if (hasHarvestFirst)
        {
            if (!hasHarvestNext)
            {
                ShowBpButton(bpConfig, level);
            }
            else
            {
                // With both passes relevant, the second pass's icon is used only when the player
                // owns nothing in the first but has a tier in the second.
                if (level <= 0 && level1 > 0)
                {
                    ShowBpButton(bpConfig1, level1);
                }
                else
                {
                    ShowBpButton(bpConfig, level);
                }
            }
        }
        else
        {
            if (hasHarvestNext)
            {
                ShowBpButton(bpConfig1, level1);
            }
        }


        // The buy offer goes to the first qualifying pass not yet at tier 2, otherwise to the
        // second. For example, first at level 2 and second at 0 shows the first pass's tier-2 icon
        // and offers the second pass.
        if (hasHarvestFirst && level < 2)
        {
            ShowBuyBp(bpConfig);
        }
        else
        {
            if (hasHarvestNext && level1 < 2)
            {
                ShowBuyBp(bpConfig1);
            }
        }
    }

    /// <summary>
    /// Level 1 shows the VIP1 icon and level 2 the VIP2 icon; any other level, including 0, hides
    /// the icon.
    /// </summary>
    private void ShowBpButton(GBattlePassNewMainConfig config, int level)
    {
        var icon = _model.Image_harvestBpIcon.transform.GetComponent<ImageLoader>();
        switch (level)
        {
            case 1:
                _model.Image_harvestBpIcon.setActive(true);
                icon.load(config.vip1IconPath);
                break;
            case 2:
                _model.Image_harvestBpIcon.setActive(true);
                icon.load(config.vip2IconPath);
                break;
            default:
                _model.Image_harvestBpIcon.setActive(false);
                break;
        }
    }

    /// <summary>
    /// Fills the purchase offer for the tier-2 pack and shows what the claim cap would become after
    /// buying it.
    /// </summary>
    private void ShowBuyBp(GBattlePassNewMainConfig config)
    {
        _bpFuncId = config.id;
        _model.battlePass.setActive(true);
        var addNum = config.vip2harvestNum;
        _bpPackFuncId = config.vip2PackId;
        // A player with the silver tier but not gold is offered the upgrade pack, and only the
        // difference in claims is shown. For example, vip1 5 and vip2 12 show the cap plus 7.
        if (!hme.battlePassNewSeason.IsVipByRewardType(_bpFuncId, BattlePassRewardType.Gold) &&
            hme.battlePassNewSeason.IsVipByRewardType(_bpFuncId, BattlePassRewardType.Silver))
        {
            _bpPackFuncId = config.vip1to2PackId;
            addNum -= config.vip1harvestNum;
        }

        _model.Text_harvestBp.setString(string.Format(GTextEnum.Lte_new_building_desc3,hme.building.GetMaxHarvestNum() + addNum));

        var packTool = hme.hfunc.getOperationsActivity1Tool(_bpPackFuncId);
        // When the pack has no activity tool, the offer keeps its text but gets no price and no
        // click handler.
        if (packTool == null)
        {
            return;
        }

        var packConfig = hme.operationsActivity1.GetSingleConfig(_bpPackFuncId);
        var packProductId = packConfig.productId;
        // Shop currency type 2 shows the platform store price; any other type shows element 1 of
        // the coin-shop cost array with the coin icon.
        if (packConfig.shopCurrencyType == 2)
        {
            _model.Text_bpPrice.setString($"{OsUtil.Price(packProductId)}");
            _model.Image_bpCoin.setActive(false);
            _model.Image_bpRmb.setActive(true);
        }
        else
        {
            var value = GCoinShopConfig.getG(packProductId).costCurrency[1];
            _model.Text_bpPrice.setString($"{value}");
            _model.Image_bpCoin.setActive(true);
            _model.Image_bpRmb.setActive(false);
        }

        _model.Image_buyBpIcon.load(config.vip2IconPath);

        // Checks that the player is online and the click is outside the debounce window, then buys
        // one of the selected pack.
        _model.Button_buyBp.click = () =>
        {
            //联网检查
            if (!hme.hsystem.checkOnline()) return;
            //防止多次点中
            if (!_clickTimePassData.isOver()) return;
            _clickTimePassData.reStart();
            packTool.buyOnce(packConfig.id);
        };
    }

    /// <summary>
    /// Purchase event payload is a pack function id. Only the pack offered here grants tier 2 of
    /// _bpFuncId, after which the limit area is redrawn.
    /// </summary>
    private void onBuyBp(object obj)
    {
        if ((int)obj == _bpPackFuncId)
        {
            hme.battlePassNewSeason.OnBuyVip(_bpFuncId, 2, false);
            RefreshHarvestLimit();
        }
    }

    /// <summary>
    /// Rebuilds carousel data: one entry per open room config, plus a coming-soon entry, sorted,
    /// then wrapped in two transparent entries at each end.
    /// </summary>
    private void RefreshRoomList()
    {
        _roomItemDataList.clear();
        var bDic = GPersonalAdventureRoomConfig.getGDic();
        // Without adventure data for the function the list stays empty and the scroll view keeps
        // its previous data.
        var adventureData = hme.personalAdventure.getHPartData().functionDataMap.@get(_functionId);
        if (adventureData == null)
        {
            return;
        }

        bDic.forEachValue(roomConfig =>
        {
            var room = new RoomItemData();
            var id = roomConfig.id;
            // Returning from the lambda skips this config, the same as continue in a loop.
            if (!roomConfig.open)
            {
                //未开启
                return;
            }

            room.RoomConfig = roomConfig;
            room.RoomLevel = hme.personalAdventure.getRoomCurLevel(_functionId, id);
            // Levels count as buildId entries minus 2; a room with RoomLevel equal to this is
            // treated as full everywhere else.
            room.FullLevel = roomConfig.buildId.Length - 2;
            room.Id = id;
            var isUnlock = hme.personalAdventure.IsRoomUnLock(_functionId, id);
            room.IsUnlock = isUnlock;
            room.IsOpen = true;
            // The harvest-coin room shows the current harvest task coin and has no level-up
            // reward.
            if (hme.personalAdventure.IsHarvestCoin(id))
            {
                //本金
                room.CurCurrencyNum = hme.building.HarvestTaskCoin();
                room.CurrencyType = 1;
                room.LevelUpCurrencyNum = 0;
                _roomItemDataList.add(room);
            }
            else if (roomConfig.currencyType == 10)
            {
                //星星
                room.CurrencyType = 10;
                var dIntData = hme.personalAdventure.getRoomReward(_functionId, id);
                room.CurCurrencyNum = dIntData.value;
                if (room.RoomLevel < room.FullLevel)
                {
                    var num = 0;
                    // Next-level star reward is the sum, over the room's furniture, of the
                    // positive currencyNum in each furniture's level-up entry for the current
                    // level. Furniture with no entry at that level or a missing config adds
                    // nothing.
                    foreach (var i in roomConfig.furnitureIds)
                    {
                        var config = GPersonalAdventureFurnitureConfig.getG(i);
                        if (config.levelUpId.Length <= room.RoomLevel)
                        {
                            continue;
                        }

                        var levelUpConfig = GPersonalAdventureLevelUPConfig.getG(config.levelUpId[room.RoomLevel]);
                        if (levelUpConfig == null)
                        {
                            continue;
                        }

                        if (levelUpConfig.currencyNum <= 0)
                        {
                            continue;
                        }

                        num += levelUpConfig.currencyNum;
                    }

                    room.LevelUpCurrencyNum = num;
                }

                _roomItemDataList.add(room);
            }
            else
            {
                var roomLevel = room.RoomLevel;
                var curCurrencyNum = 0;
                // Current reward is levelCoin summed over levels below RoomLevel. For example,
                // levelCoin [100, 200, 300] at level 2 gives 300, with a next-level step of 300.
                for (var i = 0; i < roomConfig.levelCoin.Length; i++)
                {
                    if (i < roomLevel)
                    {
                        curCurrencyNum += roomConfig.levelCoin[i];
                    }
                }

                room.CurCurrencyNum = curCurrencyNum;
                room.CurrencyType = 1;

                if (room.RoomLevel < room.FullLevel)
                {
                    room.LevelUpCurrencyNum = roomConfig.levelCoin[room.RoomLevel];
                }

                _roomItemDataList.add(room);
            }
        });


        // Coming-soon placeholder; IsOpen false makes the sort place it after all open rooms.
        _roomItemDataList.add(new RoomItemData() { Id = 254, IsOpen = false });

        if (_roomItemDataList.Count > 1)
        {
            _roomItemDataList.sort(OnRoomItemSort);
        }

        // Inserting -256 then -255 at index 0 leaves -255 first. Data indices 0, 1, Count - 2 and
        // Count - 1 are padding, and the paging bounds in OnScrollEnd and OnRefreshPage rely on
        // this layout.
        _roomItemDataList.insert(0, new RoomItemData() { Id = -256, IsTransparent = true });
        _roomItemDataList.insert(0, new RoomItemData() { Id = -255, IsTransparent = true });
        _roomItemDataList.add(new RoomItemData() { Id = 255, IsTransparent = true });
        _roomItemDataList.add(new RoomItemData() { Id = 256, IsTransparent = true });
        _uiSScrollView.setDataList(_roomItemDataList);
    }

    /// <summary>
    /// Order: harvest-coin room first, unopened entries last, then unlocked before locked,
    /// full-level before not full, and finally ascending Id.
    /// </summary>
    private int OnRoomItemSort(RoomItemData x, RoomItemData y)
    {
        if (hme.personalAdventure.IsHarvestCoin(x.Id))
        {
            return -1;
        }

        if (hme.personalAdventure.IsHarvestCoin(y.Id))
        {
            return 1;
        }

        if (!x.IsOpen)
        {
            return 1;
        }

        if (!y.IsOpen)
        {
            return -1;
        }

        if (x.IsUnlock && !y.IsUnlock)
        {
            return -1;
        }

        if (!x.IsUnlock && y.IsUnlock)
        {
            return 1;
        }

        var xIsFullLevel = x.RoomLevel == x.FullLevel;
        var yIsFullLevel = y.RoomLevel == y.FullLevel;
        if (xIsFullLevel && !yIsFullLevel)
        {
            return -1;
        }

        if (!xIsFullLevel && yIsFullLevel)
        {
            return 1;
        }

        return x.Id.CompareTo(y.Id);
    }

    /// <summary>
    /// Fills one carousel grid with the room artwork and at most one status badge, plus a resident
    /// icon when the resident system has an entry for the room.
    /// </summary>
    private void OnRoomListDisplay(UIElement_lteBuildRewardItem uiElement, RoomItemData roomItemData)
    {
        if (roomItemData == null)
        {
            //滚动条第一项和最后一项占位
            return;
        }

        // Id -1 shows the item bound to currency 23 as the artwork.
        if (roomItemData.Id == -1)
        {
            var item = GItemConfig.getG(GCurrencyConfig.getG(23).bindItemID);
            uiElement.Image_build.load(item.icon);
        }
        else if (!roomItemData.IsOpen)
        {
            // 未开启
            uiElement.Image_build.load(GGlobal.lteComingSoonRoomBigIcon);
        }
        else
        {
            var roomConfig = roomItemData.RoomConfig;
            uiElement.Image_build.load(roomConfig.bigIcon);
        }

        // Badges are reset first because grids are recycled and may still show another room's
        // state.
        uiElement.Image_lock.setActive(false);
        uiElement.Image_building.setActive(false);
        uiElement.resident.setActive(false);
        // The harvest-coin room shows no badge or resident icon.
        if (!hme.personalAdventure.IsHarvestCoin(roomItemData.Id))
        {
            if (!roomItemData.IsOpen)
            {
                uiElement.Image_building.setActive(true);
                uiElement.Text_building.setString(GTextEnum.Lte_new_building_desc11);
            }
            else if (!roomItemData.IsUnlock)
            {
                uiElement.Image_lock.setActive(true);
            }
            else if (roomItemData.RoomLevel < roomItemData.FullLevel)
            {
                uiElement.Image_building.setActive(true);
                uiElement.Text_building.setString(GTextEnum.Lte_new_building_desc4);
            }

            if (Singleton<LteResidentSysControl>.Instance.IsOpenLteResidentSystem())
            {
                var conf = GLteResidentInfoConfig.getGDic()
                    .FirstOrDefault(c => c.roomId == roomItemData.Id);
                if (conf != null)
                {
                    uiElement.resident.setActive(true);
                    uiElement.Image_residentIcon.load(conf.icon);
                }
            }
        }
    }

    /// <summary>
    /// Focuses the camera on a room with touch disabled during the move, then opens that room.
    /// Nothing opens when the player has left the LTE scene in the meantime.
    /// </summary>
    private void LookRoomById(int roomId, bool isUnlock)
    {
        //让摄像机聚焦到该房间
        GGameC.touch.SetBuildingAndUITouchEnable(false);
        Singleton<LteFbControl>.Instance.FocusRoom(roomId, () =>
        {
            // 房间移动结束，功能开启
            GGameC.touch.SetBuildingAndUITouchEnable(true);
            if (!Singleton<LteFbControl>.Instance.IsInLteFb || Singleton<LteFbControl>.Instance.IsQuitting)
            {
                return;
            }

            // Locked rooms get the locked-room tip instead of opening.
            if (!isUnlock)
            {
                //未解锁
                HGameUI.sceneTips.OnClickLteLockedRoom(roomId);
                return;
            }

            if (hme.personalAdventure.IsHarvestCoin(roomId))
            {
                //不是收集本金的时候跳转, 是本金就直接用tips显示
                return;
            }

            hme.hrole.ClearPreEnterLevelFunctionId();
            var config = GPersonalAdventureRoomConfig.getG(roomId);
            // A room tied to a running dinner-party activity opens that activity; otherwise the
            // game switches to the room-info state with the room id.
            if (config.dinnerPartyActId > 0 && hme.hactivity.isActivityOpen(config.dinnerPartyActId))
            {
                Singleton<DinnerPartyRoomControl>.Instance.EnterRoom();
            }
            else
            {
                Singleton<GameStateMachine>.Instance.ChangeState(GameState.LteFbRoomInfo, null, roomId);
            }
        });
    }


    /// <summary>
    /// The detail pane scales to 0 over 0.1 s, is refilled at the smallest size, then scales back
    /// to 1, so the content switch is hidden.
    /// </summary>
    private void SwitchPage(int i, bool isAnim)
    {
        if (isAnim)
        {
            _infoScaleTweener?.Kill();
            _infoScaleTweener =
                _model.room.transform.DOScale(0, 0.1f).OnComplete(() =>
                {
                    RefreshRoomDetail(i);
                    _infoScaleTweener = _model.room.transform.DOScale(1, 0.1f).OnComplete(() =>
                    {
                        _infoScaleTweener = null;
                    });
                });
        }
        else
        {
            _infoScaleTweener?.Kill();
            _model.room.transform.localScale = Vector3.one;
            RefreshRoomDetail(i);
        }
    }

    /// <summary>
    /// Fills the detail pane for data index i. All sections are hidden first, and each branch
    /// enables only its own, so a previous room's state never remains.
    /// </summary>
    private void RefreshRoomDetail(int i)
    {
        var index = i - 2;
        // Rejects data indices below 2, which are the leading padding.
        if (index < 0 || index >= _roomItemDataList.Count)
        {
            return;
        }

        var data = _roomItemDataList[i];
        _model.room.setActive(false);
        _model.Image_roomNoResBg.setActive(false);
        _model.Image_roomBg.setActive(false);
        _model.roomResident.setActive(false);
        _model.levelUp.setActive(false);
        _model.locked.setActive(false);
        _model.full.setActive(false);
        _model.Text_title.setActive(false);

        // The coming-soon entry leaves the pane fully hidden.
        if (!data.IsOpen)
        {
            return;
        }

        _model.room.setActive(true);
        _model.Text_title.setActive(true);
        _model.Text_title.setString(data.RoomConfig.name);
        // The harvest-coin room reuses the full-level section to show its gold amount, and its
        // button closes the panel and focuses the room.
        if (hme.personalAdventure.IsHarvestCoin(data.Id))
        {
            _model.full.setActive(true);
            _model.Image_roomNoResBg.setActive(true);
            _model.Text_fullLevel.setString(GTextEnum.Lte_new_building_desc6);
            _model.Text_fullLevelReward.setString(GTextEnum.Resident_desc_9);
            _model.Image_roomRewardCurrency.load(ConstData.PATH_GOLD);
            _model.Text_roomRewardCurrency.setString($"+{data.CurCurrencyNum}");
            _model.Button_fullLevelView.setTextString(GTextEnum.Lte_new_building_desc5);
            _model.Button_fullLevelView.click = () =>
            {
                hide();
                LookRoomById(data.Id, data.IsUnlock);
            };
            return;
        }

        var residentOpen = Singleton<LteResidentSysControl>.Instance.IsOpenLteResidentSystem();
        var resConf = residentOpen ? GLteResidentInfoConfig.getGDic().FirstOrDefault(c => c.roomId == data.Id) : null;
        // From here residentOpen means the resident system is open and has a config for this room.
        residentOpen = resConf != null;

        if (residentOpen)
        {
            _model.Image_roomBg.setActive(true);
            _model.roomResident.setActive(true);
            _model.Image_residentIcon.load(resConf.icon);
            _model.Image_residentLock.setActive(false);
            _model.Image_residentProgress.setActive(false);
            _model.Image_residentName.setActive(false);
        }
        else
        {
            _model.Image_roomNoResBg.setActive(true);
        }

        var roomConfig = GPersonalAdventureRoomConfig.getG(data.Id);

        if (!data.IsUnlock)
        {
            _model.locked.setActive(true);
            _model.Text_lockTips.setString(GTextEnum.Lte_new_building_desc8);
            _model.Text_lock.setString(GTextEnum.Lte_new_building_desc9);

            // Each unlock condition row appears only when its config value is non-zero. A tick
            // marks a met condition: the prerequisite room has all furniture at max level, or the
            // main level is at least unlockLevel.
            _model.lock_word1.setActive(roomConfig.unlockRoomId != 0);
            if (roomConfig.unlockRoomId != 0)
            {
                var preConfig = GPersonalAdventureRoomConfig.getG(roomConfig.unlockRoomId);
                _model.Text_lock_way1.setString(string.Format(GTextEnum.LteFinishRoom, preConfig.name));
                var isRequireRoomFinished = hme.personalAdventure.checkAllFurnitureMaxLevel(LteFunctionId,
                    roomConfig.unlockRoomId);
                _model.Image_lock_check1.setActive(isRequireRoomFinished);
            }

            _model.lock_word2.setActive(roomConfig.unlockLevel != 0);
            if (roomConfig.unlockLevel != 0)
            {
                _model.Text_lock_way2.setString(string.Format(GTextEnum.LteFinishMainLevel, roomConfig.unlockLevel));
                var isRequireLevelFinished = hme.hrole.getHPartData().levelLevel >= roomConfig.unlockLevel;
                _model.Image_lock_check2.setActive(isRequireLevelFinished);
            }

            if (residentOpen)
            {
                _model.Image_residentLock.setActive(true);
                _model.Text_residentLock.setString(GTextEnum.Lte_new_building_desc10);
            }
        }
        else if (data.RoomLevel < data.FullLevel)
        {
            _model.levelUp.setActive(true);
            // Shows the level step and the reward growth, e.g. "+300 >> +600" for current 300 and
            // next step 300.
            _model.Text_roomLevel.setString($"Lv.{data.RoomLevel}>>Lv.{data.RoomLevel + 1}");
            //奖励类型
            if (data.CurrencyType == 1)
            {
                _model.Image_roomRewardLevelUpCurrency.load(ConstData.PATH_GOLD);
            }
            else
            {
                var currencyConfig = GCurrencyConfig.getG(data.CurrencyType);
                _model.Image_roomRewardLevelUpCurrency.load(currencyConfig.icon);
            }

            _model.Text_roomRewardLevelUpCurrency.setString(
                $"+{data.CurCurrencyNum} >> +{data.CurCurrencyNum + data.LevelUpCurrencyNum}");
            _model.Text_building.setString(GTextEnum.Lte_new_building_desc4);
            _model.Button_levelUpView.setTextString(GTextEnum.Lte_new_building_desc5);
            _model.Button_levelUpView.click = () =>
            {
                //跳转按钮
                hide();
                LookRoomById(data.Id, data.IsUnlock);
            };

            if (residentOpen)
            {
                _model.Image_residentProgress.setActive(true);
                _model.Text_residentProgress.setString($"{data.RoomLevel}/{data.FullLevel}");
                // Resident progress bar width is the level ratio times the full slider width,
                // clamped to 0 to 1. For example, level 3 of 5 gives 0.6 of the width.
                var p = MathUtils.clamp((float)data.RoomLevel / data.FullLevel, 0, 1);
                _model.Mask_residentSlider.transform.sizeDelta = new Vector2(
                    p * _model.Image_residentSlider.transform.sizeDelta.x, _model.Mask_residentSlider.transform.sizeDelta.y);
            }
        }
        else
        {
            // A full room shows its current reward, and with the resident system it also shows the
            // resident's name.
            _model.full.setActive(true);
            _model.Text_fullLevel.setString(GTextEnum.Lte_new_building_desc6);
            _model.Text_fullLevelReward.setString(GTextEnum.Lte_new_building_desc7);
            if (data.CurrencyType == 1)
            {
                _model.Image_roomRewardCurrency.load(ConstData.PATH_GOLD);
            }
            else
            {
                var currencyConfig = GCurrencyConfig.getG(data.CurrencyType);
                _model.Image_roomRewardCurrency.load(currencyConfig.icon);
            }

            _model.Text_roomRewardCurrency.setString($"+{data.CurCurrencyNum}");
            _model.Button_fullLevelView.setTextString(GTextEnum.Lte_new_building_desc5);
            _model.Button_fullLevelView.click = () =>
            {
                hide();
                LookRoomById(data.Id, data.IsUnlock);
            };
            if (residentOpen)
            {
                _model.Image_residentName.setActive(true);
                _model.Text_residentName.setString(resConf.name);
            }
        }
    }
}
