/*
 * Shows one reward item inside a larger "awesome" element and adds a conversion panel
 * ("transformation"). The panel says the item turns into another item or currency, with an amount.
 * The inherited itemData pipeline fills the inner count and icon. The refreshNum override hides
 * the panel and hands the conversion decision to RefreshNumAfterResponse through
 * TimeDriver.callLater. That method picks one branch: slots results, secondType 306, role skins,
 * building or decorate actions, or explicit TransformationData. ShowTransformation then fills the
 * panel. Callers set the public flags and slotsResult before passing the item, because the
 * deferred code and refreshIcon read them. showDelay and ClearShowState share one pending timeout
 * handle and one scale tween.
 */
using DG.Tweening;
using DG.Tweening.Core.Enums;
using GamePlus.Analysis;
using ShineEngine;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace src.game.view.tool;

/**
* 豪华礼包，带切皮的展示工具
*/
public class ItemAwesomeShowTool : ItemCommonShowTool
{
    /// <summary>
    /// The outer element. Its itemCommon2 child goes to the base class, which draws count and icon
    /// there, while this class toggles the wrapper, the transformation panel and the two effects.
    /// </summary>
    private UIElement_awesomeitem _model;

    /// <summary>
    /// When true, RefreshNumAfterResponse takes only the slots path and skips the secondType, skin
    /// and building checks; isSpecial also requires it.
    /// </summary>
    public bool isSlots;
    
    /// <summary>
    /// Chooses between the two slots paths: false shows the reward's slotScore and logs with
    /// activity_config_id 95, true shows repeatToStar and logs with 516.
    /// </summary>
    public bool isTigerWardrobeSlot;
    
    /// <summary>
    /// Key is the reward id looked up in GFruitSlotsRewardConfig; value is compared with
    /// GFruitSlotsType.Slots. It is dereferenced without a null check on the slots path whenever
    /// the item has use actions.
    /// </summary>
    public DIntData slotsResult;
    
    // 是否是商店购买，客户端展示
    public bool IsWardrobeShopBuy;

    // 替换数据，部分活动奖励包
    public DIntData TransformationData;

    /// <summary>
    /// -1 means unset; only read by refreshIcon when IsWardrobeShopBuy is true and the item has
    /// action type 128.
    /// </summary>
    public int WardrobeId = -1;

    /// <summary>
    /// Base options: count text below the icon, "x1" shown even for single items, coin formatting
    /// on, no click handler.
    /// </summary>
    public ItemAwesomeShowTool(UIElement_awesomeitem model) : base(model.itemCommon2, CommonTextPosition.DOWN, true, true, false)
    {
        _model = model; 
    }

    public override void itemData(ItemData item)
    {
        base.itemData(item);
        // The base class calls empty() for a null item, which hides the wrapper; this line
        // re-shows it for a real item.
        _model.setActive(item != null);
    }

    public void ItemData(ItemData item, DIntData transformationData)
    {
        // Stored before itemData so the deferred logic can read it; it stays set for later
        // itemData calls until replaced.
        TransformationData = transformationData;
        itemData(item);
    }
    
    protected override void init()
    { 
    }
    
    protected override void empty()
    {
        // Hides the whole awesome element, not just the inner item cell.
        _model.setActive(false);
    }

    protected override void refreshNum(int num)
    {
        base.refreshNum(num);
        // Hides any panel left from the previous item before the new decision runs.
        _model.transformation.setActive(false);
        // The decision is queued rather than run inline, so base itemData finishes its remaining
        // hooks first. A later refreshTextPosition(true) then hides the count text that
        // base.refreshNum just drew.
        TimeDriver.instance.callLater(() =>
        {
            RefreshNumAfterResponse(num);
        });
    }

