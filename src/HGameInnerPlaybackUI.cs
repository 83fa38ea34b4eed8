/*
 * Shows the in-game prop cards during playback, filling each card from the recorded
 * WildCommandArgs instead of live counts while keeping the base inner-UI lifecycle unchanged.
 * beforeExecuteShow collects the gameInner UI model resources and then loads them.
 */
using ShineEngine;
using System;
using UnityEngine;
using UnityEngine.UI;
using hotfix;
using TriPeaks.Card;
using TriPeaks.Global;

public class HGameInnerPlaybackUI : HGameInnerUI
{
    public HPlayer hme = HGameC.player;
    private CardRecordControl _cardRecordControl = HGameC.cardRecord;

    /// <summary>
    /// Must be set before cards are built: index 1 is read as the owned count, index 2 goes to the
    /// wild prop drop setup and index 3 is shown as the buy cost. While null, InitPropCards leaves
    /// every grid untouched.
    /// </summary>
    public int[] WildCommandArgs;


    protected override void beforeExecuteShow()
    {
        // Rebuilt on each show, then getUIModelResources fills it and load() reads it.
        _resourceList = new IntList();
        BaseGameUtils.getUIModelResources(_resourceList, "gameInner", _config.packageName,
            _config.makeType, false, true);

        this.load();
    }

    protected override UIModel createModel()
    {
        return base.createModel();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
    }

    protected override void dispose()
    {
        base.dispose();
    }


    protected override void onEnter()
    {
        base.onEnter();
    }

    protected override void onExit()
    {
        base.onExit();
    }

    protected override void InitPropCards(UIElement_propCard grid, int index)
    {
        if (WildCommandArgs == null)
        {
            return;
        }

        // Grids past the end of sortUnLockProps keep whatever they showed before.
        if (sortUnLockProps.Count <= index)
        {
            return;
        }

        int propId = sortUnLockProps.get(index).itemId;
        GItemConfig itemConfig = GItemConfig.getG(propId);

        //播放
        int haveCount = WildCommandArgs[1];
        grid.CountText.setString(haveCount.ToString());
        grid.Count.setActive(haveCount > 0);
        // Positive when the recorded count is below getPropCostNum. With a cost of 1 and a count
        // of 0 it is 1, so the not-enough badge and the buy button show. With a count of 1 it is
        // 0, so the enough badge shows and buy is hidden.
        int hasCount = hme.hrole.getPropCostNum() - haveCount;
        if (hasCount <= 0)
        {
            grid.Count.load(GGlobal.prop_enough_circle);
            grid.CountText.text.color = ConstData.PROP_ENOUGH_COLOR;
            grid.buy.setActive(false);
        }
        else
        {
            grid.Count.load(GGlobal.prop_not_enough_circle);
            grid.CountText.text.color = ConstData.PROP_NOT_ENOUGH_COLOR;
            grid.buy.setActive(true);
            int buyNum = HGameC.card.GetCardSceneBase().GetGamePropPart().getBuyPropTimes(propId);
            int buyCost = WildCommandArgs[3];
            grid.buy_Text_cost.setString(buyCost.ToString());
        }

        grid.PropCard.transform.GetComponent<ImageLoader>().load(itemConfig.iconBig);
        grid.Text.setString("Lv " + itemConfig.limitGameLevel);
        grid.sale.setActive(false);

        if (haveCount == 0)
        {
            // The sale tag can show only when the recorded count is zero. A discount of 0.8 gives
            // (1 - 0.8) * 100 = 20. The result is truncated to int.
            decimal discount = hme.hrole.getDiscount(3);
            if (discount < decimal.One)
            {
                grid.sale.setActive(true);
                grid.sale_Text_sale.setString(((int) ((decimal.One - discount) * 100)).ToString());
            }
        }

        grid.eff_add.setActive(false);
        grid.ImageUse.setActive(false);
        // A card stays locked and unclickable while the level is below the item's limitGameLevel.
        if (levelData.level < itemConfig.limitGameLevel)
        {
            //没有解锁
            grid.ImageLock.setActive(true);
            grid.BlackCard.setActive(true);
            grid.Text.setActive(true);
            grid.PropCard.button.interactable = false;
        }
        else
        {
            //已解锁
            grid.ImageLock.setActive(false);
            grid.BlackCard.setActive(false);
            grid.Text.setActive(false);
            grid.PropCard.button.interactable = true;
        }

        // Every grid reinitialises the drop item with the same recorded value. The click handler
        // captures this grid's propId.
        _wildPropTool.InitPropCardDropItem(WildCommandArgs[2]);
        grid.PropCard.click = () => { _wildPropTool.onPropCardClick(propId); };
    }
}
