/*
 * Shows the player's bag as a recycled scrolling grid of item cells, with a detail panel for the
 * selected item and a slider that mirrors the scroll position. On entry and on bag refresh events,
 * it copies the bag's show list, drops filtered items, sorts the rest and selects a cell. The
 * selection is held as two linked indexes: a data index into showBagDatas and a cell index into
 * the recycled grid. A one-second interval updates countdown texts and turns on blinking for items
 * close to expiry. Selling opens a count popup, snapshots gold, and after the success event shows
 * the gold gained.
 */
using GamePlus;
using ShineEngine;
using System;
using System.Linq;
using DG.Tweening;
using GamePlus.Analysis;
using src.game.view.tool;
using Todo;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI;
using hotfix;

public class HBagGroupItemUILogic : HGameUILogicBase
{
	/// <summary>
	/// Multiplied by getRowOrColumn() to get the number of items that fit without scrolling; the
	/// slider is shown only when the list holds more items than that.
	/// </summary>
	private const int ShowListColumn = 3;
	private HBagGroupUILogic _parentUI;
	private int timerId;
	private UIModel_bagGroupItemUILogic _model;
	private SList<ItemBagShowTool> bagItemShowTools;
	/// <summary>
	/// Gold balance taken just before a sale; SellBackSuccess subtracts it from the new balance to
	/// find the gain.
	/// </summary>
	private long lastcoinCOunt;
    /// <summary>
    /// firstOpenTab silences the click sound for the selection made automatically after a list
    /// rebuild; firstEnter is only reset.
    /// </summary>
    private bool firstEnter;
    private bool firstOpenTab;

    public HPlayer hme = HGameC.player;
    private SList<ItemData> showBagDatas = new SList<ItemData>();
    /// <summary>
    /// -1 means nothing is selected; the two indexes are always set together, so the highlighted
    /// cell and the detail panel match.
    /// </summary>
    private int lastClickDataIndex = -1;
    private int lastClickItemIndex = -1;
    /// <summary>
    /// Scroll position carried across a rebuild by OnBagAllRefresh; only values above 0 are
    /// restored.
    /// </summary>
    private float lastProgress = -1f;
    /// <summary>
    /// Listener id for the sell success event, removed once that event has been handled.
    /// </summary>
    private int linster = -1;
    private string uiName = "FunctionGroupBag";

	public static HBagGroupItemUILogic create()
    {
        HBagGroupItemUILogic uiLogic = new HBagGroupItemUILogic();
        uiLogic.construct((int)UIType.Manual);
        return uiLogic;
    }

	protected override UIModel createModel()
	{
		return _model = new UIModel_bagGroupItemUILogic();
	}

	protected override void initModelObject()
	{
		// The parent must be an HBagGroupUILogic, or this cast throws; the view is placed under
		// the parent's Item node at zero offset before base setup runs.
		_parentUI = (HBagGroupUILogic)getParent();
		_modelObject.transform.SetParent(_parentUI.GetModel().Item.transform, false);
		_modelObject.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
		base.initModelObject();
	}

	protected override void init()
	{
		base.init();

		_model.sScrollView.setDataAction(BagDataAction);
		_model.sScrollView.scrollView.setScrollPosChangeAction(ScrollChange);
		_model.sScrollView.scrollView.setEndAction(OnNotMove);
		_model.Slider.onValueChanged.AddListener(SliderChange);

        // One show tool per grid cell, added in gridForEach order; BagDataAction picks a tool from
        // this list by cell index.
        bagItemShowTools = new SList<ItemBagShowTool>(1);
        _model.sScrollView.gridForEach(grid =>
        {
            ItemBagShowTool itemShowTool = new ItemBagShowTool(grid);
            grid.Image_item.gameObject.SetActive(true);
            bagItemShowTools.add(itemShowTool);
            itemShowTool.SetIconScaleLoaded();
        });

        _model.details_Button_sell.click = OnClickSell;


        registPlayerEventListener(PlayerEvent.RefreshCollectItem, OnBagAllRefresh);
		registPlayerEventListener(PlayerEvent.RefreshFastAccessibility, OnBagAllRefresh);
		registPlayerEventListener(PlayerEvent.RefreshCN, onRefreshLanguage);
		registPlayerEventListener(PlayerEvent.UseItemSuccess, OnUseItem);
	}

