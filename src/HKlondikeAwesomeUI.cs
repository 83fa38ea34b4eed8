/*
 * Shows the end-of-round reward panel for a Klondike solitaire round. It puts the reward items
 * passed in the show args into up to three slots and the scaled score into a fourth. It may offer
 * one rewarded ad, placement 35 or 14 depending on GGlobal.cardSolitaireScoreChangeFlag, whose
 * reward is either animated into a matching slot or appended as a new slot. On close, if the outer
 * game UI is showing and the rewards hold currency 1's bound item, coin copies fly to the currency
 * column before the panel hides. The fields items, passIconDatas and sourceCoin are filled in
 * onEnter and SetRewards, and the ad and close handlers read them afterwards.
 */
using DG.Tweening;
using ShineEngine;
using UnityEngine;

public class HKlondikeAwesomeUI : HGameUIBase
{
    UIModel_klondikeAwesomeUI _model;
    /// <summary>
    /// Read once when the panel object is built; onEnter uses both hme.cardSolitaire and
    /// HGameC.player.cardSolitaire.
    /// </summary>
    public HPlayer hme = HGameC.player;
    /// <summary>
    /// Copy of the shown rewards, assigned only when SetRewards runs to its end; OnAdClick,
    /// PlayItemAnim and BtnClose read and modify it.
    /// </summary>
    SList<ItemData> items;
    /// <summary>
    /// Reward slots in index order shop0, shop2, shop3; index i here pairs with items[i] and
    /// passIconDatas[i].
    /// </summary>
    SList<UIElement_battlePassShop> battlePassShops;

    /// <summary>
    /// Slot shop1 is kept for the score and is never in battlePassShops.
    /// </summary>
    UIElement_battlePassShop battlePassShopScore;

    Transform coinObj;
    /// <summary>
    /// Gold value of the round's score, scaled by the show rate and rounded; GetAdItem multiplies
    /// it for placement 14, so onEnter must set it before any ad is shown.
    /// </summary>
    int sourceCoin;
    SList<BattlePassIconData> passIconDatas;

    protected override UIModel createModel()
    {
        return _model = new UIModel_klondikeAwesomeUI();
    }

    protected override void init()
    {
        base.init();
        // The receive button closes the panel (possibly through the coin flight); the ad button
        // starts the rewarded ad.
        _model.Button_receive.click = BtnClose;
        _model.adBtn.click = OnAdClick;
        battlePassShopScore = _model.battlePassShop1;

        battlePassShops = new SList<UIElement_battlePassShop>();
        battlePassShops.add(_model.battlePassShop0);
        battlePassShops.add(_model.battlePassShop2);
        battlePassShops.add(_model.battlePassShop3);
    }

    protected override void onEnter()
    {
        base.onEnter();
        // Re-enabled here because BtnClose turns the animator object off before the coin flight.
        _model.animator.gameObject.SetActive(true);
        GMainC.audio.playSoundByID(4, true);
        // _showArgs[0] must be the reward list and _showArgs[1] the raw point score, or the casts
        // throw.
        SList<ItemData> ss = ((SList<ItemData>)_showArgs[0]);
        int pointScore = (int)_showArgs[1];
        float rate = HGameC.player.cardSolitaire.GetRealRate();
        // Raw points scaled by the real rate, e.g. 120 points at rate 1.5 give 180.
        float scoreToEnd = pointScore * rate;
        sourceCoin = (int)GGameUtils.ChinaRound(hme.cardSolitaire.GetScoreGold(pointScore) * hme.cardSolitaire.GetShowRate());
        SetRewards(ss);
        battlePassShopScore.setActive(true);
        SetScore(pointScore, battlePassShopScore);

        // Placement 35 is offered only when the flag is off, the scaled score reaches the scaled
        // cap and the ad is available; with cap 200 and rate 1.5 the threshold is 300. Returning
        // leaves the tap hint to InitAdUI.
        if (GGlobal.cardSolitaireScoreChangeFlag == false && scoreToEnd >= GGameUtils.ChinaRound(GGlobal.cardSolitairePointsMax * rate)
            && HGameC.playerUtil.AdAvalible(35))
        {
            InitAdUI(35);
            return;
        }
        // Placement 14 needs the flag on, a positive gold value and an available ad.
        if (GGlobal.cardSolitaireScoreChangeFlag && sourceCoin > 0 && HGameC.playerUtil.AdAvalible(14))
        {
            InitAdUI(14);
            return;

        }
        // Without an ad the tap hint shows at once and the ad button stays hidden.
        _model.Text_tap.setActive(true);
        _model.adBtn.setActive(false);
    }

