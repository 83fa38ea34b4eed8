/*
 * Pre-level panel for buying a preset prop; its item id and use type arrive as the first two show
 * arguments. If the item maps to an ad placement that is available, the larger layout offers an ad
 * with play progress and cooldown next to a gold purchase; otherwise a single gold-purchase layout
 * is shown. Both layouts run calcBuyCount, which sets the quantity, shop id and gold cost that
 * OnBuyPropClick charges. A purchase caches the prop in the store and dispatches an add-prop event
 * and a panel-closed event.
 */
using GamePlus.Enums.Ads;
using GamePlus.manager;
using GamePlus.utils;
using ShineEngine;
using src.hotfix.component.Tripeaks.Utils;
using TriPeaks.Global;
using TriPeaks.UI;
using Tripeaks.Utils;
using UnityEngine;

public class HBuyPresetPropUI : HGameUIBase
{
    
    public HPlayer hme = HGameC.player;

    private UIModel_buyPresetPropUI _model;
    private int itemId;
    private GItemConfig itemConfig;
    private AdPlacementData adConfig;
    private int cost;
    private int shopId;
    /// <summary>
    /// Created only while the ad is cooling down; disposed in onExit.
    /// </summary>
    private CowntDown adCountDown;
    /// <summary>
    /// Set on an ad tap and cleared in onEnter; while it is set, gold purchases are ignored.
    /// </summary>
    private bool adClicked;
    private int adId;
    private bool available;
    private int useType;
    private int needBuyCount;
    private int priceBet;

    /// <summary>
    /// 重写createModel这个函数，取得绑定的这个界面的model的父类指针，并且设置绑定的这个赋值给model
    /// @return 
    /// </summary>
    protected override UIModel createModel()
    {
        return _model = new UIModel_buyPresetPropUI();
    }

    /// <summary>
    /// 注册逻辑走到了设置到某分期后回调事件之前会执行到的函数
    /// </summary>
    protected override void registLogics()
    {
        base.registLogics();
    }

    /// <summary>
    /// 控件初始化
    /// </summary>
    protected override void init()
    {
        base.init();
        _model.more_adRoot_Button.click = OnAdClick;
        _model.more_itemRoot_Button.click = OnBuyPropClick;
        _model.one_buy_btn.click = OnBuyPropClick;
        _model.more_frame_bg_shop.Button_close.click = hide;
        _model.ont_close_btn.click = hide;
    }

    /// <summary>
    /// 销毁
    /// </summary>
    protected override void dispose()
    {
        base.dispose();
    }

    /// <summary>
    /// 页面中需要的一些数据在这初始化
    /// </summary>
    protected override void onEnter()
    {
        base.onEnter();
        if (_showArgs != null && _showArgs.Length > 0)
        {
            itemId = (int) _showArgs[0];
            useType = (int) _showArgs[1];
            itemConfig = GItemConfig.getG(itemId);
            if (ConstData.propAdPlaceMap.ContainsKey(itemId))
            {
                adId = ConstData.propAdPlaceMap[itemId];
                adConfig = HGameC.playerUtil.GetAdPlacementData(adId);
                available = HGameC.playerUtil.AdAvalible(adId, false);
            }
            else
            {
                adId = 0;
                adConfig = null;
                available = false;
            }

            // Opened without the preset-prop click flag, the panel hides when the placement
            // reports IsOneLoop (asked only then: offline no placement is there to ask).
            if (PlayerUtil.presetPropClicked == false)
            {
                if (HGameC.player.advertise.IsOneLoop(adId))
                {
                    hide();
                }
            }

            SetLayout(available);
            adClicked = false;
            if (available)
            {
                SetAdItem();
                SetMoreProp();
                SdkMnager.AdsSup.LogEntrance(adId);
            }
            else
            {
                SetOneProp();
            }
        }
        else
        {
            hide();
        }

        // Cleared on every opening, so the flag affects a single opening only.
        PlayerUtil.presetPropClicked = false;
    }

    /// <summary>
    /// 退出此界面时重置数据
    /// </summary>
    protected override void onExit()
    {
        base.onExit();
        adCountDown?.dispose();
    }

    private void OnAdClick()
    {
        // Set before the availability check, so even a tap that shows no ad blocks gold purchases
        // for the rest of this opening.
        adClicked = true;
        if (!HGameC.playerUtil.AdAvalible(adConfig.placementType))
            return;
        SdkMnager.AdsSup.ShowAd(adConfig.placementType, result =>
        {
            Debug.LogWarning("预设道具广告播放结果 " + result);
        }, hide);
    }

    private void OnBuyPropClick()
    {
        if (adClicked)
            return;
        if (hme.store.hasEnoughMoney(cost))
        {
            RewardConfig config = RewardConfig.get(GCoinShopConfig.getG(shopId).rewardID);
            GamePlusLog.Instance.GpLogGoldSpend("gold_buy_prop", cost, shopId.ToString(), "BuyPresetProp");
            GamePlusLog.Instance.LogReward(config.getShowItems(), "EnterLevel");
            hme.store.cacheBuyPreProp(itemId, cost);
            hme.dispatch((int) MUserData.AADD_USER_PROP, 1);
            hide();
            // The panel-closed event carries the item id and is dispatched after hide.
            me.dispatch((int) MUserData.ACCLOSE_PRESETPROPPANEL, itemId);
        }
        else
        {
            // When gold is short, the shop opens only if checkOnline(true) passes, and the current
            // window stack entry is then removed.
            if (hme.hsystem.checkOnline(true))
            {
                HGameUI.shop.Open2(true);
                WinManager.Instance.RemoveStack();
            }
        }
    }