	protected override void dispose()
	{
		base.dispose();
		// The interval is cleared here and in onExit, because onEnter starts a new one every time.
		clearInterval(timerId);
	}

	protected override void onEnter()
	{
		base.onEnter();

		// Ticks every 1000 ms so countdowns stay current while the view is open.
		timerId = setInterval(onRefreshLimitTime, 1000);
        firstEnter = true;
        onRefreshLanguage();

        // Resetting the selection makes the rebuild below select the first cell and refresh the
        // detail panel.
        lastClickDataIndex = -1;
        lastClickItemIndex = -1;
        RushListCheckDataAndRush();
        // Runs after the rebuild because it reads the freshly filtered showBagDatas.
        OnFunTabClick();
		EventTracker.Instance().LogEvent("bag_in");

		// Only the first entry into the group animates: the view is hidden, the list starts 800
		// units lower, and after 300 ms it is shown and slides to y 0 over 0.3 s.
		if (_parentUI.isEnterGroup)//入场动画 
		{
			_modelObject.SetActive(false);
			_model.sScrollView.transform.localPosition = new Vector3(0, -800);
			setTimeOut(() =>
			{
				_modelObject.SetActive(true);
				_model.sScrollView.transform.DOLocalMoveY(0, 0.3f);
			}, 300);
			_parentUI.isEnterGroup = false;
		}
    }

	protected override void onExit()
	{
		base.onExit();

        if (bagItemShowTools != null)
        {
            foreach (var item in bagItemShowTools)
            {
                item.dispose();
            }
        }

        lastClickDataIndex = -1;
        lastClickItemIndex = -1;
		clearInterval(timerId);
	}


    #region 被动刷新
    //数据重刷
    //item行为
    //道具变化
    private void RushListCheckDataAndRush()
    {
        if (firstEnter)
        {
            firstEnter = false;
        }

        //刷新数据
        GetShowData();

        if (showBagDatas.Count == 0)
        {
            _model.sScrollView.gameObject.SetActive(false);
            RushDetail(-1);
        }
        else
        {
            _model.sScrollView.gameObject.SetActive(true);

            if (lastClickDataIndex >= showBagDatas.Count)
            {
                int num = lastClickDataIndex - showBagDatas.Count;
                lastClickDataIndex = showBagDatas.Count - 1;
                lastClickItemIndex = lastClickItemIndex - num - 1;

                if (lastClickItemIndex < 0)
                {
                    lastClickItemIndex += _model.sScrollView.scrollView.gridList.Length;
                }
            }

            _model.sScrollView.setDataList(showBagDatas);
            if (lastProgress > 0)
            {
                _model.sScrollView.scrollView.setScrollPosion(lastProgress);
            }
            // Set just before the automatic selection so that selection plays no click sound.
            firstOpenTab = true;
            OnItemTouchAction(lastClickItemIndex < 0 ? 0 : lastClickItemIndex);
        }

        _model.Slider.gameObject.SetActive(showBagDatas.length() > _model.sScrollView.scrollView.getRowOrColumn() * ShowListColumn);
    }

    private void GetShowData()
    {
        showBagDatas = GGameUtils.deepClone(hme.hbag.getContainer().getShowList());
        // Loops backwards so removing entry i does not shift entries not yet checked.
        for (int i = showBagDatas.Count - 1; i >= 0; i--)
        {
            GItemConfig config = GItemConfig.getG(showBagDatas[i].id);
            if (config.functionId.Length != 0 || config.isClientDontShow)
            {
                showBagDatas.remove(i);
                continue;
            }

            // Also drops items whose first use action opens a building store blind box.
            if (config.useActions.Length != 0 && config.useActions[0].Length != 0 && config.useActions[0][0] == ItemUseTypeConfig.J_OpenBuildingStoreBlindBox)
            {
                showBagDatas.remove(i);
                continue;
            }
        }

        SortItemByPriority();
    }

