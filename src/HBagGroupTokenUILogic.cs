/*
 * Drives the bag tab that lists usable items. It builds a filtered, sorted copy of the player's
 * bag, adds synthetic entries for currencies bound to items, feeds the list to a recycling scroll
 * view and shows a detail panel for the selected entry. Selection is tracked twice, as a position
 * in showBagDatas and as a grid slot, and both are reset on enter and exit. Bag events rebuild the
 * list while keeping the scroll position, and a one-second interval updates countdowns for
 * time-limited items. Selling opens a popup, sends the sale, and reports the coins gained when the
 * bag refresh event arrives.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;
using DG.Tweening;
using src.game.view.tool;
using TriPeaks.EnumDeclare;
using Tripeaks.Utils;
using TriPeaks.Language;
using TriPeaks.Global;
using UnityEngine.Events;
using GamePlus.Analysis;
using hotfix;

public class HBagGroupTokenUILogic : HGameUILogicBase
{
    /// <summary>
    /// Player whose bag, role currencies, activities and event switches are read when the list is
    /// built.
    /// </summary>
    public HPlayer hme = HGameC.player;

    private const int ShowListColumn = 3;
    //父级
    private HBagGroupUILogic _parentUI;

    /// <summary>
    /// Typed view model, assigned in createModel so init and the other handlers can reach the
    /// generated widgets.
    /// </summary>
    private UIModel_bagGroupTokenUILogic _model;
    //展示用背包数据
    private SList<ItemData> showBagDatas = new SList<ItemData>();
    //展示用背包数据超时时间
    private readonly IntLongMap _itemDisableTime = new IntLongMap();
    //上一次点击的数据的下标
    private int lastClickDataIndex = -1;
    //上一次点击的物品的Index
    private int lastClickItemIndex = -1;
    //上一次的Progress  为到底 ，可能从背包页面切换过来，Top为0
    private float lastProgress = -1;
    private SList<ItemBagShowTool> bagItemShowTools;

    /// <summary>
    /// Coin balance taken just before a sale, so SellBackSuccess can work out how many coins the
    /// sale gave.
    /// </summary>
    long lastcoinCOunt;

    bool firstEnter = false;
    /// <summary>
    /// Set just before the automatic selection after a rebuild, so that selection plays no click
    /// sound.
    /// </summary>
    bool firstOpenTab = false;
    /// <summary>
    /// Handle of the one-second countdown interval started in onEnter and cleared in onExit and
    /// dispose.
    /// </summary>
    int timerId;

    /// <summary>
    /// Listener handle for the one-shot BagRefresh subscription made by SellBack and removed by
    /// SellBackSuccess.
    /// </summary>
    int linster = -1;
    /// <summary>
    /// The parent must be an HBagGroupUILogic, because initModelObject and onEnter cast getParent()
    /// to that type.
    /// </summary>
    public static HBagGroupTokenUILogic create()
    {
        var o = new HBagGroupTokenUILogic();
        o.construct((int)UIPartID.BagGroupTokenUI);
        return o;
    }

    protected override UIModel createModel()
    {
        return _model = new UIModel_bagGroupTokenUILogic();
    }

    string uiName = "FunctionGroupBag";

    protected override void init()
    {
        base.init();
        // The scroll view calls BagDataAction whenever a recycled grid slot needs data for a list
        // position.
        _model.sScrollView.setDataAction(BagDataAction);
        _model.sScrollView.scrollView.setScrollPosChangeAction(ScrollChange);
        _model.sScrollView.scrollView.setEndAction(OnNotMove);

        _model.Slider.onValueChanged.AddListener(SliderChange);
        bagItemShowTools = new SList<ItemBagShowTool>();
        // One show tool is made per grid, in grid order, so bagItemShowTools[i] always belongs to
        // grid slot i. BagDataAction depends on this match.
        _model.sScrollView.gridForEach(grid => {
            var showTool = new ItemBagShowTool(grid);
            grid.Image_item.gameObject.SetActive(true);
            bagItemShowTools.add(showTool);
            showTool.SetIconScaleLoaded();
        });
        
        _model.details_Button_sell.click = OnClickSell;

        // Bag create, bag update and the general bag refresh event all lead to the same full
        // rebuild.
        registPlayerEventListener(BagEventType.Create, OnBagAllRefresh);
        registPlayerEventListener(BagEventType.Update, OnBagAllRefresh);
        registPlayerEventListener(GameEventType.BagRefresh, OnBagAllRefresh);
        registPlayerEventListener(GameEventType.LanguageChange, onRefreshLanguage);
        registPlayerEventListener((int)FuncEventType.UseItem, OnUseItem);
    }

    protected override void initModelObject()
    {
        //挂在父级上
        _parentUI = (HBagGroupUILogic)getParent();
        // Passing false for worldPositionStays keeps local layout values, and the anchored
        // position is then zeroed so the view sits exactly on the parent's Token node.
        _modelObject.transform.SetParent(_parentUI.GetModel().Token.transform, false);
        _modelObject.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

        base.initModelObject();
    }

    protected override void onEnter()
    {
        base.onEnter();

        // Runs onRefreshLimitTime every 1000 ms while the tab is open to update the countdowns.
        timerId = setInterval(onRefreshLimitTime, 1000);

        firstEnter = true;
        onRefreshLanguage();
        // The selection is cleared before the rebuild, so a fresh entry always selects the first
        // grid slot.
        lastClickDataIndex = -1;
        lastClickItemIndex = -1;
        RushListCheckDataAndRush();
        OnFunTabClick();
        EventTracker.Instance().LogEvent("bag_in");
        // Only on the first entry into the group: the view is hidden and moved 800 units down,
        // then after 300 ms it is shown and slides up to y=0 over 0.3 s. The flag is cleared so
        // switching tabs later does not play the slide again.
        if(((HBagGroupUILogic)_parentUI).isEnterGroup)
        {
            _modelObject.SetActive(false);
            _model.sScrollView.transform.localPosition = new Vector3(0, -800);
            setTimeOut(() =>
            {
                _modelObject.SetActive(true);
                _model.sScrollView.transform.DOLocalMoveY(0, 0.3f);
            },300);
            ((HBagGroupUILogic)_parentUI).isEnterGroup = false;
        }
    }

    protected override void onExit()
    {
        base.onExit();
        if (bagItemShowTools != null)
        {
            foreach (var i in bagItemShowTools)
            {
                // Each grid's show tool is disposed on exit.
                i.dispose();
            }
        }
        lastClickDataIndex = -1;
        lastClickItemIndex = -1;
        clearInterval(timerId);
    }

    protected override void dispose()
    {
        base.dispose();
        clearInterval(timerId);
    }

    private void RushListCheckDataAndRush()
    {
        if (firstEnter)
        {
            firstEnter = false;
        }
        // 获取显示ItemData
        GetShowData();
        // With no entries the list is hidden and RushDetail(-1) shows the empty panel instead of
        // details.
        if (showBagDatas.Count == 0)
        {
            _model.sScrollView.gameObject.SetActive(false);
            RushDetail(-1);
        }
        else
        {
            _model.sScrollView.gameObject.SetActive(true);

            // 上一次选中超出新ShowList长度
            if (lastClickDataIndex >= showBagDatas.Count)
            {
                // 上次点击的最后一格与Count差值
                var _sheetStartReverse = lastClickDataIndex - showBagDatas.Count;

                lastClickDataIndex = showBagDatas.Count - 1;
                lastClickItemIndex = lastClickItemIndex - _sheetStartReverse - 1;
                if (lastClickItemIndex < 0)
                {
                    lastClickItemIndex = lastClickItemIndex + _model.sScrollView.scrollView.gridList.Length;
                }
            }
            _model.sScrollView.setDataList(showBagDatas);
            if (lastProgress > 0)
            {
                // Restores the scroll offset captured by OnBagAllRefresh so a bag update does not
                // jump the list back to the top.
                _model.sScrollView.scrollView.setScrollPosion(lastProgress);
            }
            firstOpenTab = true;
            // Reselects the remembered grid slot, or slot 0 when none is set. Because firstOpenTab
            // was just set, this selection is silent.
            OnItemTouchAction(lastClickItemIndex < 0 ? 0 : lastClickItemIndex);
        }

        // The slider is shown only when there are more entries than getRowOrColumn() times 3.
        _model.Slider.gameObject.SetActive(showBagDatas.length() > _model.sScrollView.scrollView.getRowOrColumn() * 3);
    }

    private void GetShowData()
    {
        showBagDatas = GGameUtils.deepClone(hme.hbag.getContainer().getShowList());

        // 当前所有道具最大索引
        var itemMax = 0;
        // 移除没有显示的道具
        for (var i = showBagDatas.Count - 1; i >= 0; i--)
        {
            var _data = showBagDatas[i];
            var _itemConfig = GItemConfig.getG(_data.id);
            
            itemMax = Mathf.Max(itemMax, _data.index);

            // Items with no functionId entries, or marked as hidden on the client, are not shown
            // in this tab.
            if (_itemConfig.functionId.Length <= 0 || _itemConfig.isClientDontShow)
                showBagDatas.remove(i);
        }
        
        // 加入虚拟的货币到背包UI展示
        foreach (var path in CurrencyConfig.getDic())
        {
            // 遍历每个货币的绑定道具Id，展示虚拟的货币到背包UI
            // 只有 bindItemID>0 的货币需要展示
            if (path != null && path.bindItemID > 0)
            {
                var _itemCfg = GItemConfig.getG(path.bindItemID);
                // 获取该货币绑定的图标配置
                if (_itemCfg != null && _itemCfg.functionId.Length > 0 && !_itemCfg.isClientDontShow)
                {
                    // 读取当前货币数量
                    int bindItemCount = (int)hme.hrole.getCurrency(path.id);

                    if (bindItemCount > 0)
                    {
                       var item = hme.hbag.createItem(_itemCfg.id, bindItemCount);
                        // 避免重复index出错，取一个比较远的index值
                        item.index = itemMax + item.id;
                        showBagDatas.add(item);
                    }
                }
            }
        }

        foreach (var itemData in showBagDatas)
        {
            // Starts from each item's own disableTime. The loop below may replace it with an
            // activity or event end time.
            _itemDisableTime.put(itemData.index, itemData.disableTime);
        }

        foreach (var itemData in showBagDatas)
        {
            var _itemConfig = GItemConfig.getG(itemData.id);
            var gactiveDic = GActivityConfig.getGDic();

            // 特殊处理 放到这里省去重复遍历
            bool _hasActive = false;
            // For each function id, a running activity with the same function id comes first, then
            // an open event switch. The first match sets the expiry and stops the search for that
            // item.
            foreach (var functionID in _itemConfig.functionId)
            {
                // 限时道具
                foreach (var g in gactiveDic)
                {
                    if (g.functionID == functionID)
                    {
                        var _movieData = hme.hactivity.getHPartData().datas.get(g.id);
                        if (_movieData != null && _movieData.isRunning)
                        {
                            _itemDisableTime[itemData.index] = g.endTimeT.getNextTime();
                            _hasActive = true;
                            break;
                        }
                    }
                }
                if (_hasActive) break;
                // 以事件开关控制限时道具
                if (hme.funEventGroup.isEventOpen(functionID))
                {
                    _itemDisableTime[itemData.index] = hme.funEventGroup.getEventEndTime(functionID);
                    _hasActive = true;
                }
                if (_hasActive) break;
            }
        }

        SortItemByPriority();
    }

    /// <summary>
    /// 排序背包优先级的   新的先U 然后按index排 
    /// </summary>
    private void SortItemByPriority()
    {
        // Items with the same type and secondType that are props, or boxes of secondType 302
        // sharing their first use action, are ordered by expiry. The one with a positive expiry
        // that comes sooner goes first, and positive expiries go before negative ones. All other
        // pairs sort by bagSortIndex, then by item id, both ascending.
        showBagDatas.sort((dataA,dataB)=>
        {
            var _confA = GItemConfig.getG(dataA.id);
            var _confB = GItemConfig.getG(dataB.id);

            // 限时相关特殊处理
            if (_confA.type == _confB.type && _confA.secondType == _confB.secondType)
            {
                if (_confA.type == GItemConfig.TYPE_PROP)
                {
                    // Example: A expires at 5000 and B at 9000, so A sorts first. If A has 5000
                    // and B has -1, A still sorts first.
                    if (_itemDisableTime[dataA.index] > 0 && _itemDisableTime[dataA.index] < _itemDisableTime[dataB.index])
                    {
                        return -1;
                    }
                    if (_itemDisableTime[dataA.index] > 0 && _itemDisableTime[dataB.index] < 0)
                    {
                        return -1;
                    }
                    if (_itemDisableTime[dataB.index] > 0 && _itemDisableTime[dataB.index] < _itemDisableTime[dataA.index])
                    {
                        return 1;
                    }
                    if (_itemDisableTime[dataB.index] > 0 && _itemDisableTime[dataA.index] < 0)
                    {
                        return 1;
                    }

                    return 0;
                }   
                else if (_confA.type == GItemConfig.TYPE_BOX && _confA.secondType == 302
                    && _confA.useActions.Length > 0 && _confB.useActions.Length > 0
                    && _confA.useActions[0].Length > 0 && _confB.useActions[0].Length > 0
                    && _confA.useActions[0][0] == _confB.useActions[0][0])
                {
                    if (_itemDisableTime[dataA.index] > 0 && _itemDisableTime[dataA.index] < _itemDisableTime[dataB.index])
                    {
                        return -1;
                    }
                    if (_itemDisableTime[dataA.index] > 0 && _itemDisableTime[dataB.index] < 0)
                    {
                        return -1;
                    }
                    if (_itemDisableTime[dataB.index] > 0 && _itemDisableTime[dataB.index] < _itemDisableTime[dataA.index])
                    {
                        return 1;
                    }
                    if (_itemDisableTime[dataB.index] > 0 && _itemDisableTime[dataA.index] < 0)
                    {
                        return 1;
                    }

                    return 0;
                }
            }

            if (_confA.bagSortIndex < _confB.bagSortIndex)
            {
                return -1;
            }
            else if (_confA.bagSortIndex > _confB.bagSortIndex)
            {
                return 1;
            }
            else if (dataA.id < dataB.id)
            {
                return -1;
            }
            else if (dataA.id > dataB.id)
            {
                return 1;
            }
            return 0;
        });
    }

    private void BagDataAction(int index, int dataIndex)
    {
        // index is the grid slot and dataIndex is the position in showBagDatas. Both are
        // bounds-checked before binding.
        if (showBagDatas != null && showBagDatas.Count > dataIndex
            && bagItemShowTools != null && bagItemShowTools.Count > index)
        {
            var _data = showBagDatas[dataIndex];
            bagItemShowTools[index].itemData(_data);

            var _grid = _model.sScrollView.getGrid(index);
            // Slots are recycled while scrolling, so the highlight is set again from the data
            // position, not kept per slot.
            _grid.light_line.setActive(dataIndex == lastClickDataIndex);
            // The click closure captures the grid slot. OnItemTouchAction maps it back to a data
            // position.
            _grid.bg_white1.click = () => { OnItemTouchAction(index); };

            // Clears any expiry pulse and tint left on the recycled slot. onRefreshLimitTime turns
            // them on again within a second if needed.
            _grid.Image_item.gameObject.GetComponent<DoTweenColor>().enabled = false;
            _grid.Image_item.image.color = new Color(1, 1, 1, 1);
            _grid.clock.setActive(false);
            string _timeString = TimeUtils.getDayOrTimeStringByMillis2(_itemDisableTime[_data.index] - me.getTimeMillis(), false, true);
            _grid.clock_Text.setString(_timeString);
        }
    }

    private void OnItemTouchAction(int gridIndex)
    {
        // Automatic selections after a rebuild use up the firstOpenTab flag silently. Only real
        // taps play the open sound.
        if (firstOpenTab)
        {
            firstOpenTab = false;
        }
        else
        {
            GMainC.audio.playSoundByID(DefaultAudioConfig.SomeUIOpen, true);
        }

        var _data = (ItemData)_model.sScrollView.getGridData(gridIndex);
        // Maps the grid's data back to its list position by matching ItemData.index, which
        // GetShowData keeps unique for synthetic entries.
        var _dataIndex = GetDataIndexByObj(_data);

        // Tapping the entry that is already selected does nothing, so the details and highlight
        // are not redrawn.
        if (lastClickDataIndex == _dataIndex)
            return;

        // 点击的不是同一个
        if (lastClickDataIndex != -1
            && lastClickItemIndex != gridIndex)
        {
            // Turns off the highlight on the previous slot unless the tap is on that same slot.
            _model.sScrollView.getGrid(lastClickItemIndex).light_line.gameObject.SetActive(false);
        }
        lastClickDataIndex = _dataIndex;
        lastClickItemIndex = gridIndex;
        _model.sScrollView.getGrid(lastClickItemIndex).light_line.setActive(true);

        RushDetail(_dataIndex);
    }

    /// <summary>
    /// Linear search by ItemData.index. When nothing matches it logs and returns 0, so the first
    /// entry gets selected.
    /// </summary>
    private int GetDataIndexByObj(ItemData data)
    {
        int _dataIndex = -1;
        for (int i = 0; i < showBagDatas.Count; i++)
        {
            if (showBagDatas[i].index == data.index)
            {
                _dataIndex = i;
                break;
            }
        }
        if (_dataIndex == -1)
        {
            Debug.Log("数据没有找到");
            return 0;
        }
        return _dataIndex;
    }

    private void RushDetail(int index)
    {
        ItemData _data = null;
        if (index >= 0 && index < showBagDatas.Count)
        {
            _data = showBagDatas[index];
        }
        // A negative index means no selection: the empty panel is shown and the detail panel is
        // hidden.
        bool _active = index >= 0;

        // 所有的 显示隐藏交给ui启动器做 这样最安全
        _model.details.gameObject.SetActive(_active);
        _model.empty.setActive(!_active);

        if (_active)
        {
            var _itemConfig = GItemConfig.getG(showBagDatas[lastClickDataIndex].id);
            if (_itemConfig == null)
                return;

            _model.details_Image_item.setOverFunc(() => {});
            _model.details_Image_item.load(_itemConfig.icon);
            _model.details_Text_name.setString(BaseC.logic.replaceText(1, _itemConfig.name, null));
            _model.details_Text_num_Text_num.setString(showBagDatas[lastClickDataIndex].num.ToString());
            _model.details_Text_word.setString(BaseC.logic.replaceText(1, _itemConfig.explain, null));
            // A price of zero or less shows the not-for-sale text and hides both the price and the
            // sell button. Any positive price shows the price and the sell button.
            if (_itemConfig.sellPrice <= 0)
            {//不可售卖
                _model.details_Text_info.setString(GTextEnum.ItemNoSell);
                _model.details_gold.gameObject.SetActive(false);//不可售卖道具显示"不可售卖"文字
                _model.details_Button_sell.gameObject.SetActive(false);
            }
            else if (_itemConfig.sellPrice >= 0)
            {//可售卖
                _model.details_Text_info.setString("");
                _model.details_gold.gameObject.SetActive(true);//可售卖道具显示"售卖价格"
                _model.details_gold_Text_num.setString(_itemConfig.sellPrice.ToString());
                _model.details_Button_sell.gameObject.SetActive(true);
            }

            // 限时道具特殊处理
            if (_data != null && _itemDisableTime[_data.index] > 0)
            {
                long _time = _itemDisableTime[_data.index] - me.getTimeMillis();

                if (_time < 0)
                {
                    _model.details_clock.setActive(false);
                }
                else
                {
                    _model.details_clock.setActive(true);
                    string _timeString = TimeUtils.getDayOrTimeStringByMillis2(_time, false, true);
                    _model.details_Text_clock.setString(_timeString);
                }
            }
            else
            {
                _model.details_clock.setActive(false);
            }
        }
        else
        {
            _model.empty_txt_1.setString(GTextEnum.Back_empty);
        }
    }

    void OnClickUse()
    {
        if(lastClickDataIndex >= showBagDatas.Count) return;

        ItemData _data = showBagDatas.get(lastClickDataIndex);

        HGameUI.propDetail.show(HPropDetailUI.ShowType.Use, _data, (Action<int>) UseBack);
    }

    void OnClickSell()
    {
        if (lastClickDataIndex >= showBagDatas.Count)
            return;
        
        ItemData _data = showBagDatas.get(lastClickDataIndex);
        
        HGameUI.propDetail.show(HPropDetailUI.ShowType.Sell, _data, (Action<int>) SellBack);
    }
    
    void OnBagAllRefresh(object args)
    {
        // Saves the current scroll offset so the rebuild can restore it, then resets it so later
        // rebuilds from onEnter start at the top.
        lastProgress = _model.sScrollView.scrollView.getScrollPosion;
        RushListCheckDataAndRush();
        lastProgress = -1;
        if (showBagDatas.Count > 0)
        {
            // Redraws the details for the selection kept or moved by the rebuild.
            RushDetail(lastClickDataIndex);
        }
    }

    private void OnBagRushData()
    {
        
    }

    private void UseBack(int count)
    {
        // A count of zero or less means the popup was closed without choosing an amount.
        if (count <= 0) return;
        
        ItemData _data = showBagDatas.get(lastClickDataIndex);
        
        // Uses the entry's bag index and item id for the bag-use request.
        FuncUseItemRequest.create(ItemUseConfig.USETYPE_BAG,_data.index,count,_data.id).send();
    }
    
    void SellBack(int count)
    {
        if (count <= 0) return;
        // Subscribes to the next bag refresh and saves the coin balance first, so SellBackSuccess
        // can measure the gain the sale brings.
        linster = me.addListener(GameEventType.BagRefresh, SellBackSuccess);
        lastcoinCOunt = hme.role.getCurrency(CurrencyConfig.Coin);
        ItemData _data = showBagDatas.get(lastClickDataIndex);
		SellItemCWData sellItem = new SellItemCWData();
        sellItem.index = _data.index;
        sellItem.num = count;
        sellItem.itemID = _data.id;
        // The sale is queued as offline work and also applied to the local bag straight away.
        GameC.offline.addOfflineWork(sellItem); 
        me.bag.sellItem(_data.index, count, _data.id);
        EventTracker.Instance().Add("itemID",_data.id).Add("num",count).LogEvent("sellItem");
    }

    void SellBackSuccess(object obj)
    {
        // The bag refresh event carries the sale state as an int here.
        int state = (int)obj;
        long newcoinCOunt = hme.role.getCurrency(CurrencyConfig.Coin);
        long dtCoin = newcoinCOunt - lastcoinCOunt;
        // The reward popup opens only on a success state with a real coin gain. Example: 1200
        // coins before and 1500 after show an award of 300 coins.
        if (state == FuncConfig.BagSellStateSuccess && dtCoin > 0)
        {
            SList<ItemData> _awards = new SList<ItemData>();
            ItemData itemdData = new ItemData { id = ItemConfig.Coin, num = (int)dtCoin };
            _awards.add(itemdData);
            HGameUI.awesomeItem.Open2(true, new object[] { _awards });
            GamePlus.utils.GamePlusLog.Instance.LogReward(_awards, "sellItem", 0);
            WinManager.Instance.ResetWinArgsByIs(HGameUI.functionGroup.id);
        }
        // Unsubscribes after the first refresh, whatever the result, so each sale handles exactly
        // one event.
        me.removeListener(linster);
    }

    void OnFunTabClick()
    {
        var showDatas = showBagDatas;
        // While the token-state flag is set, the count of each shown item is saved under a key
        // made of the prefix and the item id. The flag is then cleared and the bag red point
        // refreshed, so this happens once per flag.
        if(HGameC.playerSave.getBool(ConstData.BAG_TOKEN_STATE))
        {
            for (int i = 0; i < showDatas.Count; i++)
            {
                if(showDatas[i] != null)
                    HGameC.playerSave.setString(ConstData.BAG_ITEM_COUNT + showDatas[i].id.ToString(),showDatas[i].num.ToString());
            }
            HGameC.playerSave.setBool(ConstData.BAG_TOKEN_STATE,false);
            GameC.redPoint.refreshOne(RedPointConstId.BagToken);
        }       
    }

    void onRefreshLanguage()
    {
        // The sell button label is set directly on its child Text node and is called again on
        // language change.
        _model.details_Button_sell.gameObject.transform.Find("Text").GetComponent<Text>().text = GTextEnum.Itemsell;
    }

    void OnUseItem(object objs)
    {
        // The use-item event sends an array of item id, count used and success flag, in that
        // order.
        object[] obj = (object[])objs;
        int itemID = (int)obj[0];
        int num = (int)obj[1];
        bool isSucc = (bool)obj[2];
        if(isSucc)
        {
            GItemConfig config = GItemConfig.getG(itemID);
            // When the item's first use action is of currency type, the reward popup shows the
            // currency given by the second value of that action, with the used count.
            if(config.useActions[0][0] == ItemConfig.TYPE_CURRENCY)
                HGameUI.rewardReceive.Open(
                    false,
                    new object[]
                    {
                        true,
                        RewardType.Currency,
                        config.useActions[0][1],
                        num
                    });
        }
    }

    private float curPosition = 0.0f;

    void ScrollChange(float pos)
    {
        curPosition = pos;
        var total = _model.sScrollView.scrollView.getScrollDistance();
        // Turns the raw scroll offset into a fraction of the full scroll distance. The slider
        // receives the negated fraction.
        curPosition = curPosition / total;
        if(showBagDatas != null && showBagDatas.length() > _model.sScrollView.scrollView.getRowOrColumn() * 3)
        {
            _model.Slider.value = 0f - curPosition;
        }
    }

    void SliderChange(float value)
    {
        var total = _model.sScrollView.scrollView.getScrollDistance();
        // Does the reverse of ScrollChange: the slider value times the scroll distance, negated,
        // becomes the scroll offset.
        var _value = 0f - total * _model.Slider.value;
        _model.sScrollView.scrollView.setScrollPosion(_value);
    }

    void OnNotMove()
    {

    }

    void onRefreshLimitTime(int delay)
    {
        if (showBagDatas == null || showBagDatas.Count == 0)
        {
            return;
        }
        // Only visible grid slots are updated, not every entry in the list.
        var gridCount = _model.sScrollView.scrollView.gridList.Length;
        for (int i = 0; i < gridCount; i++)
        {
            var data = _model.sScrollView.getGridData(i);
            if (data != null)
            {
                var _itemData = (ItemData)data;
                var _item = _model.sScrollView.getGrid(i);
                if (_item.clock_Text != null && _item.clock_Text.transform != null)
                {
                    // A negative expiry means the item has no time limit, so the tint and pulse
                    // are reset and no countdown is written.
                    if (_itemDisableTime[_itemData.index] < 0)
                    {
                        _item.Image_item.gameObject.GetComponent<DoTweenColor>().enabled = false;
                        _item.Image_item.image.color = new Color(1, 1, 1, 1);
                        continue;
                    }
                    long _time = _itemDisableTime[_itemData.index] - me.getTimeMillis();
                    // 过时后屏蔽道具
                    if (_time < 0)
                    {
                        _item.Image_item.gameObject.GetComponent<DoTweenColor>().enabled = false;
                        _item.Image_item.image.color = new Color(1, 1, 1, 1);
                        continue;
                    }
                    string timeString = TimeUtils.getDayOrTimeStringByMillis2(_time, false, true);
                    _item.clock.setActive(false);
                    _item.clock_Text.setString(timeString);

                    // In the last 10000 ms before expiry the icon's color tween is turned on as a
                    // warning.
                    if (_time < 10000)
                    {
                        _item.Image_item.gameObject.GetComponent<DoTweenColor>().enabled = true;
                    }
                }
            }
        }

        // Without a valid selection the detail clock is hidden, so a stale countdown does not stay
        // on screen.
        if (lastClickDataIndex < 0 || lastClickDataIndex >= showBagDatas.Count)
        {
            _model.details_clock.setActive(false);
            return;
        }
        var _data = showBagDatas[lastClickDataIndex];
        // 限时道具特殊处理
        if (_itemDisableTime[_data.index] > 0)
        {
            var _time = _itemDisableTime[_data.index] - me.getTimeMillis();
            if (_time < 0)
            {
                _model.details_clock.setActive(false);
            }
            else
            {
                var _timeString = TimeUtils.getDayOrTimeStringByMillis2(_time, false, true);
                _model.details_clock.setActive(true);
                _model.details_Text_clock.setString(_timeString);
            }
        }
        else
        {
            _model.details_clock.setActive(false);
        }
    }
}