    private void RefreshNumAfterResponse(int num)
    {
        if (isSlots)
        {
            if (!isTigerWardrobeSlot)
            {
                // Items without use actions get no panel and no tracking event.
                if (itemConfig.useActions.Length > 0)
                {
                    // Stays 0 unless the special-slot condition holds, so the logged points are
                    // either the reward's slotScore or 0.
                    var points = 0;
                    if (isSpecial() && slotsResult.value == (int) GFruitSlotsType.Slots)
                    {
                        var rewardConfig = GFruitSlotsRewardConfig.getG(hme.fruitSlots.getGFruitSlotsInfoConfig().functionID,
                            slotsResult.key);
                        points = rewardConfig.slotScore;
                        // Unlike ShowTransformation, this path leaves the owned row's active state
                        // and the exchange icon as they were.
                        _model.transformation.transform.Find("Text_trans").GetComponent<Text>().text = GTextEnum.Text_transformation;
                        _model.transformation.transform.Find("owned/Text_owned").GetComponent<Text>().text = GTextEnum.Fruit_owned;
                        _model.transformation.transform.Find("exchange/Text_num").GetComponent<Text>().text = "x" + rewardConfig.slotScore;
                        _model.transformation.gameObject.SetActive(true);
                        // forceHide hides the count and percent texts so the panel takes their
                        // place.
                        refreshTextPosition(true);
                    }

                    // Logged for every slots item with use actions, whether or not the panel was
                    // shown.
                    EventTracker.Instance().Add("activity_config_id", 95)
                        .Add("activity_scope","2")
                        .Add("reward_id", slotsResult.key)
                        .Add("points", points)
                        .LogEvent("slots_reward");
                }
            }
            else
            {
                if (itemConfig.useActions.Length > 0)
                {
                    if (isSpecial() && slotsResult.value == (int) GFruitSlotsType.Slots)
                    {
                        var rewardConfig = GFruitSlotsRewardConfig.getG(hme.fruitSlots.getGFruitSlotsInfoConfig().functionID,
                            slotsResult.key);
                        // repeatToStar's key is the target item id and its value the amount; a
                        // value of 0 or less shows nothing.
                        if (rewardConfig.repeatToStar.value > 0)
                        {
                            // This local shadows the itemConfig property, so the icon comes from
                            // the target item. The tracking call below is outside this block and
                            // logs the displayed item's own id.
                            var itemConfig = GItemConfig.getG(rewardConfig.repeatToStar.key);
                            ShowTransformation(rewardConfig.repeatToStar.value, itemConfig.icon);
                            refreshTextPosition(true);
                        }
                    }
                    
                    EventTracker.Instance().Add("activity_config_id", 516).Add("activity_scope", "2")
                        .Add("reward_id", itemConfig.id)
                        .LogEvent("slots_reward");
                }
            }
          
        }
        else
        {
            // Non-slots path. With no config there is nothing to check.
            if(itemConfig == null) return;

            // 衣柜道具
            if (itemConfig.secondType == 306)
            {
                // The first action is read as [condition, wardrobe id], so it needs at least two
                // entries.
                var actions = itemConfig.useActions[0];
                var condition = actions[0];
                var wardrobeId = actions[1];

                // Shop purchases and first-time additions to the bag show no conversion.
                if (!IsWardrobeShopBuy && !HGameC.player.hbag.isFirstAdd(itemConfig.id))
                {
                    var wConfig = GWardrobeItemConfig.GetGToB(wardrobeId, HGameC.player.hrole.IsUseNewRole());
                    // Stays null unless cointransfer exists with a positive key, in which case no
                    // panel is shown.
                    GItemConfig itemConfig = null;
                    if (wConfig.cointransfer != null && wConfig.cointransfer.key > 0)
                    {
                        itemConfig = GItemConfig.getG(wConfig.cointransfer.key);
                    }

                    if (itemConfig != null)
                    {
                        ShowTransformation(wConfig.cointransfer.value, itemConfig.icon);
                        refreshTextPosition(true);
                        return;
                    }
                } 
            }
            else if (itemConfig.secondType == ItemConfig.TYPE_3_8_ROLESKIN) // 角色皮肤
            {
                // The first action is read as [skin type, role id, skin id], so it needs three
                // entries. This branch has no shop-purchase check.
                var actions = itemConfig.useActions[0];
                var skinType = actions[0];
                var roleId = actions[1];
                var skinId = actions[2];
                
                if (!HGameC.player.hbag.isFirstAdd(itemConfig.id))
                {
                    var skinConfig = GRoleSkinConfig.getG(roleId, skinId);
                    if (skinConfig != null)
                    {
                        // The amount is the skin's sellCoin, shown with the YELLOW currency icon.
                        var currencyConfig = GCurrencyConfig.getG(CurrencyType.YELLOW);
                        ShowTransformation(skinConfig.sellCoin, currencyConfig.icon);
                        refreshTextPosition(true);
                        return;
                    }
                }

            }
            else if (itemConfig != null && itemConfig.useActions != null && itemConfig.useActions.Length > 0 &&
                     itemConfig.useActions[0].Length > 0) // 建筑道具相关
            {
                // The first entry of the first action selects the handling.
                int type = itemConfig.useActions[0][0];
                switch (type)
                {
                    case ItemConfig.TYPE_ACTION_125_BUILD:
                    case ItemConfig.TYPE_ACTION_127_BUILD:
                    {
                        int itemId = itemConfig.useActions[0][1];
                        GBuildingItemConfig bConfig = GBuildingItemConfig.getG(itemId);
                        // Requires the building not yet unlocked, plus a first cost row of at
                        // least three entries starting with 1. For example, {1, 5, 200} shows
                        // currency 5's icon with "x200". This branch does not hide the count text.
                        if (bConfig != null && !hme.building.getUnlockCache(itemId) && bConfig.cost != null && bConfig.cost.Length > 0 &&
                            bConfig.cost[0].Length > 2 && bConfig.cost[0][0] == 1)
                        {
                            GCurrencyConfig ccConfig = GCurrencyConfig.getG(bConfig.cost[0][1]);
                            int coinNum = bConfig.cost[0][2];
                            ShowTransformation(coinNum, ccConfig?.icon);
                        }

                        break;
                    }
                    case 140:
                    {
                        int id = itemConfig.useActions[0][1];
                        // 装修可转换数量
                        if (HGameC.player.decorate.CanTransfer(id, out var count))
                        {
                            var diyConfig = GDecorateItemConfig.getG(id);
                            GCurrencyConfig ccConfig = GCurrencyConfig.getG(diyConfig.transfer.key);
                            if (ccConfig == null)
                            {
                                // The panel is still shown after this log, with a null icon.
                                Ctrl.localLogError($"diy 物件转化失败：id: {diyConfig.id}");
                            }

                            ShowTransformation(diyConfig.transfer.value * count, ccConfig?.icon);
                            refreshTextPosition(true);
                        }

                        break;
                    }
                }
            }
            else if (TransformationData != null && TransformationData.key > 0 && TransformationData.value > 0)
            {
                var itemConfig = GItemConfig.getG(TransformationData.key);
                ShowTransformation(TransformationData.value, itemConfig.icon, false);
            }
        }
    }