    /// <summary>
    /// Fills one slot per reward up to the slot count (3); rewards beyond that get no slot but
    /// still go into items. If a slot has no transform, the whole list goes to the awesomeItem
    /// panel, this panel hides when that one closes, and items is left unchanged.
    /// </summary>
    private void SetRewards(SList<ItemData> showItems)
    {
        // Hiding every slot first keeps slots past the list length hidden when OnAdClick rebuilds
        // the list.
        foreach (var item in battlePassShops)
        {
            item.setActive(false);
        }
        passIconDatas = new SList<BattlePassIconData>();
        for (int i = 0; i < showItems.Count; i++)
        {
            if (i < battlePassShops.Count)
            {
                var d = showItems[i];
                UIElement_battlePassShop charge_charge1 = battlePassShops[i];
                if (charge_charge1 == null || charge_charge1.transform == null)
                {
                    HGameUI.awesomeItem.setHideOverCall(hide);
                    HGameUI.awesomeItem.show(showItems);
                    return;
                }
                var advancedReward1 = GetBattlePassDataNew(DIntData.create(d.id, d.num));
                SetReward(advancedReward1, charge_charge1);
                passIconDatas.add(advancedReward1);
                charge_charge1.setActive(true);
            }
        }
        items = new SList<ItemData>();
        items.addAll(showItems);
    }

    /// <summary>
    /// id is only logged; the reward shown comes from GetAdItem, which picks the placement from the
    /// flag, matching the id onEnter passed.
    /// </summary>
    void InitAdUI(int id)
    {
        GItemConfig config = GetAdItem(out var num);
        bool isShow = config != null;
        if (isShow)
        {
            _model.Text_ad.setString($"+{num}");
            _model.adIcon.load(config.icon);
        }
        // While the ad button is up the tap hint is hidden; the timer below brings it back after
        // 2000 so the player can still dismiss without watching.
        _model.Text_tap.setActive(!isShow);

        _model.adBtn.setActive(isShow);
        if (!isShow)

        {
            return;
        }
        // The entrance is logged only when the button is actually shown.
        GamePlus.manager.SdkMnager.AdsSup.LogEntrance(id);

        TimeDriver.instance.setTimeOut(() =>
        {
            _model.Text_tap.setActive(true);

        }, 2000);
    }

    BattlePassIconData GetBattlePassDataNew(DIntData dIntData)
    {
        Ctrl.localLogError("调用删除battlepass");
        return null;
    }

    protected override void onExit()
    {
        base.onExit();
    }

    /// <summary>
    /// Resets all four visual groups, then enables the one matching Icon_type; a type outside the
    /// switch leaves the slot blank. Currency and normal items look the same: icon plus "x" count.
    /// </summary>
    private void SetReward(BattlePassIconData advancedReward1, UIElement_battlePassShop charge_charge1)
    {
        if (advancedReward1 == null) { return; }
        if (charge_charge1 == null || charge_charge1.transform == null) return;
        charge_charge1.item.setActive(false);
        charge_charge1.Portrait.setActive(false);
        charge_charge1.Frame.setActive(false);
        charge_charge1.BSkin.setActive(false);
        switch (advancedReward1.Icon_type)
        {
            case ICON_TYPE.CURRENCY:
                long usercount = advancedReward1.ItemCount;
                charge_charge1.item.setActive(true);
                charge_charge1.item_Image_item.load(advancedReward1.IconName);
                charge_charge1.Text_num.setString("x" + usercount.ToString());
                break;
            case ICON_TYPE.NORMAL_ITEM:
                charge_charge1.item.setActive(true);
                charge_charge1.item_Image_item.load(advancedReward1.IconName);
                charge_charge1.Text_num.setString("x" + advancedReward1.ItemCount.ToString());
                break;
            case ICON_TYPE.HEAD:
                charge_charge1.Portrait.setActive(true);
                charge_charge1.Portrait_Image_head.load(advancedReward1.IconName);
                break;
            case ICON_TYPE.HEAD_FRAME:
                charge_charge1.Frame.setActive(true);
                charge_charge1.Frame_Image_frame.load(advancedReward1.IconName);
                break;
            case ICON_TYPE.BUILDING_ITEM:
            case ICON_TYPE.BUILDING_ITEM_SPINE:
                charge_charge1.BSkin.setActive(true);
                charge_charge1.BSkin_Image_item.load((advancedReward1.ConfigData as GBuildingItemConfig).icon);
                break;
        }
    }
    /// <summary>
    /// Fills the score slot with the points icon and the scaled, rounded score. At or above the
    /// scaled cap with a positive extra, it shows cap plus extra instead: cap 200, extra 50, rate
    /// 1.5, score 210 give 315 ≥ 300, so the label reads x375 and the extra text gets 75. Score 100
    /// gives x150.
    /// </summary>
    private void SetScore(int score, UIElement_battlePassShop charge_charge1)
    {
        var rate = HGameC.player.cardSolitaire.GetRealRate();
        float scoreToEnd = score * rate;
        charge_charge1.Portrait.setActive(false);
        charge_charge1.Frame.setActive(false);
        charge_charge1.BSkin.setActive(false);
        charge_charge1.item.setActive(true);
        charge_charge1.item_Image_item.load(GGlobal.cardSolitairePointsIcon);
        if (scoreToEnd >= GGameUtils.ChinaRound(GGlobal.cardSolitairePointsMax * rate) && GGlobal.cardSolitairePointsMaxExtra > 0)
        {
            _model.Image_extra.setActive(true);
            _model.Text_extra.setString(string.Format(GTextEnum.Klondike_extra_score, GGlobal.cardSolitairePointsMaxExtra * rate));
            charge_charge1.Text_num.setString($"x{(int)GGameUtils.ChinaRound((GGlobal.cardSolitairePointsMax + GGlobal.cardSolitairePointsMaxExtra) * rate)}");
        }
        else
        {
            _model.Image_extra.setActive(false);
            charge_charge1.Text_num.setString($"x{(int)GGameUtils.ChinaRound(scoreToEnd)}");
        }
    }