    /// <summary>
    /// Treats a multiple of zero as one, so the modulo and the division in SetAdItem never use
    /// zero.
    /// </summary>
    private int GetAdMultiple()
    {
        if (adConfig.multiple == 0)
        {
            return 1;
        }
        else
        {
            return adConfig.multiple;
        }
    }

    private void SetAdItem()
    {
        var serverTime = DateControl.getTimeSeconds();
        var nextCoolTime = hme.advertise.GetAdCool(adConfig.placementType);
        // isNotInCd is true while the server time is before nextCoolTime, that is while the
        // placement cools down. During that time the countdown shows and the button hides until
        // the countdown callback restores it.
        var isNotInCd = serverTime < nextCoolTime;
        bool isAchieveMaxPlay = hme.advertise.isReachMaxPlay(adConfig.placementType);
        // Progress within the current loop: with a multiple of 3 and 7 plays, 7 % 3 = 1 and the
        // bar fills to 1/3.
        int currentTimes = hme.advertise.getHPartData().adPlayTimes.get((int) adConfig.placementType) %
                           GetAdMultiple();
        _model.more_adRoot_img_item.load(itemConfig.icon);
        double value = currentTimes * 1d / GetAdMultiple();
        _model.more_adRoot_process_Image_blue.image.fillAmount = (float) value;
        string showStr = hme.advertise.GetLoopNumShow(adConfig.placementType);
        _model.more_adRoot_process_Text.setString(showStr);
        // At the play limit the button is grayed with empty text and no timer shows.
        if (isAchieveMaxPlay)
        {
            _model.more_adRoot_Text_time.setActive(false);
            _model.more_adRoot_Button.setTextString("");
        }
        else
        {
            _model.more_adRoot_Button.setTextString("Play");
            if (isNotInCd)
            {
                adCountDown = new CowntDown();
                var Text_setTime = _model.more_adRoot_Text_time.text;
                adCountDown.SetTimeIntervel(Text_setTime, nextCoolTime, () =>
                {
                    _model.more_adRoot_Button.setActive(true);
                    _model.more_adRoot_Text_time.setActive(false);
                    _model.more_adRoot_Button.setTextString("Play");
                    GGameUtils.setGrayButton(_model.more_adRoot_Button, false);
                });
                _model.more_adRoot_Button.setTextString("");
            }

            _model.more_adRoot_Button.setActive(!isNotInCd);
            _model.more_adRoot_Text_time.setActive(isNotInCd);
        }
        


        GGameUtils.setGrayButton(_model.more_adRoot_Button, isAchieveMaxPlay);
    }

    private void SetMoreProp()
    {
        GCoinShopPropConfig propConfig = GCoinShopPropConfig.getG(itemConfig.id);
        _model.more_itemRoot_img_item.load(itemConfig.icon);
        _model.more_frame_Text_title.setString(BaseC.logic.replaceText(1, itemConfig.name));
        _model.more_frame_Text_word.setString(BaseC.logic.replaceText(1, propConfig.describe));
        calcBuyCount(propConfig);
        _model.more_betNum.setString("x"+needBuyCount);
        _model.more_itemRoot_gold_Text.setString(cost+"");
    }

    void SetOneProp()
    {
        GCoinShopPropConfig propConfig = GCoinShopPropConfig.getG(itemConfig.id);
        _model.one_item.load(itemConfig.icon);
        _model.one_Text_title.setString(BaseC.logic.replaceText(1, itemConfig.name));
        _model.noe_Text_word.setString(BaseC.logic.replaceText(1, propConfig.describe));
        calcBuyCount(propConfig);
        _model.one_buy_betNum.setString("x"+needBuyCount);
        _model.one_buy_coin.setString(cost+"");
    }

    /// <summary>
    /// The quantity comes from the role and is at least 1. For quantities 1 to 3,
    /// betShopIDs[quantity - 1] is used when numBet has at least three entries; every other case
    /// uses shopIDs[0]. The cost is the store price times the quantity times the use-type price
    /// bet: price 100, quantity 2 and bet 3 give 600.
    /// </summary>
    private void calcBuyCount(GCoinShopPropConfig propConfig)
    {
        needBuyCount = hme.hrole.getNeedBuyNum(itemId, useType);
        if (needBuyCount < 1)
        {
            needBuyCount = 1;
        }
        if (propConfig.numBet.Length >= 3 && needBuyCount >= 1&&needBuyCount<=3)
        {
            shopId = propConfig.betShopIDs[needBuyCount - 1];
        }
        else
        {
            shopId = propConfig.shopIDs[0];
        }
        
        priceBet = hme.hrole.getPropPriceBet(useType);
        cost = hme.store.getPropCost(itemId, shopId)*needBuyCount*priceBet;
    }

    /// <summary>
    /// Exactly one of the two layouts is shown, chosen by ad availability.
    /// </summary>
    void SetLayout(bool adAvailable)
    {
        _model.more.setActive(adAvailable);
        _model.one.setActive(!adAvailable);
    }

    /// <summary>
    /// 当前界面所在的层级被舞台改变时，会触发的函数
    /// </summary>
    protected override void onResize()
    {
        base.onResize();
    }
}