    /// <summary>
    /// Fills the panel through fixed child paths under transformation. num 30 shows "x30", and
    /// isShowOwned toggles the owned row.
    /// </summary>
    private void ShowTransformation(int num, string icon, bool isShowOwned=true)
    {
        _model.transformation.transform.Find("Text_trans").GetComponent<Text>().text =
            GTextEnum.Text_transformation;
        _model.transformation.transform.Find("owned").gameObject.SetActive(isShowOwned);
        _model.transformation.transform.Find("owned/Text_owned").GetComponent<Text>().text =
            GTextEnum.Fruit_owned;
        _model.transformation.transform.Find("exchange/Text_num").GetComponent<Text>().text =
            string.Format("x{0}", num);
        _model.transformation.transform.Find("exchange/Image_gold")
            .GetComponent<ImageLoader>().load(icon);
        _model.transformation.gameObject.SetActive(true);
    }

    /// <summary>
    /// -1 means no show is pending.
    /// </summary>
    private int _showDelayTimeKey = -1;
    private Tweener _showScaleTweener;
    public void showDelay(int showOffset, bool isSlot = false)
    {
        ClearShowState();
        _model.eff.setActive(false);
        _model.slotEffect.setActive(false);
        // Any earlier pending show and tween are cancelled first. After showOffset, the element
        // scales from zero to 1 over 0.15 s. Then slotEffect is enabled for building-action items
        // when isSlot is true, and eff otherwise.
        _showDelayTimeKey = TimeDriver.instance.setTimeOut(() =>
        {
            _model.transform.localScale = Vector3.zero;
            _showScaleTweener = _model.transform.DOScale(1, 0.15f).OnKill(() =>
            {
                // Clears the field once DOTween kills the tween, including its default automatic
                // kill on completion.
                _showScaleTweener = null;
            });

            if (isActionType(ItemConfig.TYPE_ACTION_125_BUILD) & isSlot)
            {
                _model.slotEffect.setActive(true);
                return;
            }

            _model.eff.setActive(true);
        }, showOffset);
    }

