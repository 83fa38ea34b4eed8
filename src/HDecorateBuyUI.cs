/*
 * Shows the buy-all dialog for one decoration skin type, opened with the skin type and a reward
 * value as its first two show arguments. SetUIData walks every decorate item config of that skin
 * with sellType 0 and works out how many copies each item can still take under its limit. It sums
 * the cost for each currency and clones the hidden costItem template once per currency. The Buy
 * button sends one BuySkinItem request; on success the reward screen opens and the NPCs collected
 * during the walk are handed to the NPC screen. Cloned cost rows are destroyed on close and on
 * exit.
 */
using ShineEngine;
using UnityEngine;

public class HDecorateBuyUI : HGameUIBase
{
    private UIModel_decorateBuyUI _model;

    public HPlayer hme = HGameC.player;

    private int skinType;
    private int rewardVal;

    /// <summary>
    /// Cloned cost rows. Clear destroys their GameObjects and empties the list.
    /// </summary>
    private SList<UIElement_decorateCostItem> costItems = new SList<UIElement_decorateCostItem>();

    /// <summary>
    /// 购买完成后显示npc
    /// </summary>
    private SList<GDecorateItemConfig> npcConfigs = new SList<GDecorateItemConfig>();

    /// <summary>
    /// 连点间隔
    /// </summary>
    private TimePassData btnPassData = TimePassData.createForOver(1000);

    protected override UIModel createModel()
    {
        return _model = new UIModel_decorateBuyUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        _model.button_close.click = Close;
        _model.btn_yes.click = OnBuyClick;
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        // Cleared on each entry so NPCs from an earlier opening are not shown again.
        npcConfigs.clear();

        // Only the type of the first argument is checked. The second is cast to int without a
        // check, so it must also be present and be an int.
        if (_showArgs != null && _showArgs.Length > 0 && _showArgs[0] is int)
        {
            skinType = (int)_showArgs[0];
            rewardVal = (int)_showArgs[1];

            SetUIData();
        }
    }

    private void SetUIData()
    {
        GDecorateTypeConfig typeConfig = GDecorateTypeConfig.getG(skinType);
        _model.text_context.setString(string.Format(GTextEnum.Decorate_skin_title, typeConfig.nameDesc));

        var itemConfig = GDecorateItemConfig.getGDic().getValueList();
        IntIntMap itemMap = new IntIntMap();
        IntIntMap costMap = new IntIntMap();
        var itemInfoMap = hme.decorate.getHPartData().dcItems;

        foreach (var config in itemConfig)
        {
            DecorateItemInfoData info = itemInfoMap.get(config.id);

            // Only items of this skin with sellType 0 count.
            if ((config.skinType == skinType) && (config.sellType == 0))
            {
                // A config whose buyCount is above its buyLimit logs an error and aborts the whole
                // setup, so no cost rows are built.
                if (config.buyCount > config.buyLimit)
                {
                    Ctrl.errorLog("diy摆件,表配置错误 buyLimit>=buyCount", config.id);
                    return;
                }
                else
                {
                    // Not owned yet, so the full buyCount is bought.
                    if (info == null)
                    {
                        itemMap.put(config.id, config.buyCount);
                        int cost = config.cost.value * config.buyCount;
                        costMap.addValue(config.cost.key, cost);
                        AddNPC(config);
                    }
                    else
                    {
                        if (info.totalNum < config.buyLimit)
                        {
                            // Already owned, so it buys only up to what the limit allows. Example:
                            // buyCount 3, buyLimit 5 and totalNum 4 give 1 copy; at a cost of 20
                            // that adds 20 to the currency's total.
                            int buyCount = Mathf.Min(config.buyCount, config.buyLimit - info.totalNum);
                            if (buyCount > 0)
                            {
                                itemMap.put(config.id, buyCount);
                                int cost = config.cost.value * buyCount;
                                costMap.addValue(config.cost.key, cost);
                                AddNPC(config);
                            }
                        }
                    }
                }
            }
        }

        _model.costItem.setActive(false);

        foreach (var _costKey in costMap.getKeys())
        {
            // Currency id 0 gets no row.
            if(_costKey != 0)
            {
                // Clones are parented under costRoot and shown, while the template itself stays
                // hidden.
                GameObject _item = Object.Instantiate(_model.costItem.gameObject, _model.costRoot.transform) as GameObject;
                _item.SetActive(true);

                var data = new UIElement_decorateCostItem();
                data.init(_item);
                data.Text_cost.setString(costMap.get(_costKey).ToString());
                data.Image_cost.load(GCurrencyConfig.getG(_costKey).icon);

                costItems.add(data);
            }
        }

        _model.costItem.setActive(false);
    }

    protected override void onRefreshLanguage()
    {
        _model.Text_yes.setString(GTextEnum.Buy);
    }

    private void OnBuyClick()
    {
        if (!HGameC.player.hsystem.checkOnline(true))
            return;

        // Presses within the btnPassData interval are ignored; reStart begins a new interval.
        if (!btnPassData.isOver())
            return;

        btnPassData.reStart();

        // The block id comes from DecorateControl, and OnBuyEnd receives the result.
        hme.decorate.BuySkinItem(Singleton<DecorateControl>.Instance.blockId,skinType, OnBuyEnd);
    }

    private void OnBuyEnd(bool result, IntLongMap valMap)
    {
        // The dialog closes whatever the result. The reward screen and NPCs follow only on
        // success.
        Close();

        if (result)
        {
            HGameUI.decorateReward.Open(false, skinType, rewardVal);
            ShowNpcDialog();
        }
    }

    private void AddNPC(GDecorateItemConfig config)
    {
        // Skips NPCs that DecorateControl already reports as present.
        if (Singleton<DecorateControl>.Instance.CheckHasNpc(config.npcId))
            return;

        npcConfigs.add(config);
    }

    private void ShowNpcDialog()
    {
        if (npcConfigs != null && npcConfigs.length() > 0)
        {
            // The NPC screen copies the qualifying entries into its own queue, so this list can be
            // cleared right after.
            HGameUI.decorateNpc.SetNpcData(npcConfigs);
        }

        npcConfigs?.clear();
    }

    private void Close()
    {
        hide();
        Clear();
    }

    private void Clear()
    {
        foreach (var item in costItems)
        {
            Object.Destroy(item.gameObject);
        }
        costItems.clear();
    }

    protected override void onExit()
    {
        base.onExit();
        Clear();

        HGameUI.gameOuter.changeMoveState(3);
        HGameUI.gameOuter.changeMoveState(8);
    }
}