    /// <summary>
    /// Same type and second type: tickets use the bag's ticket comparator, and ticket packages with
    /// the same first use action sort by expiry. A positive disableTime comes first, and earlier
    /// times come before later ones, so 5000 comes before 9000. Packages that return 0 here get no
    /// further tie-break. All other pairs sort by bagSortIndex, then by id, both ascending.
    /// </summary>
    private void SortItemByPriority()
    {
        showBagDatas.sort((dataA, dataB) =>
        {
            GItemConfig configA = GItemConfig.getG(dataA.id);
            GItemConfig configB = GItemConfig.getG(dataB.id);

            if (configA.type == configB.type && configA.secondType == configB.secondType)
            {
                if(configA.type == ItemType.Ticket)
                {
                    return hme.hbag.ticketComparator(dataA, dataB);
                }
                else if (configA.type == ItemType.TicketPackage && configA.secondType == ItemSecondType.TicketPackage_Ticket)
                {
                    if(configA.useActions.Length != 0 && configB.useActions.Length != 0 && configA.useActions[0].Length != 0 &&configB.useActions[0].Length != 0 && configA.useActions[0][0] == configB.useActions[0][0])
                    {
                        if (dataA.disableTime > 0 && dataA.disableTime < dataB.disableTime)
                        {
                            return -1;
                        }
                        else if (dataA.disableTime > 0 && dataB.disableTime < 0)
                        {
                            return -1;
                        }
                        else if (dataB.disableTime > 0 && dataB.disableTime < dataA.disableTime)
                        {
                            return 1;
                        }
                        else if (dataB.disableTime > 0 && dataA.disableTime < 0)
                        {
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    }

                }
            }

            if (configA.bagSortIndex < configB.bagSortIndex)
            {
                return -1;
            }
            else if (configA.bagSortIndex > configB.bagSortIndex)
            {
                return 1;
            }
            else
            {
                if (dataA.id < dataB.id)
                {
                    return -1;
                }
                else if (dataA.id > dataB.id)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        });
    }

    /// <summary>
    /// Called by the scroll view to bind data entry dataIndex to recycled cell index. The highlight
    /// is recomputed on every bind so a reused cell does not keep a stale one. Blinking and the
    /// clock icon are reset; onRefreshLimitTime turns blinking back on for items close to expiry.
    /// </summary>
    private void BagDataAction(int index, int dataIndex)
    {
        if (showBagDatas != null && showBagDatas.Count > dataIndex && bagItemShowTools != null && bagItemShowTools.Count > index)
        {
            ItemData d = showBagDatas[dataIndex];
            bagItemShowTools[index].itemData(d);

            UIElement_itemBag ui = _model.sScrollView.getGrid(index);
            ui.light_line.setActive(dataIndex == lastClickDataIndex);
            // Captures the cell index, not the data index; OnItemTouchAction resolves the data
            // entry through the grid when the cell is clicked.
            ui.bg_white1.click = () => {OnItemTouchAction(index);};

            ui.Image_item.gameObject.GetComponent<DoTweenColor>().enabled = false;
            ui.Image_item.image.color = new Color(1, 1, 1, 1);
            ui.clock.setActive(false);

            string s = TimeUtils.getDayOrTimeStringByMillis2(d.disableTime - me.getTimeMillis(), false, true);
            ui.clock_Text.setString(s);
        }
    }

    /// <summary>
    /// Maps the cell to its data entry by the item's bag index, then moves the highlight and
    /// refreshes the detail panel. It returns early when that entry is already selected, so callers
    /// that need fresh details must call RushDetail themselves.
    /// </summary>
    private void OnItemTouchAction(int gridIndex)
    {
        if (firstOpenTab)
        {
            firstOpenTab = false;
        }
        else
        {
            GMainC.audio.playSoundByID(13);
        }

        ItemData d = (ItemData)_model.sScrollView.getGridData(gridIndex);
        int index = GetDataIndexByObj(d);
        if (lastClickDataIndex == index) return;

        if (lastClickDataIndex != -1 && lastClickItemIndex != gridIndex)
        {
            _model.sScrollView.getGrid(lastClickItemIndex).light_line.gameObject.SetActive(false);
        }

        lastClickDataIndex = index;
        lastClickItemIndex = gridIndex;

        _model.sScrollView.getGrid(lastClickItemIndex).light_line.setActive(true);
        RushDetail(index);
    }

	/// <summary>
	/// Matches on ItemData.index rather than on the reference. A null item or an index not in the
	/// list returns 0, so the selection falls back to the first entry.
	/// </summary>
	private int GetDataIndexByObj(ItemData data)
	{
		if (data == null)
		{
			Debug.Log("数据null");
			return 0;
		}

		int index = -1;
		for (int i = 0; i < showBagDatas.Count; i++)
		{
			if (showBagDatas[i].index == data.index)
			{
				index = i;
				break;
			}
		}

		if (index == -1)
		{
			Debug.Log("数据没有找到");
			return 0;
		}
        return index;
	}

    /// <summary>
    /// An index of -1 shows the empty view. Names, counts and prices are read from
    /// lastClickDataIndex, while the clock uses the entry at index; every caller passes
    /// lastClickDataIndex or has just set it to index.
    /// </summary>
    private void RushDetail(int index)
    {
        ItemData data = null;
        if(index >= 0 && index < showBagDatas.Count)
        {
            data = showBagDatas[index];
        }
        
        bool b = index >= 0;
        _model.details.gameObject.SetActive(b);
        _model.empty.setActive(!b);
        if (b)
        {
            GItemConfig config = GItemConfig.getG(showBagDatas[lastClickDataIndex].id);
            if (config == null)
            {
                return;
            }

            _model.details_Image_item.setOverFunc(() => {});
            _model.details_Image_item.load(config.icon);
            _model.details_Text_name.setString(BaseC.logic.replaceText(1, config.name));
            _model.details_Text_num_Text_num.setString(showBagDatas[lastClickDataIndex].num.ToString());
            _model.details_Text_word.setString(BaseC.logic.replaceText(1, config.explain));
            // A sell price of 0 or less shows the cannot-sell text and hides the price and sell
            // button; a positive price shows both.
            if (config.sellPrice <= 0)
            {
                _model.details_Text_info.setString(GTextEnum.ItemNoSell);
                _model.details_gold.gameObject.SetActive(false);
                _model.details_Button_sell.gameObject.SetActive(false);
            }
            else if (config.sellPrice >= 0)
            {
                _model.details_Text_info.setString("");
                _model.details_gold.gameObject.SetActive(true);
                _model.details_gold_Text_num.setString(config.sellPrice.ToString());
                _model.details_Button_sell.gameObject.SetActive(true);
            }

            //设置时间
            if (data != null && data.disableTime > 0)
            {
                long t = data.disableTime - me.getTimeMillis();
                if (t < 0)
                {
                    _model.details_clock.setActive(false);
                    return;
                }
                _model.details_clock.setActive(true);
                var s = TimeUtils.getDayOrTimeStringByMillis2(t, false, true);
                _model.details_Text_clock.setString(s);
            }
            else
            {
                _model.details_clock.setActive(false);
            }
        }
        else
        {
            _model.empty_txt.setString(GTextEnum.Back_empty);
        }
    }

    #endregion

    #region 按钮点击
    private void OnClickUse()
    {
        if(lastClickDataIndex >= showBagDatas.Count)
        {
            return;
        }

        ItemData itemData = showBagDatas.get(lastClickDataIndex);
		HGameUI.propDetail.show(HPropDetailUI.ShowType.Use, itemData, new Action<int>(UseBack));
    }

    /// <summary>
    /// Opens the sell popup for the selected item; SellBack gets the count the player chose.
    /// </summary>
    private void OnClickSell()
    {
        if(lastClickDataIndex >= showBagDatas.Count)
        {
            return;
        }

		ItemData itemData = showBagDatas.get(lastClickDataIndex);
		HGameUI.propDetail.show(HPropDetailUI.ShowType.Sell, itemData, new Action<int>(SellBack));
    }

    #endregion

    #region 协议通信部分
    /// <summary>
    /// The scroll position is saved so the rebuilt list stays where it was, then cleared so later
    /// rebuilds do not reuse it. RushDetail is called again because OnItemTouchAction skips an
    /// unchanged selection, which would leave old counts on screen.
    /// </summary>
    private void OnBagAllRefresh(object args)
    {
        //刷新
        lastProgress = _model.sScrollView.scrollView.getScrollPosion;
        RushListCheckDataAndRush();
        lastProgress = -1f;
        if (showBagDatas.Count > 0)
        {
            RushDetail(lastClickDataIndex);
        }
    }

    private void OnBagRushData()
    {
	}

    /// <summary>
    /// A count of 0 or less means no use was chosen, so no request is sent.
    /// </summary>
    private void UseBack(int count)
    {
		if ( count <= 0)
		{
			return;
		}

		ItemData itemData = showBagDatas.get(lastClickDataIndex);
		FuncUseItemRequest request = FuncUseItemRequest.create(HKeyIDType.DefaultPackage, itemData.index, count, itemData.id);
		request.send();
	}

    private void SellBack(int count)
    {
        if (count <= 0)
        {
            return;
        }
        // Registered before the sale is sent, and the gold snapshot is taken here, so the success
        // handler can compute the gain.
        linster = me.addListener(ListenType.SellItemSuccess, SellBackSuccess);

        lastcoinCOunt = hme.role.getCurrency(CurrencyIndex.Gold);
        ItemData itemData = showBagDatas.get(lastClickDataIndex);

        SellItemCWData sellOffLine = new SellItemCWData();
        sellOffLine.index = itemData.index;
        sellOffLine.num = count;
        sellOffLine.itemID = itemData.id;
        // Records the sale as offline work before calling sellItem with the same bag index, count
        // and item id.
        GameC.offline.addOfflineWork(sellOffLine);

        me.bag.sellItem(itemData.index, count, itemData.id);

        EventTracker.Instance()
            .Add("itemID", itemData.id)
            .Add("num", count)
            .LogEvent("sellItem");
    }

    /// <summary>
    /// The gold reward is shown only when the result is 1 and gold actually rose. For example, 1200
    /// before and 1500 after shows 300. The listener is removed whatever the result.
    /// </summary>
    private void SellBackSuccess(object obj)
    {
        int result = (int)obj;
        long coin = hme.role.getCurrency(CurrencyIndex.Gold) - lastcoinCOunt;
        if (result == 1 && coin > 0)
        {
            var items = new SList<ItemData>(1);
            var itemData = new ItemData
            {
                id = 100001,
                num = (int)coin,
            };
            items.add(itemData);
            HGameUI.awesomeItem.Open2(true, items);
            
            GamePlus.utils.GamePlusLog.Instance.LogReward(items, "sellItem", 0);
            Tripeaks.Utils.WinManager.Instance.ResetWinArgsByIs(HGameUI.functionGroup.id);
        }

        me.removeListener(linster);
    }

    /// <summary>
    /// When the saved flag is set, stores each item's count under a key built from its id, then
    /// clears the flag and refreshes the bag red point.
    /// </summary>
    private void OnFunTabClick()
    {
        SList<ItemData> tempList = showBagDatas;
        if (HGameC.playerSave.getBool(ConstData.BAG_ITEM_STATE))
        {
            for (int i = 0; i < tempList.Count; i++)
            {
                if (tempList[i] != null)
                {
                    HGameC.playerSave.setString(ConstData.BAG_ITEM_COUNT + tempList[i].id.ToString(), tempList[i].num.ToString());
                }
            }

            HGameC.playerSave.setBool(ConstData.BAG_ITEM_STATE, false);
            GameC.redPoint.refreshOne(RedPoint.GType.BagItem);
        }
    }
    #endregion

    private void onRefreshLanguage()
    {
        _model.details_Button_sell.transform.Find("Text").GetComponent<Text>().text = GTextEnum.Itemsell;
    }

    /// <summary>
    /// 使用道具成功回调
    /// </summary>
    /// <param name="objs">道具id、使用次数、是否展示奖励</param>
    private void OnUseItem(object objs)
    {
        var args = (object[]) objs;
        int id = (int) args[0];
        int count = (int) args[1];
        bool isShowReward = (bool) args[2];
        
        if (isShowReward)
        {
            var config = GItemConfig.getG(id);
            if (config.useActions[0][0] == ItemUseTypeConfig.H_AwardGold)//领金币
            {
                HGameUI.rewardReceive.Open(false, true, TriPeaks.EnumDeclare.RewardType.Coins, config.useActions[0][1], count);
            }
        }
        //背包刷新是通过背包监听刷新的
    }

    /// <summary>
    /// Turns the scroll offset into a ratio of the scroll distance and negates it for the slider.
    /// For example, -300 over 1200 gives a slider value of 0.25. The slider is only updated while
    /// it is visible.
    /// </summary>
    private void ScrollChange(float pos)
    {
        curPosition = pos;
        float distance = _model.sScrollView.scrollView.getScrollDistance();
        curPosition /= distance;

        if (showBagDatas != null && showBagDatas.length() > _model.sScrollView.scrollView.getRowOrColumn() * ShowListColumn)
        {
            _model.Slider.value = -curPosition;
        }
    }

    /// <summary>
    /// The inverse of ScrollChange: a slider value of 0.25 with a distance of 1200 scrolls to -300.
    /// </summary>
    private void SliderChange(float value)
    {
        float distance = -_model.sScrollView.scrollView.getScrollDistance() * _model.Slider.value;
        _model.sScrollView.scrollView.setScrollPosion(distance);
    }

    private void OnNotMove()
    {
    }
    private float curPosition;

    /// <summary>
    /// For each grid cell that holds data, a negative disableTime or an expiry already past resets
    /// the icon colour and stops blinking. Otherwise it updates the countdown and starts blinking
    /// when less than 10000 ms remain.
    /// </summary>
    private void onRefreshLimitTime(int delay)
    {
        if (showBagDatas == null || showBagDatas.Count == 0)
        {
            return;
        }

        int count = _model.sScrollView.scrollView.gridList.Length;
        for (int i = 0; i < count; i++)
        {
            object obj = _model.sScrollView.getGridData(i);
            if (obj != null)
            {
                ItemData itemData = (ItemData) obj;
                UIElement_itemBag ins = _model.sScrollView.getGrid(i);
                if (ins.clock_Text == null || ins.clock_Text.transform == null)
                {
                    continue;
                }

                if (itemData.disableTime < 0)
                {
                    ins.Image_item.gameObject.GetComponent<DoTweenColor>().enabled = false;
                    ins.Image_item.image.color = new Color(1, 1, 1, 1);
                    continue;
                }

                long t = itemData.disableTime - me.getTimeMillis();
                if (t < 0)
                {
                    ins.Image_item.gameObject.GetComponent<DoTweenColor>().enabled = false;
                    ins.Image_item.image.color = new Color(1, 1, 1, 1);
                    continue;
                }
                var s = TimeUtils.getDayOrTimeStringByMillis2(t, false, true);
                ins.clock.setActive(false);
                ins.clock_Text.setString(s);

                if (t < 10000)
                {
                    ins.Image_item.gameObject.GetComponent<DoTweenColor>().enabled = true;
                }
            }
        }

        // Keeps the detail clock in step with the same rules RushDetail uses.
        if (lastClickDataIndex < 0 || lastClickDataIndex >= showBagDatas.Count)
        {
            _model.details_clock.setActive(false);
            return;
        }
        ItemData data = showBagDatas[lastClickDataIndex];
        if (data.disableTime > 0)
        {
            long t = data.disableTime - me.getTimeMillis();
            if (t < 0)
            {
                _model.details_clock.setActive(false);
                return;
            }
            var s = TimeUtils.getDayOrTimeStringByMillis2(t, false, true);
            _model.details_clock.setActive(true);
            _model.details_Text_clock.setString(s);
        }
        else
        {
            _model.details_clock.setActive(false);
        }
    }
}