    public void ClearShowState()
    {
        // Cancels the pending timeout and any running scale tween; showDelay calls this before
        // scheduling.
        if (_showDelayTimeKey > 0)
        {
            TimeDriver.instance.clearTimeOut(_showDelayTimeKey);
            _showDelayTimeKey = -1;
        }

        if (_showScaleTweener != null && _showScaleTweener.IsPlaying())
        {
            _showScaleTweener.Kill();
        }
    }

    private void ShowSpecial()
    {
        // Plays sound 109, hides eff and the panel, then pops the prop icon in and animates it
        // back.
        GMainC.audio.playSoundByID(109, true);
        // 醒目图标逻辑
        var prop = _model.itemCommon2.prop.gameObject.transform as RectTransform;

        var trans = _model.transformation.transform as RectTransform;
        _model.eff.gameObject.SetActive(false);
        // Remembers the panel's visibility so it can be restored at the end.
        bool isOwned = trans.gameObject.activeSelf;
        trans.gameObject.SetActive(false);

        if (!string.IsNullOrWhiteSpace(itemConfig.iconBig))
        {
            prop.Find("Image_item").GetComponent<ImageLoader>().load(itemConfig.iconBig);
        }

        var itemRec = _model.gameObject.GetComponent<RectTransform>();
        var awesomeRec = _model.gameObject.transform.parent.GetComponent<RectTransform>();
        float _lianxiangY = 0;
        // x is half the parent's width minus the item's anchored x. For a parent 800 wide and an
        // item at x 100, the prop moves to local x 300.
        var randomPositon = new Vector3(awesomeRec.rect.width / 2 - itemRec.anchoredPosition.x,
            _lianxiangY);
        var prePos = prop.localPosition;
        var preScale = prop.localScale;
        prop.localPosition = randomPositon;
        prop.localScale = Vector3.zero;
        prop.DOScale(Vector3.one * 3, 0.5f).SetEase(Ease.OutQuint);
        // The 500 delay follows the 0.5 s grow, and the inner 1500 matches the 1.5 s return before
        // eff and the panel come back.
        TimeDriver.instance.setTimeOut(() =>
            {
                prop.DOLocalMove(prePos, 1.5f).SetEase(Ease.InQuint);
                prop.DOScale(preScale, 1.5f).SetEase(Ease.InQuint);
                TimeDriver.instance.setTimeOut(() =>
                    {
                        _model.eff.gameObject.SetActive(true);
                        trans.gameObject.SetActive(isOwned);
                    }, 1500);
            }
            , 500);
    }

    protected override void refreshExplain(string name)
    {
    }

    protected override void refreshOverDate(bool isOverDate)
    {
    }

    protected override void refreshOverDateTime(long lastTime)
    {
    }

    protected override void refreshIcon(string smallIcon, string bigIcon)
    {
        base.refreshIcon(smallIcon, bigIcon);
        // For an unlocked building action, the building id is written to the static
        // PlayerUtil.awesomeSkinId.
        if (isActionType(ItemConfig.TYPE_ACTION_125_BUILD))
        {
            int buildingId = itemConfig.useActions[0][1];
            if (hme.building.getUnlockCache(itemConfig.useActions[0][1]))
            {
                TriPeaks.UI.PlayerUtil.awesomeSkinId = buildingId;
            }
        }

        // Shop wardrobe buys replace the image that base.refreshIcon loaded from the action's id
        // with WardrobeId's show image.
        if (IsWardrobeShopBuy && isActionType(ItemConfig.TYPE_ACTION_128))
        {
            // 衣柜类型
            GWardrobeItemConfig config = GWardrobeItemConfig.GetGToB(WardrobeId, HGameC.player.hrole.IsUseNewRole());
            base.getModel().prop_Image_item.load(config.show);
        }
    }

    public UIElement_awesomeitem getModel()
    {
        return _model;
    }

    public bool isSpecial()
    {
        // True only when isSlots is set and the first action type is TYPE_ACTION_125_BUILD or
        // TYPE_ACTION_WARDROBE_128.
        bool showEffect = false;
        
        if (itemConfig != null && itemConfig.useActions != null && itemConfig.useActions.Length > 0
            && itemConfig.useActions[0].Length > 0)
        {
            int type = itemConfig.useActions[0][0];
            switch (type)
            {
                case ItemConfig.TYPE_ACTION_125_BUILD:
                    showEffect = true;
                    break;
                case ItemConfig.TYPE_ACTION_WARDROBE_128:
                    showEffect = true;
                    break;
            }
        }
        
        return isSlots && showEffect;
    }
}