    /// <summary>
    /// Only currency and normal items animate: the count runs from ItemCount up to ItemCount plus
    /// the ad amount over 0.5 s, while the text scales to 0.6 at the same time (inserted at 0).
    /// </summary>
    private void PlayItemAnim(BattlePassIconData advancedReward1, UIElement_battlePassShop charge_charge1)
    {
        var iconType = advancedReward1.Icon_type;
        switch (iconType)
        {
            case ICON_TYPE.CURRENCY:
            case ICON_TYPE.NORMAL_ITEM:
                charge_charge1.item.setActive(true);
                charge_charge1.item_Image_item.load(advancedReward1.IconName);
                var seq = DOTween.Sequence();
                var item = GetAdItem(out var addNum);
                var usercount = DOTween.To(() => advancedReward1.ItemCount, (x) =>
                {
                    charge_charge1.Text_num.setString("x" + x.ToString());

                }, advancedReward1.ItemCount + addNum, 0.5f);
                var scale1 = charge_charge1.Text_num.transform.DOScale(0.6f, 0.5f);
                seq.Append(usercount);
                seq.Insert(0f, scale1);
                // On finish the tap hint returns and the text shrinks to 0.4 over 0.5 s,
                // re-centring the item layout on each step.
                seq.OnComplete(() =>
                {
                    _model.Text_tap.setActive(true);
                    DOTween.To(() => charge_charge1.Text_num.transform.localScale.x, (s) =>
                    {
                        charge_charge1.Text_num.transform.localScale = s * Vector3.one;
                        charge_charge1.item.transform.GetComponent<CenterAlignComponent>().AlignLayout();
                    }, 0.4f, 0.5f);
                });
                // For currency 1's bound item, the matching entries in items get the new total, so
                // BtnClose later reads the amount including the ad reward.
                if (item.id == GCurrencyConfig.getG(1).bindItemID)
                {
                    foreach (ItemData i in items)
                    {
                        if (i.id == item.id)
                        {
                            i.num = advancedReward1.ItemCount + addNum;
                        }
                    }
                }
                seq.Play();
                break;
        }
    }

