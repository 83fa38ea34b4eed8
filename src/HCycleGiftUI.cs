/*
 * Shows the player's currently open periodic gift. It displays a countdown to the gift's end, the
 * gift's icon, discount and price, and its rewards spread across three fixed item slots, and the
 * buy button starts a purchase. onEnter stores the open gift and its main config in fields that
 * RefreshTime, InitInfo, InitReward and Buy all read, so none of them can run before onEnter. A
 * one-second interval drives RefreshTime until the remaining time reaches zero. ClearInterval
 * stops that interval, and dispose calls it as well.
 */
using ShineEngine;
using UnityEngine;

public class HCycleGiftUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;
    UIModel_cycleGiftUI _model;
    /// <summary>
    /// A value of -1 means no interval is registered. ClearInterval checks for it and restores it.
    /// </summary>
    int _timeId = -1;
    SList<UIElement_cycleItem> _items;
    int _functionId;
    PeriodicGiftData periodicGiftData;
    GPeriodicGiftMainConfig periodicGiftConfig;

    protected override UIModel createModel()
    {
        return _model = new UIModel_cycleGiftUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();

        _model.btnClose.click = hide;
        _model.btnBuy.click = Buy;

        // Hides the panel when the player's function-close event fires.
        registPlayerEventListener(GameEventType.Funclose, hide);
    }

    protected override void onEnter()
    {
        base.onEnter();

        periodicGiftData = hme.periodicGift.GetOpenGift();
        // The gift's funcId selects the main config, whose giftTime (a number of seconds) sets how
        // long the gift stays open after startTime.
        periodicGiftConfig = GPeriodicGiftMainConfig.getG(periodicGiftData.funcId);
        _model.imgCD.setActive(true);
        // Ticks once per second. The direct RefreshTime call below fills the label right away
        // instead of after the first tick.
        _timeId = setInterval(val => { RefreshTime(); }, TimeUtils.secondTime * 1);
        RefreshTime();
        InitInfo();
        InitReward();
    }

    void RefreshTime()
    {
        // Remaining time in milliseconds is the end moment minus now. For example, startTime
        // 1,000,000, giftTime 3600 and a 1000 ms second give an end of 4,600,000, so at 4,000,000
        // the label shows 600,000 ms.
        var time = periodicGiftData.startTime + TimeUtils.secondTime * periodicGiftConfig.giftTime - DateControl.getTimeMillis();
        // Once time runs out, the countdown is hidden and the interval is stopped. The label keeps
        // its last text.
        if (time <= 0)
        {
            _model.imgCD.setActive(false);
            ClearInterval();
            return;
        }

        string str = TimeUtils.getDayOrTimeStringByMillis2(time, false, true);
        _model.txtCD.setString(str);
    }

    /// <summary>
    /// Can be called repeatedly. Resetting to -1 makes every later call do nothing until a new
    /// interval is set.
    /// </summary>
    void ClearInterval()
    {
        if (_timeId >= 0)
        {
            clearInterval(_timeId);
            _timeId = -1;
        }
    }

    void InitInfo()
    {
        GPeriodicGiftShopConfig shopConfig = GPeriodicGiftShopConfig.getG(periodicGiftData.funcId, periodicGiftData.configId);
        _model.imgItem.load(shopConfig.icon);
        // The discount badge shows only when the discount array has an entry for this gift's
        // index. With two entries, index 2 hides the badge.
        if (shopConfig.discount.Length != 0 && periodicGiftData.index < shopConfig.discount.Length)
        {
            // For example, a discount entry of 30 shows as "30%".
            _model.discount.setString(string.Format("{0}%", shopConfig.discount[periodicGiftData.index].ToString()));
            _model.discountImg.setActive(true);
        }
        else
        {
            _model.discountImg.setActive(false);
        }
        _model.txtCostNum.setString(shopConfig.price.ToString());
    }

    void InitReward()
    {
        GPeriodicGiftShopConfig shopConfig = GPeriodicGiftShopConfig.getG(periodicGiftData.funcId, periodicGiftData.configId);
        // The gift's index picks which rmb shop entry in giftShopId supplies the rewards. If none
        // is found, the slots keep whatever they showed before.
        GRmbShopConfig rmbShopConfig = GRmbShopConfig.getG(shopConfig.giftShopId[periodicGiftData.index]);
        if(rmbShopConfig == null)
        {
            return;
        }
        var itemString = RewardConfig.get(rmbShopConfig.rewardID).getShowItems();

        // The layout depends on the reward count. One item goes alone in slot 0 at 1.5x scale. Two
        // items go in slots 1 and 2. Three items use slots 0, 1 and 2. More than three put the
        // first item in slot 1 and a box in slot 2. With zero items no branch runs and both
        // containers keep their state.
        if (itemString.length() == 1)
        {
            _model.oneReward.setActive(true);
            _model.moreReward.setActive(false);
            ItemData itemParam = itemString[0];
            ItemConfig itemConfig = GItemConfig.getG(itemParam.id);
            UIElement_cycleItem element = GetRewardItem(0);
            element.Image_item.load(itemConfig.icon);
            element.downText.setString(string.Format("x{0}", itemParam.num.ToString()));
            // Set after GetRewardItem, because that call resets the scale to one.
            element.transform.localScale = Vector3.one * 1.5f;
        }
        else if (itemString.length() == 2)
        {
            _model.oneReward.setActive(false);
            _model.moreReward.setActive(true);
            for (int i = 0; i < itemString.length(); i++)
            {
                // The offset puts items 0 and 1 into slots 1 and 2, the two slots inside
                // moreReward.
                UIElement_cycleItem element = GetRewardItem(i + 1);

                ItemData itemParam = itemString[i];
                ItemConfig itemConfig = GItemConfig.getG(itemParam.id);
                element.Image_item.load(itemConfig.icon);
                element.downText.setString(string.Format("x{0}", itemParam.num.ToString()));
            }
        }
        else if (itemString.length() == 3)
        {
            _model.oneReward.setActive(true);
            _model.moreReward.setActive(true);
            for (int i = 0; i < itemString.length(); i++)
            {
                UIElement_cycleItem element = GetRewardItem(i);

                ItemData itemParam = itemString[i];
                ItemConfig itemConfig = GItemConfig.getG(itemParam.id);
                element.Image_item.load(itemConfig.icon);
                element.downText.setString(string.Format("x{0}", itemParam.num.ToString()));
            }
        }
        else if (itemString.length() > 3)
        {
            _model.oneReward.setActive(false);
            _model.moreReward.setActive(true);
            ItemData itemParam = itemString[0];
            UIElement_cycleItem element = GetRewardItem(1);
            ItemConfig itemConfig = GItemConfig.getG(itemParam.id);
            element.Image_item.load(itemConfig.icon);
            element.downText.setString(string.Format("x{0}", itemParam.num.ToString()));

            // With five items, item 0 sits in slot 1 and items 1 to 4 are collected here for the
            // box tips.
            SList<ItemData> otherItem = new SList<ItemData>();
            for (int i = 1; i < itemString.length(); i++)
            {
                otherItem.add(itemString[i]);
            }
            UIElement_cycleItem elementTwo = GetRewardItem(2);
            elementTwo.Image_item.load(shopConfig.boxIcon);
            elementTwo.downText.setString("x1");
            // The handler captures the otherItem list built in this pass, so the tips show this
            // gift's remaining rewards.
            elementTwo.btn.click = () =>
            {
                HGameUI.itemTips.showTips(this, otherItem, elementTwo.gameObject);
            };
        }
    }

    void Buy()
    {
        // Does nothing while the client is offline.
        if (!hme.system.checkOnline())
        {
            return;
        }
        GPeriodicGiftShopConfig shopConfig = GPeriodicGiftShopConfig.getG(periodicGiftData.funcId, periodicGiftData.configId);
        GRmbShopConfig rmbShopConfig = GRmbShopConfig.getG(shopConfig.giftShopId[periodicGiftData.index]);
        // Uses the same index lookup as InitReward to get the product. It also passes the gift's
        // version and its funcId formatted as a string.
        HGameC.purchase.Purchase(rmbShopConfig.id, null, periodicGiftData.version, PurchaseType.PeriodicGift, "", -1, -1, string.Format("{0}" , periodicGiftData.funcId));
    }

    /// <summary>
    /// Maps indexes 0 to 2 to the three fixed slots and returns null for any other index. Each
    /// returned slot is set back to scale one with addImg hidden, so a slot left at 1.5x from the
    /// one-item layout goes back to normal.
    /// </summary>
    UIElement_cycleItem GetRewardItem(int index)
    {
        UIElement_cycleItem element = null;
        switch(index)
        {
            case 0:
                element = _model.cycleItem0;
                break;
            case 1:
                element = _model.cycleItem1;
                break;
            case 2:
                element = _model.cycleItem2;
                break;


        }
        if (element != null)
        {
            element.transform.localScale = Vector3.one;
            element.addImg.setActive(false);
        }
        return element;
    }

	void HideAllItem()
	{
	    if (null != _items)
	    {
		    for( int i = 0; i < _items.Count; ++i )
			{
			    _items[i].setActive(false);
			}
	    }
	}

	protected override void onExit()
	{
		base.onExit();
	}

	protected override void dispose()
	{
		base.dispose();
        // Stops the countdown so no tick runs against a disposed panel.
        ClearInterval();
        if (null != _items)
		{	
			for( int i = 0; i < _items.Count; ++i )
			{
				GameObject.Destroy( _items[i].gameObject );
			}
			_items = null;
		}
	}
}