    void OnAdClick()
    {
        // The placement follows the flag the same way onEnter chose it, so the ad shown matches
        // the offered reward.
        int adPlacementId = GGlobal.cardSolitaireScoreChangeFlag ? 14 : 35;
        GamePlus.manager.SdkMnager.AdsSup.ShowAd(adPlacementId, (bool result) =>
        {
            if (result == true)
            {
                // Only a successful ad hides the button; a failed one leaves it for another try.
                _model.adBtn.setActive(false);

                GItemConfig item = GetAdItem(out var num);
                bool flag = false;
                // The first entry with the ad item's id is animated in place; if none matches, the
                // item is appended and all slots are rebuilt.
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].id == item.id)
                    {
                        // The index may exceed the three slots or the icon data list, so the
                        // animation runs only when both exist.
                        if (i < passIconDatas.Count && i < battlePassShops.Count)
                        {
                            PlayItemAnim(passIconDatas[i], battlePassShops[i]);
                        }
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    items.add(hme.hbag.createItem(item.id, num));
                    SetRewards(items);
                }
            }
        }, null);
    }

    /// <summary>
    /// Flag off: returns the first entry of placement 35's reward config and its count. Flag on:
    /// returns currency 1's bound item, and the count is rewardFactor times sourceCoin truncated,
    /// e.g. 1.5 × 45 = 67.5 gives 67. Returns null with num 0 when the reward id or factor is not
    /// positive.
    /// </summary>
    GItemConfig GetAdItem(out int num)
    {
        num = 0;
        if (!GGlobal.cardSolitaireScoreChangeFlag)
        {
            var adPlaceData = HGameC.playerUtil.GetAdPlacementData(35);
            if (adPlaceData.rewardId > 0)
            {
                var config = RewardConfig.get(adPlaceData.rewardId);
                DIntData intData = config.items[0];
                num = intData.value;
                return GItemConfig.getG(intData.key);
            }
        }
        else
        {
            var adPlaceData = HGameC.playerUtil.GetAdPlacementData(14);
            if (adPlaceData.rewardFactor > 0)
            {
                num = (int)(adPlaceData.rewardFactor * sourceCoin);
                return GItemConfig.getG(GCurrencyConfig.getG(1).bindItemID);
            }
        }

        return null;
    }

    private void BtnClose()
    {
        VibrationControl.play(VibrationType.confirm);
        // Coin flight happens only when the outer game UI is showing and a reward is currency 1's
        // bound item; the first such item starts it and the return skips the plain close.
        if (HGameUI.gameOuter.isShow)
        {
            foreach (var item in items)
            {
                if (item.id == GCurrencyConfig.getG(1).bindItemID)
                {
                    // Touch stays off until OnClose turns it back on.
                    GUIControl.setTouchEnabled(false);
                    _model.animator.gameObject.SetActive(false);
                    HGameUI.gameOuter.ShowCharmUI();
                    setTimeOut(() =>
                    {
                        // The column first shows the balance minus this reward, so the arriving
                        // coins appear to add it.
                        HGameUI.commonColumn.RefreshCoinText(HGameC.player.role.getCurrency(1) - item.num);
                        var goidInitPos = _model.coin.transform.localPosition;
                        var goidEnd = HGameUI.commonColumn.GetGoldLocalPos();
                        // A random offset around the midpoint gives each coin its own curved path;
                        // the integer Random.Range excludes its upper bound.
                        var goidMin = (goidInitPos + goidEnd) * 0.5f;
                        var index = 0;
                        var timeId = -1;
                        var nowCount = 0;
                        var maxCount = 10;
                        var sca = new Vector3(0.35f, 0.35f, 1f);
                        // Spawns one coin every 50; index counts spawns and stops the interval
                        // after maxCount (10) coins.
                        timeId = setIntervalFixed(() =>
                        {
                            var obj = GameObject.Instantiate(_model.coin.gameObject);
                            obj.SetActive(false);
                            obj.transform.SetParent(HGameUI.gameOuter.gameObject.transform);
                            obj.transform.SetAsLastSibling();
                            obj.transform.localPosition = goidInitPos;
                            obj.transform.localScale = sca;
                            obj.SetActive(true);
                            var x = goidMin + new Vector3(Random.Range(-100, 100), Random.Range(-150, 150), 0);
                            var ways = new Vector3[] { goidInitPos, x, goidEnd };
                            obj.transform.DOLocalPath(ways, 1.2f, PathType.CatmullRom, PathMode.Ignore, 10).SetEase(Ease.OutCirc).onComplete = () =>
                            {
                                if (nowCount == 0)
                                {
                                    //预加金币
                                    HGameUI.commonColumn.AddDynamicGold(0);
                                }
                                // nowCount counts arrivals, separately from spawns.
                                HGameUI.commonColumn.PlayGoldScaleAnim();
                                nowCount += 1;
                                GameObject.Destroy(obj);
                                // The panel closes on the ninth arrival (nowCount 9 = maxCount -
                                // 1), not after the last coin.
                                if (nowCount == maxCount - 1)
                                {
                                    OnClose();
                                    HGameUI.commonColumn.PlayGoldEffect();
                                }
                            };
                            index++;
                            if (index >= maxCount)
                            {
                                clearInterval(timeId);
                            }
                        }, 50);
                    }, GGlobal.moveItemDuration);

                    return;
                }
            }
            OnClose();
        }
        else
        {
            OnClose();
        }

    }
    /// <summary>
    /// Ends the panel in all close paths: hides it, restores touch disabled by the coin flight,
    /// then calls ShowCardInters.
    /// </summary>
    private void OnClose()
    {
        hide();
        GUIControl.setTouchEnabled(true);
        HGameC.playerUtil.ShowCardInters();
    }
}
