/*
 * Runs the shop screen: it builds the list of store entries to sell, fills the shop cards, plays
 * the doubling effects, and turns card clicks into purchases. onEnter sets up the state that later
 * steps read, in order: free-ad gift data and showFreeAd, the double-recharge banner, the stage
 * gift pack IDs (initStageGiftPack), adAvailable, and then the product lists (preSortData, or
 * SortData as its fallback). The lists are firstPros, four fixed slots for a first page, and
 * showPros, one entry per scroll-grid cell, where two neighbouring coin-only products can share a
 * cell. SetFirstShopData shows the first page when all four slots are filled and one is flagged
 * firstSight; otherwise ChangePage fills the grid through SetScrollSize and ProductDataAction.
 * Both paths reach SetShopGiftData, which picks a card layout for each product. Touch input is
 * turned off while double recharge is open and turned back on by delayed callbacks after the
 * double animations run.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using ShineEngine;
using TriPeaks.UI;
using GamePlus.manager;
using GamePlus.Analysis;
using Tripeaks.Component;
using Tripeaks.Utils;
using TriPeaks.config;
using src.hotfix.component.Tripeaks;
using src.hotfix.component.Tripeaks.Utils;
using hotfix;
using hotfix.BattlePass;

public class HShopUI : HGameUIBase
{
    /// <summary>
    /// Typed model, stored by createModel so every method can reach the named UI elements.
    /// </summary>
    private UIModel_shopUI _model;
    /// <summary>
    /// Height of the scroll area, read once in init.
    /// </summary>
    private float scrollHeight;
    private const float closeWidth = 1740f;
    private const float openWidth = 1850f;
    private const int packageCount = 3;
    /// <summary>
    /// Size of firstPros: the first page has three gift slots (indexes 0 to 2) and one gold slot
    /// (index 3).
    /// </summary>
    private const int firstCount = 4;

    /// <summary>
    /// Player reference, read once when the field is initialized; every store, activity and
    /// purchase check goes through it.
    /// </summary>
    public HPlayer hme = HGameC.player;
    /// <summary>
    /// First-page products. preSortData and SortData recreate it, and SetFirstShopData skips the
    /// first page when any slot is null.
    /// </summary>
    private ProductClass[] firstPros;
    /// <summary>
    /// Grid data: one entry per scroll cell. An entry's _product2 is set only when two neighbouring
    /// coin-only products were merged into one cell.
    /// </summary>
    private SList<ProductClass> showPros;
    /// <summary>
    /// Set true in onEnter. When true, cards stagger in with animator value 1 and longer delays;
    /// when false they use value 0 and near-zero delays.
    /// </summary>
    bool showAppearAnim = false;
    Vector3 scrollPos;
    UnityEngine.Color blackColor = new UnityEngine.Color(0, 0, 0, 1);
    UnityEngine.Color whiteColor = new UnityEngine.Color(1, 1, 1, 1);
    /// <summary>
    /// Seconds for the 1.2x scale-up in the double animations; doubleScaleTime2 is the seconds for
    /// the return to 1x.
    /// </summary>
    float doubleScaleTime = 1f;
    float doubleScaleTime2 = 0.5f;
    /// <summary>
    /// Seconds to wait before the double animations start, on both the first page and the grid;
    /// multiplied by 1000 for setTimeOut.
    /// </summary>
    float showDoubleAnimTime = 1.3f;
    CowntDown adCowntDown;
    /// <summary>
    /// Filled in onEnter before preSortData, because SortData drops GGlobal.adGoodId when this is
    /// false.
    /// </summary>
    bool adAvailable;
    /// <summary>
    /// RmbId is the paid entry and FreeId the free entry of the stage gift pack, and
    /// stageFunctionId is the function they come from. All three stay -1 until initStageGiftPack
    /// runs.
    /// </summary>
    int RmbId = -1;
    int FreeId = -1;
    int stageFunctionId = -1;
    /// <summary>
    /// Click throttle for the gift-pack buttons: a click is dropped while isOver() is false, and
    /// each accepted click calls reStart().
    /// </summary>
    private readonly TimePassData _passData = TimePassData.createForOver(1000);
    /// <summary>
    /// Original close-button position, saved only on iPhone X layouts before the button is moved.
    /// </summary>
    Vector2 closePosition;
    /// <summary>
    /// Horizontal gap between grid cells, used in onEnter to work out the width of the cell row.
    /// </summary>
    float scrollSpace = 0;
    // 双充活动
    bool showAllShopDoubleTime = false;

    /// <summary>
    /// Gift 747 from PrerogativeGiftControl; may be null, which IsShowFreeAd and ShowFreeAd check
    /// for.
    /// </summary>
    PrerogativeGiftData freeAdData = null;
    bool showFreeAd = false;

    // 分段大礼包设置
    int stageTimeIndex = 0;
    /// <summary>
    /// Milliseconds left on the stage gift pack countdown; each interval tick takes 1000 off it.
    /// </summary>
    long stageCurrentTime = 0;
    /// <summary>
    /// True when the stage pack came from the activities linked to function 424. False when it came
    /// from the event group in logic config 46 (or the default 469); this choice picks how InitTime
    /// reads the remaining time.
    /// </summary>
    bool isStagePackActivity = false;
    protected override UIModel createModel()
    {
        // Stores the model in _model and also returns it to the base class.
        return _model = new UIModel_shopUI();
    }
    protected override void registLogics()
    {
    }
    /// <summary>
    /// One-time setup: wires the close button, listens for player events 404 and 446, binds the
    /// grid and first-page buttons, and reads the scroll geometry.
    /// </summary>
    protected override void init()
    {
        base.init();
        _model.Button_close.button.onClick.RemoveAllListeners();
        _model.Button_close.click = OnClose;


        // Captured before any onEnter changes the scroll layout.
        scrollHeight = _model.sScroll.transform.sizeDelta.y;
        registPlayerEventListener(404, OnServerPurchased);
        registPlayerEventListener(446, OnAdFinish);

        // Grid cells are bound once here. Each handler gets a cell index and reads the current
        // data for that cell, so later refills of the list need no rebinding.
        registGridBtnEvent();
        _model.top_ui.setActive(false);
        _model.Text.setString(GTextEnum.Piggy_shop_tips);

        if (Tripeaks.Utils.MatchUtil.IsIphoneX())
        {
            closePosition = _model.Button_close.transform.anchoredPosition;
            // On iPhone X layouts the close button moves 30 units left of its prefab position.
            _model.Button_close.transform.anchoredPosition =  new Vector2(closePosition.x - 30, closePosition.y);
        }

        scrollSpace = _model.sScroll.scrollView.getHorizontalSpace();
    }

    /// <summary>
    /// Each time the shop opens it rebuilds all data and layout. The steps are ordered because
    /// later ones read fields that earlier ones set.
    /// </summary>
    protected override void onEnter()
    {
        base.onEnter();
        // Source is 1 by default and 0 when the first show argument equals shopParams1. log()
        // reports 0 as "click_shop" and anything else as "auto_shop".
        TriPeaks.UI.PlayerUtil.openShopUiSource = 1;
        if (_showArgs != null && _showArgs.Length > 0 && (int)_showArgs[0] == TriPeaks.Global.ConstData.shopParams1)
        {
            TriPeaks.UI.PlayerUtil.openShopUiSource = 0;
        }

        freeAdData = Singleton<PrerogativeGiftControl>.Instance.GetOpenGift(747);

        // Must come before preSortData, because SortData removes the free-ad product when
        // showFreeAd is false.
        showFreeAd = IsShowFreeAd();

        // When double recharge is open this turns touch off. The delayed callbacks in
        // SetFirstShopData or SetScrollSize turn it back on after the double animations.
        ShowActiviytDoubleUI();

        // Sets stageFunctionId, RmbId and FreeId. SetGiftStageItem and the gift-pack click
        // handlers read these later.
        initStageGiftPack();

        adAvailable = HGameC.playerUtil.AdAvalible(0, false);
        preSortData();
        showAppearAnim = true;

        SdkMnager.PurchaseSup.CheckSDKState();

        _model.activityDoubleTime.setActive(false);
        showAllShopDoubleTime = checkAllShopDouble();

        // Centres a row of cells that is narrower than the scroll view. Example: cell width 400, 3
        // cells, spacing 50 gives goodsW = 1200 + 100 = 1300. If the view is 1700 wide and
        // Real_Width is 1920, the scroll moves to x = (1920 - 1300) / 2 = 310.
        if (showPros != null && showPros.Count > 1)
        {
            var scrollW = _model.sScroll.scrollView.getWidth();
            var goodsW = _model.sScroll.scrollView.getGridWidth() * showPros.Count + scrollSpace * (showPros.Count - 1);
            if (scrollW > goodsW)
            {
                var offsetW = ((float)BaseSetting.Real_Width - goodsW) / 2;
                var pos = _model.sScroll.transform.anchoredPosition;
                _model.sScroll.transform.anchoredPosition = new UnityEngine.Vector2(offsetW, pos.y);
            }
        }
        // Resets the scroll to its start after any recentring.
        _model.sScroll.resetToInitPos();

        // Returns false when a first-page slot is empty or no slot is flagged firstSight; the grid
        // is then shown instead.
        bool openF = SetFirstShopData();

        if (!openF)
        {
            ChangePage(false);
        }

        log();
        // After 500 ms, shows the piggy-bank strip with its looping idle animation, or hides it
        // when piggyShowShop is false.
        setTimeOut(() =>
        {
            if (hme.piggyBank.piggyShowShop())
            {
                _model.top_ui.setActive(true);
                _model.rewardPig.skeleton.AnimationState.SetAnimation(0, "idle", true);
            }
            else
            {
                _model.top_ui.setActive(false);
            }

        }, 500);

        // Only first-page products can trigger the doubling guide.
        checkDoubleGuide();
    }

    private void DoubleShopPoint()
    {
        // Tracking event for the double-recharge shop being shown.
        EventTracker.Instance().LogEvent("shop_doublecharge_open");
    }

    /// <summary>
    /// Logs a purchase tracking event only when the product is currently doubled. The amount
    /// reported is the config's androidPrice.
    /// </summary>
    private void BuyDoubleShopPoint(int productId, int id)
    {
        if (hme.store.IsDouble(productId, id))
        {
            var rmbPackage = GRmbShopConfig.getG(productId);
            EventTracker.Instance().Add("goods_id", productId)
                .Add("purchase_amount_usd", rmbPackage.androidPrice.ToString())
                .LogEvent("shop_doublecharge_purchase");
        }
    }

    //检测前4个是否有双充活动
    private bool checkFirstHaveDouble()
    {
        if (firstPros != null)
        {
            for (int i = 0; i < firstPros.Length; i++)
            {
                var data = firstPros[i];
                if (data == null)
                {
                    continue;
                }
                if (hme.store.IsDouble(data._product.productId, data._product.id))
                {
                    return true;
                }
            }
        }
        return false;
    }
    //检测后面的是否有双充
    private bool checkMoreShopDouble()
    {
        if (showPros != null && showPros.Count > 0)
        {
            for (int i = 0; i < showPros.Count; i++)
            {
                var data = showPros[i];
                if (hme.store.IsDouble(data._product.productId, data._product.id))
                {
                    return true;
                }
                if (data._product2 != null)
                {
                    if (hme.store.IsDouble(data._product2.productId, data._product2.id))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Short-circuits to false when double recharge is closed. Otherwise it reports whether any
    /// first-page or grid product is doubled, and that result decides whether the banner pulse
    /// plays.
    /// </summary>
    private bool checkAllShopDouble()
    {
        if (!hme.store.IsDoubleRechargeOpen())
        {
            return false;
        }
        var is1 = checkFirstHaveDouble();
        var is2 = checkMoreShopDouble();
        return is1 || is2;
    }

    /// <summary>
    /// When a first-page product is doubled, logs the open event and fires guide event 1028 with
    /// key "openDoubleShop".
    /// </summary>
    private void checkDoubleGuide()
    {
        if (checkFirstHaveDouble())
        {
            DoubleShopPoint();
            GameC.guide.triggerEvent(1028, "openDoubleShop");
        }
    }
    private void log()
    {

        // In scene 3 the shop_in event carries the source, the stored fail count plus one and the
        // enter counter. The counter goes up after logging, so the first visit reports its earlier
        // value.
        if (HGameC.scene.isSceneID(3))
        {

            int play_number = HGameC.playerSave.getStringNum(TriPeaks.Global.ConstData.LEVEL_FAIL_TIMES) + 1;

            EventTracker.Instance().Add("from",
                TriPeaks.UI.PlayerUtil.openShopUiSource == 0 ? "click_shop" : "auto_shop")
                .Add("play_number", play_number)
                .Add("enter_number", HGameC.card.enterShopTimes)
                .LogEvent("shop_in");

            HGameC.card.enterShopTimes++;



        }
        else
        {
            EventTracker.Instance().LogEvent("shop_in");
        }

        // Sent on every shop entry, whichever scene branch ran.
        FbEventLog.Instance.Log_fb_event(6, "", "");
    }

    /// <summary>
    /// Every grid cell's sub-buttons get handlers keyed by cell index. The first page's fixed
    /// elements get constant indexes 0 to 3, which match the firstPros slots.
    /// </summary>
    void registGridBtnEvent()
    {
        // Gold1, gift and no-ad buttons all buy the cell's primary product. Gold2 buys the merged
        // second product.
        _model.sScroll.gridForEach((grid) =>
        {
            grid.gold_gold1.Button.gridClick = GridBtnEventByNormal;
            grid.gold_gold2.Button.gridClick = GridGold2BtnEventByNormal;

            grid.gift_Button.gridClick = GridBtnEventByNormal;
            grid.vip_Button.gridClick = GridVipBtnEvent;
            grid.noad_Button.gridClick = GridBtnEventByNormal;
            grid.activity_Button.gridClick = GridActivityBtnEvent;
            grid.giftPack_Button_1.gridClick = OnClickBuyGiftPack;
            grid.giftPack_Button_2.gridClick = OnClickFreeGiftPack;
            grid.bp_Button_buy.gridClick = OnClickBPGiftPack;
        });

        BtnShopGift(_model.FirstShop_shopGift_0, 0);
        BtnShopGift(_model.FirstShop_shopGift_1, 1);
        BtnShopGift(_model.FirstShop_shopGift_2, 2);
        BtnGoldItem(_model.FirstShop_gold_1, 3);

        // The expand button leaves the first page and moves to the full grid.
        _model.FirstShop_btnExpand.click = ExpandShop;
    }


    #region 分页
    /// <summary>
    /// Shows the first page if it can and returns true; otherwise it shows the grid and returns
    /// false, and onEnter then calls ChangePage. Needs firstPros to exist, so it runs after
    /// preSortData.
    /// </summary>
    bool SetFirstShopData()
    {
        bool isFirstBuild = false;
        for (int i = 0; i < firstPros.Length; i++)
        {
            if (firstPros[i] == null)
            {
                _model.sScroll.setActive(true);
                _model.FirstShop.setActive(false);
                return false;
            }
            // At least one of the four slots has to be flagged firstSight for the first page to be
            // used.
            if (firstPros[i]._product.firstSight)
            {
                isFirstBuild = true;
            }
        }

        if (!isFirstBuild)
        {
            _model.sScroll.setActive(true);
            _model.FirstShop.setActive(false);
            return false;
        }


        _model.sScroll.setActive(false);
        _model.FirstShop.setActive(true);

        // The three gift slots are filled right away. Each is still staggered by SetShopGiftData's
        // own index-based delay.
        SetShopGiftData(_model.FirstShop_shopGift_0, firstPros[0], 0);


        SetShopGiftData(_model.FirstShop_shopGift_1, firstPros[1], 1);

        SetShopGiftData(_model.FirstShop_shopGift_2, firstPros[2], 2);

        // The gold card and the expand button stay hidden until the delayed callback below fills
        // them.
        _model.FirstShop_gold_1.setActive(false);
        _model.btnExpandRoot.setActive(false);

        // Delay before the gold slot appears: 300 ms when animating in, 1 ms otherwise.
        float t = showAppearAnim ? 0.3f : 0.001f;
        setTimeOut(() =>
        {
            RefreshGoldItem(_model.FirstShop_gold_1, firstPros[3]._product);
            _model.btnExpandRoot.setActive(true);
            var animator = _model.btnExpandRoot.gameObject.GetComponent<Animator>();
            animator.enabled = true;
            // The animator value is set to 0 first and then to 1 (animated appear) or left at 0
            // (shown at once).
            animator.SetInteger("anim", 0);
            animator.SetInteger("anim", showAppearAnim ? 1 : 0);

        }, (int)(t * 1000));

        // After 1300 ms the double effects play on all four slots. The banner pulses if any
        // product is doubled, and touch turns back on after being turned off in
        // ShowActiviytDoubleUI.
        setTimeOut(() =>
        {
            ShowAllGoldElementDoubleAnim(_model.FirstShop_shopGift_0, firstPros[0]);
            ShowAllGoldElementDoubleAnim(_model.FirstShop_shopGift_1, firstPros[1]);
            ShowAllGoldElementDoubleAnim(_model.FirstShop_shopGift_2, firstPros[2]);
            ShowGoldElementDoubleAnim(_model.FirstShop_gold_1, firstPros[3]._product);

            if (showAllShopDoubleTime)
            {
                ShowDoubleTimeAnim();
            }
            GUIControl.setTouchEnabled(true, 30000);
        }, (int)(showDoubleAnimTime * 1000));

        return true;
    }

    /// <summary>
    /// Doubling effect for a gift card. The gold icon scales to 1.2 over doubleScaleTime and back
    /// to 1 over doubleScaleTime2. Both gold texts count up to twice their start over 1.2 s; the
    /// caller passes afterGold equal to the first item's count, so 1000 counts to 2000 on both. The
    /// double badge then pops in.
    /// </summary>
    private void ShowShopGiftElementDoubleAnim(UIElement_shopGift element, ProductClass productData, SList<ItemData> showItems, int afterGold)
    {
        var tweenElem1 = element.gift_gold1.transform.DOScale(1.2f, doubleScaleTime);
        tweenElem1.onComplete = () =>
        {
            element.gift_gold1.transform.DOScale(1f, doubleScaleTime2);
        };

        int curGoldNum = showItems[0].num;
        DOTween.To(() => curGoldNum, x => { curGoldNum = x; element.gift_gold1_gold_Text_name.setString(GGameUtils.ToCurrency(curGoldNum)); }, showItems[0].num * 2, 1.2f);

        int curGoldNum2 = afterGold;
        DOTween.To(() => curGoldNum2, x => { curGoldNum2 = x; element.after_gold.setString(GGameUtils.ToCurrency(curGoldNum2)); }, afterGold * 2, 1.2f).onComplete = () =>
        {
        };
        DoubleImgAnim(element.gift_gold_Image_double.transform);
        element.gift_gold_Image_double.setActive(true);
    }

    /// <summary>
    /// Picks the doubling effect for a card using the same branches as SetShopGiftData, so the
    /// effect lands on the sub-element that is showing. If the store config is missing, it logs an
    /// error and plays nothing.
    /// </summary>
    private void ShowAllGoldElementDoubleAnim(UIElement_shopGift element, ProductClass productData)
    {
        var isDouble = hme.store.IsDouble(productData._product.productId, productData._product.id);
        var rmbPackage = GRmbShopConfig.getG(productData._product.productId);
        if (rmbPackage == null)
        {
            Ctrl.errorLog("GRmbShopConfig is null:" + productData._product.productId);
            return;
        }
        SList<ItemData> showItems = null;
        if (rmbPackage.rewardID > 0)
        {
            showItems = RewardConfig.get(rmbPackage.rewardID).getShowItems();
        }
        // Bundle cards take their items from BundleUtil instead of the reward config, matching
        // what SetShopGiftData shows.
        if (productData._product.productId == GGlobal.bundleShopFakeId)
        {
            showItems = BundleUtil.Instance.firstBundleItems();
        }
        // Stage pack cards animate their four free item counts, and only when the product is
        // doubled.
        if (productData._product.productId == GGlobal.giftPackageStageShopFakeId)
        {
            var freeItemData = getStageGiftPackFreeItem();
            if (freeItemData != null && isDouble)
            {
                ShowFeelItemDoubleAnim(element.giftPack_item_shopItemBig0, freeItemData, 0);
                ShowFeelItemDoubleAnim(element.giftPack_item_shopItemBig1, freeItemData, 1);
                ShowFeelItemDoubleAnim(element.giftPack_item_shopItemBig2, freeItemData, 2);
                ShowFeelItemDoubleAnim(element.giftPack_item_shopItemBig3, freeItemData, 3);
            }
        }
        else if (productData._product.packType != 5)
        {
            // More than three shown items means the gift layout; otherwise the gold layout is
            // showing.
            if (showItems.Count > 3)
            {
                if (isDouble)
                {
                    var afterGold = showItems[0].num;
                    ShowShopGiftElementDoubleAnim(element, productData, showItems, afterGold);
                    // Store type 5 doubles its contents only when doubleRechargeItemIsDouble is
                    // set. Other gift cards always double their contents when doubled.
                    if (rmbPackage.type == 5)
                    {
                        if (GGlobal.doubleRechargeItemIsDouble)
                        {
                            ShowGiftContentDoubleAnim(element, showItems);
                        }
                    }
                    else
                    {
                        ShowGiftContentDoubleAnim(element, showItems);
                    }
                }
            }
            else
            {
                if (isDouble)
                {
                    ShowShopGoldElementDoubleAnim(element, productData, showItems);
                }
                // The merged second product checks its own doubled state inside
                // ShowGoldElementDoubleAnim.
                if (productData._product2 != null)
                {
                    ShowGoldElementDoubleAnim(element.gold_gold2, productData._product2);
                }
            }
        }
    }

    /// <summary>
    /// Drops items with secondType 300 using the same filter as SetGiftContent, so index 0 to 2
    /// here match the three slots that were filled.
    /// </summary>
    private void ShowGiftContentDoubleAnim(UIElement_shopGift element, SList<ItemData> showItems)
    {
        SList<ItemData> showItemList = new SList<ItemData>();
        for (int j = 0; j < showItems.Count; j++)
        {
            if (showItems[j].config.secondType != 300)
            {
                showItemList.add(showItems[j]);
            }
        }
        ShowFeelItemDoubleAnim(element.gift_item_shopItemBig0, showItemList, 0);
        ShowFeelItemDoubleAnim(element.gift_item_shopItemBig1, showItemList, 1);
        ShowFeelItemDoubleAnim(element.gift_item_shopItemBig2, showItemList, 2);
    }

    /// <summary>
    /// Indexes past the list are skipped. Time-limited items are not counted up, because
    /// SetFreeItem shows a duration for them and hides their count text.
    /// </summary>
    private void ShowFeelItemDoubleAnim(UIElement_shopItemBig shopItem, SList<ItemData> itemData, int i)
    {
        if (i >= itemData.Count)
        {
            return;
        }
        var iItem = GItemConfig.getG(itemData[i].id);
        if (!iItem.isShopGiftTimeLimit())
        {
            var tween = shopItem.Text_num.transform.DOScale(1.2f, doubleScaleTime);
            tween.onComplete = () =>
            {
                shopItem.Text_num.transform.DOScale(1f, doubleScaleTime2);
            };
            int curGoldNum = itemData[i].num;
            // Counts the "x{n}" text from n to 2n over 1.2 s; for example x5 ends at x10.
            DOTween.To(() => curGoldNum, x => { curGoldNum = x; shopItem.Text_num.setString(String.Format("x{0}", curGoldNum)); }, itemData[i].num * 2, 1.2f);
        }
    }

    /// <summary>
    /// Doubling effect for the first gold slot of a gold-layout card: the badge pops in, the
    /// after_gold text pulses, and both gold texts count to twice the first item's amount.
    /// </summary>
    private void ShowShopGoldElementDoubleAnim(UIElement_shopGift element, ProductClass productData, SList<ItemData> showItems)
    {

        element.gold_gold1.gold_Image_double.setActive(true);
        DoubleImgAnim(element.gold_gold1.gold_Image_double.transform);

        var tweenElem1 = element.gold_gold1.after_gold.transform.DOScale(1.2f, doubleScaleTime);
        tweenElem1.onComplete = () =>
        {
            element.gold_gold1.after_gold.transform.DOScale(1f, doubleScaleTime2);
        };

        int curGoldNum = showItems[0].num;
        DOTween.To(() => curGoldNum, x =>
        {
            curGoldNum = x;
            element.gold_gold1.after_gold.setString(GGameUtils.ToCurrency(curGoldNum));
            element.gold_gold1.gold_gold_Text_name.setString(GGameUtils.ToCurrency(curGoldNum));
        }, showItems[0].num * 2, 1.2f).onComplete = () =>
        {
        };
    }

    /// <summary>
    /// Checks the doubled state itself, so callers can pass any gold card. Items come from
    /// PlayerUtil by product ID, not from the reward config.
    /// </summary>
    private void ShowGoldElementDoubleAnim(UIElement_gold gold, GRmbShopStoreConfig gRmbShop)
    {
        bool isDouble = hme.store.IsDouble(gRmbShop.productId, gRmbShop.id);
        if (!isDouble)
        {
            return;
        }

        gold.gold_Image_double.setActive(true);
        var showItems = PlayerUtil.GetItemDataByProductId(gRmbShop.productId);
        DoubleImgAnim(gold.gold_Image_double.transform);
        var tweenElem = gold.after_gold.transform.DOScale(1.2f, doubleScaleTime);
        tweenElem.onComplete = () =>
        {
            gold.after_gold.transform.DOScale(1f, doubleScaleTime2);
        };

        int curGoldNum = showItems[0].num;
        DOTween.To(() => curGoldNum, x =>
        {
            curGoldNum = x;
            gold.after_gold.setString(GGameUtils.ToCurrency(curGoldNum));
            gold.gold_gold_Text_name.setString(GGameUtils.ToCurrency(curGoldNum));
        }, showItems[0].num * 2, 1.2f).onComplete = () =>
        {

        };
    }

    /// <summary>
    /// Leaves the first page. It turns touch off and fades the four cards and the expand button 50
    /// ms apart. At 400 ms it turns touch back on, swaps in the grid and fills it through
    /// ChangePage.
    /// </summary>
    void ExpandShop()
    {
        EventTracker.Instance().LogEvent("shop_more");

        _model.activityDoubleTime.setActive(false);

        GUIControl.setTouchEnabled(false, 30000);

        SetShopGiftHide(_model.FirstShop_shopGift_0.gift.gameObject, 1);
        SetShopGiftHide(_model.FirstShop_shopGift_1.gift.gameObject, 2);
        SetShopGiftHide(_model.FirstShop_shopGift_2.gift.gameObject, 3);
        SetShopGiftHide(_model.FirstShop_gold_1.gameObject, 4);

        SetShopGiftHide(_model.btnExpandRoot.gameObject, 5);
        setTimeOut(() =>
        {
            GUIControl.setTouchEnabled(true, 30000);
            _model.sScroll.setActive(true);
            _model.FirstShop.setActive(false);

            ChangePage(false);

        }, 400);
    }
    /// <summary>
    /// Starts after index times 50 ms. It turns off the element's Animator, if there is one, and
    /// then tweens the CanvasGroup alpha from 1 to 0 over 0.3 s.
    /// </summary>
    void SetShopGiftHide(GameObject go, int index)
    {
        setTimeOut(() =>
        {
            var animator = go.GetComponent<Animator>();
            if (animator != null)
            {
                animator.enabled = false;
            }
            var canvasGroup = go.GetComponent<CanvasGroup>();
            DOTween.To(() => (1f), x => canvasGroup.alpha = x, 0, 0.3f);

        }, index * 50);
    }

    /// <summary>
    /// Binds one first-page card. Its gift button buys from firstPros through FirstShopBtnBuy; the
    /// other buttons call the grid handlers with the same fixed index.
    /// </summary>
    void BtnShopGift(UIElement_shopGift shopGift, int index)
    {
        shopGift.freeHelpBtn.click = () =>
        {
            ShowFreeAdTip();
        };

        shopGift.gift_Button.click = () =>
        {
            FirstShopBtnBuy(index);
        };
        shopGift.vip_Button.click = () =>
        {
            GridVipBtnEvent(index);
        };
        shopGift.noad_Button.click = () =>
        {
            GridBtnEventByNormal(index);
        };
        shopGift.giftPack_Button_1.click = () =>
        {
            OnClickBuyGiftPack(index);
        };
        shopGift.giftPack_Button_2.click = () =>
        {
            OnClickFreeGiftPack(index);
        };
        shopGift.bp_Button_buy.click = () =>
        {
            OnClickBPGiftPack(index);
        };
    }

    /// <summary>
    /// Gold card on the first page; index 3 maps to firstPros[3].
    /// </summary>
    void BtnGoldItem(UIElement_gold gold, int index)
    {
        gold.Button.click = () =>
        {
            FirstShopBtnBuy(index);
        };
    }

    /// <summary>
    /// Opens the club screen whatever the cell index.
    /// </summary>
    void GridVipBtnEvent(int gridIndex)
    {
        var data = (ProductClass)_model.sScroll.getGridData(gridIndex);
        HGameC.playerUtil.DoOpenClubUi(true);
    }

    /// <summary>
    /// When the card's function maps to an activity, logs a click event with Result false. In every
    /// case it then opens UI type 1 for that function ID.
    /// </summary>
    private void GridActivityBtnEvent(int gridIndex) {
        var functionID = ((ProductClass)_model.sScroll.getGridData(gridIndex))._product.functionID;
        var activityId = GActivityConfig.getIDByFunctionID(functionID);
        if (activityId > 0) {
            var activityCfg = GActivityConfig.getG(activityId);
            EventTracker.Instance().Add("Id", activityCfg.id)
                .Add("Result", false)
                .LogEvent("click_activity_button");
        }
        HGameC.ui.showUIByType(1, functionID, functionID);
    }

    /// <summary>
    /// Only when the free-ad gift is showing: clears its checkpoint and opens the tip for the
    /// gift's function.
    /// </summary>
    void ShowFreeAdTip()
    {
        if (showFreeAd)
        {
            hme.prerogative.RemoveAdGiftCheckPoint(0);
            HGameUI.freeAdTip.Open(false, freeAdData.functionId);
        }
    }

    /// <summary>
    /// Ignores out-of-range indexes and empty slots; otherwise buys the slot's primary product.
    /// </summary>
    void FirstShopBtnBuy(int index)
    {
        if (index >= firstPros.Length)
        {
            return;
        }

        if (firstPros[index] == null || firstPros[index]._product == null)
        {
            return;
        }

        BuyProduct(firstPros[index]._product.productId, firstPros[index]._product.id);
    }

    void GridBtnEventByNormal(int gridIndex)
    {
        var data = (ProductClass)_model.sScroll.getGridData(gridIndex);
        GridBtnEvent(gridIndex);
    }

    /// <summary>
    /// Logs which layout the cell shows and then buys the primary product if the cell has data.
    /// </summary>
    void GridBtnEvent(int gridIndex, bool isPeach = false)
    {
        var data = (ProductClass)_model.sScroll.getGridData(gridIndex);
        if (_model.sScroll.getGrid(gridIndex).gift.gameObject.activeSelf)
        {
            Debug.Log("gift gridClick:");
        }
        else
        {
            Debug.Log("gold1 gridClick:");
        }
        if (data != null)
        {
            BuyProduct(data._product.productId, data._product.id);
        }
    }

    void GridGold2BtnEventByNormal(int gridIndex)
    {
        GridGold2BtnEvent(gridIndex);
    }

    /// <summary>
    /// Buys the merged second product, and only while the cell's gold2 element is active.
    /// </summary>
    void GridGold2BtnEvent(int gridIndex, bool isPeach = false)
    {
        var data = (ProductClass)_model.sScroll.getGridData(gridIndex);
        if (_model.sScroll.getGrid(gridIndex).gold_gold2.gameObject.activeSelf)
        {
            Debug.Log("gold2 gridClick:");
            if (data != null)
            {
                BuyProduct(data._product2.productId, data._product2.id);
            }
        }

    }

    /// <summary>
    /// Runs only while online. It records the store ID for every branch before choosing one. The
    /// free-ad product buys through store 747 with channel 34; the bundle placeholder goes to
    /// BundleUtil; every other product passes the double-recharge state both in the remark JSON
    /// (key 3) and as a flag argument.
    /// </summary>
    void BuyProduct(int productId, int storeId)
    {
        if (hme.hsystem.checkOnline())
        {
            EventTracker.Instance().Add("Id", productId + "").LogEvent("shop_start_buy");

            BuyDoubleShopPoint(productId, storeId);

            Debug.Log(productId);
            // Restarts the coin-refresh delay before the purchase starts.
            hme.hrole.delayRefreshCoin.reStart();

            hme.store.BuyCurShopId(storeId);

            if (productId == GGlobal.freeAdShopId)
            {
                Ctrl.localLog("购买免广告礼包");
                hme.prerogative.RemoveAdGiftPurchasePoint(0);
                HGameC.purchase.Purchase(productId, null, 747, 34, "", -1, -1, "shop");
                return;
            }

            if (productId == GGlobal.bundleShopFakeId)
            {
                BundleUtil.Instance.BuyFirstBundle();
                return;
            }

            bool isDoubleRechargeOpen = hme.store.IsDoubleRechargeOpen();
            string str = GChargeRemarkKeyConfig.setJsonValue(3, isDoubleRechargeOpen.ToString());
            
            HGameC.purchase.Purchase(productId, null, storeId, 3, str, -1, isDoubleRechargeOpen ? 1 : 0, "shop");
        }
    }


    // 分段大礼包

    void initStageGiftPack()
    {

        // Picks the stage pack source. It takes the first activity linked to function 424 that the
        // player can join and that is open, and the first open, running event in logic config 46.
        // The activity wins when it exists and either no event was found or it ends sooner.
        // Example: activity 2 h left and event 5 h left picks the activity; no activity picks the
        // event, or 469 if neither exists.
        int functionId = 424; // 第一个阶段时第一个活动的功能ID
        GFunctionConfig _functionConfig = GFunctionConfig.getG(functionId);
        long tempTime1 = -1;
        for (int i = 0; i < _functionConfig.relationIDs.Length; i++)
        {
            var activityId = GActivityConfig.getIDByFunctionID(_functionConfig.relationIDs[i]);
            GActivityConfig activityConfig = GActivityConfig.getG(activityId);
            var canJoinActivity = hme.hactivity.checkCanJoinActivityForG(activityId, false);

            if (canJoinActivity && hme.operationsActivity1.isOpen(activityConfig.functionID))
            {
                tempTime1 = activityConfig.endTimeT.getNextTime() - DateControl.getTimeMillis();
                functionId = activityConfig.functionID;
                break;
            }
        }

        long tempTime2 = -1;
        HUILogicConfig constellation = HUILogicConfig.getH(46);

        int functionId2 = 469;
        for (int i = 0; i < constellation.functionIDs.Length; i++)
        {
            var functionIdTemp = (int)constellation.functionIDs[i];
            var isFuncRunning = hme.funEventGroup.isEventOpen(functionIdTemp);
            if (isFuncRunning && hme.operationsActivity1.isOpen(functionIdTemp))
            {
                tempTime2 = hme.funEventGroup.getEventLastTime(functionIdTemp);
                functionId2 = functionIdTemp;
                break;
            }
        }

        // tempTime1 and tempTime2 stay -1 when their scan finds nothing, and -1 is read as
        // "absent".
        if (tempTime1 != -1 && (tempTime2 == -1 || tempTime1 < tempTime2))
        {
            stageFunctionId = functionId;
            isStagePackActivity = true;
        }
        else
        {
            stageFunctionId = functionId2;
            isStagePackActivity = false;
        }


        // Reads the chosen function's shown goods. Entries with currency type 2 become the paid
        // RmbId and all others the FreeId; if more than one matches, the last one wins.
        var tool = hme.hfunc.getOperationsActivity1Tool(stageFunctionId);
        var tempData = tool.GetActivityData();
        if (tempData != null)
        {
            var ids = tempData.showIDList;
            foreach (var id in ids)
            {
                var configTemp = GOperationsActivity1Config.getG(id);
                if (configTemp.shopCurrencyType == 2)
                {
                    RmbId = configTemp.id;

                }
                else
                {
                    FreeId = configTemp.id;
                }
            }
        }

    }

    /// <summary>
    /// Shows the stage pack countdown. It first clears any previous interval so only one updates
    /// the label. The remaining time comes from the activity end time or the event group, to match
    /// how initStageGiftPack chose the source.
    /// </summary>
    void InitTime(UIElement_shopGift element)
    {
        ClearTime();


        var now = DateControl.getTimeMillis();

        if (isStagePackActivity)
        {
            var config = GActivityConfig.getG(GActivityConfig.getIDByFunctionID(stageFunctionId));
            if (config == null)
            {
                return;
            }
            stageCurrentTime = config.endTimeT.getNextTime() - now;
        }
        else
        {
            stageCurrentTime = hme.funEventGroup.getEventLastTime(stageFunctionId);
        }



        // A zero or negative remainder leaves the label untouched and starts no interval.
        if (stageCurrentTime <= 0)
            return;
        var timeStr = TimeUtils.getDayOrTimeStringByMillis2(stageCurrentTime);
        element.giftPack_time.setString(timeStr);
        // Each 1000 ms tick takes 1000 ms off. Example: 2500 becomes 1500, then 500, then -500; at
        // that third tick the shop hides and reopens after 1 s with freshly built data.
        stageTimeIndex = setInterval((time) =>
        {

            stageCurrentTime -= 1000;
            if (stageCurrentTime <= 0)
            {
                hide();
                setTimeOut(() =>
                {
                    HGameUI.shop.Open2(false);
                }, 1000);
            }
            var timeStr2 = TimeUtils.getDayOrTimeStringByMillis2(stageCurrentTime);
            element.giftPack_time.setString(timeStr2);
        }, 1000);
    }

    /// <summary>
    /// Handles of 0 or less are not cleared. The handle becomes -1 afterwards, so a second call
    /// does nothing.
    /// </summary>
    void ClearTime()
    {
        if (stageTimeIndex > 0)
        {
            clearInterval(stageTimeIndex);
        }
        stageTimeIndex = -1;
    }




    /// <summary>
    /// Same two scans as initStageGiftPack, but it returns true at the first match. It calls
    /// checkCanJoinActivityForG with only the activity ID, while initStageGiftPack also passes
    /// false. SortData uses this to decide whether the stage pack placeholder stays.
    /// </summary>
    bool isStageGiftPackValid()
    {
        GFunctionConfig _functionConfig = GFunctionConfig.getG(424);
        for (int i = 0; i < _functionConfig.relationIDs.Length; i++)
        {
            var activityId = GActivityConfig.getIDByFunctionID(_functionConfig.relationIDs[i]);
            GActivityConfig activityConfig = GActivityConfig.getG(activityId);
            var canJoinActivity = hme.hactivity.checkCanJoinActivityForG(activityId);

            if (canJoinActivity && hme.operationsActivity1.isOpen(activityConfig.functionID))
            {
                return true;
            }
        }

        HUILogicConfig constellation = HUILogicConfig.getH(46);

        for (int i = 0; i < constellation.functionIDs.Length; i++)
        {
            var functionIdTemp = (int)constellation.functionIDs[i];
            var isFuncRunning = hme.funEventGroup.isEventOpen(functionIdTemp);
            if (isFuncRunning && hme.operationsActivity1.isOpen(functionIdTemp))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Builds the stage pack card. It needs RmbId and FreeId from initStageGiftPack. It shows up to
    /// four free items, the paid good's bonus gold, the buy button state and the countdown.
    /// </summary>
    void SetGiftStageItem(UIElement_shopGift element, bool isShowDouble)
    {
        element.gold.setActive(false);
        element.gift.setActive(true);
        element.normal.setActive(false);
        element.giftPack.setActive(true);


        element.giftPack_Image.load(GFunctionConfig.getG(stageFunctionId).shopBackGroundTex);

        var showItems = getStageGiftPackFreeItem();

        if (showItems != null)
        {
            SetFreeItem(element.giftPack_item_shopItemBig0, showItems, 0, isShowDouble);
            SetFreeItem(element.giftPack_item_shopItemBig1, showItems, 1, isShowDouble);
            SetFreeItem(element.giftPack_item_shopItemBig2, showItems, 2, isShowDouble);
            SetFreeItem(element.giftPack_item_shopItemBig3, showItems, 3, isShowDouble);
        }



        // Bonus gold is the paid reward's first item count times the activity coefficient; 500
        // times 2 shows "1000".
        var goodInfo = GOperationsActivity1Config.getG(RmbId);
        var clientStore = GRmbShopConfig.getG(goodInfo.productId);
        var showItems1 = RewardConfig.get(clientStore.rewardID).getShowItems();

        if (showItems1.Count > 0)
        {
            var itemNum = showItems1[0].num * hme.operationsActivity1.getNumCoefficient(goodInfo, showItems1[0]);
            element.giftPack_gold.setString(itemNum.ToString());
        }

        // While the paid entry can still be bought, the buy button is live and the free button
        // shows a lock. Once sold out, the buy button is grey and shows the sold text, and the
        // free button unlocks.
        var isCanBuy = canStage1Purchase();
        if (isCanBuy)
        {
            element.giftPack_Button_1_Text.setActive(true);
            element.giftPack_Button_1_effect.setActive(true);
            element.giftPack_Button_1_Text_sold.setActive(false);
            GGameUtils.setGrayButton(element.giftPack_Button_1, false);
            element.giftPack_Button_2_lock.setActive(true);
        }
        else
        {
            element.giftPack_Button_1_Text.setActive(false);
            element.giftPack_Button_1_effect.setActive(false);
            element.giftPack_Button_1_Text_sold.setActive(true);
            GGameUtils.setGrayButton(element.giftPack_Button_1, true, false);
            element.giftPack_Button_2_lock.setActive(false);
        }

        var price = OsUtil.Price(clientStore.id);
        FbEventLog.Instance.log_view_content(clientStore.id);
        element.giftPack_Button_1.setTextString($"{price}");
        element.giftPack_Button_1_Text_sold.setString(GTextEnum.SubsectionBundle_sold);
        element.gold_count_root.setActive(true);
        element.gold_count.setString(GTextEnum.SubsectionBundle_extra_shop);

        var animator = element.gift.transform.GetComponent<Animator>();
        animator.gameObject.SetActive(true);
        animator.SetInteger("anim", 0);
        animator.SetInteger("anim", showAppearAnim ? 1 : 0);

        InitTime(element);

    }

    /// <summary>
    /// False when RmbId has no config. Otherwise false only when the recorded buy count has reached
    /// a limit other than -1. Example: limit 1 with 1 buy gives false; limit -1 is unlimited. A
    /// good with no record yet counts as buyable.
    /// </summary>
    bool canStage1Purchase()
    {
        var tool = hme.hfunc.getOperationsActivity1Tool(stageFunctionId);
        var goodInfo = GOperationsActivity1Config.getG(RmbId);
        if (goodInfo == null)
        {
            return false;
        }

        var childToolData = tool.getDataDic().get(RmbId);
        if (childToolData != null)
        {
            if (childToolData.buyTimes >= goodInfo.limitTimes && goodInfo.limitTimes != -1)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Same limit rule as canStage1Purchase, applied to FreeId.
    /// </summary>
    bool canFreeClick()
    {
        var tool = hme.hfunc.getOperationsActivity1Tool(stageFunctionId);
        var goodInfo = GOperationsActivity1Config.getG(FreeId);

        if (goodInfo == null)
        {
            return false;
        }

        var childToolData = tool.getDataDic().get(FreeId);
        if (childToolData != null)
        {
            if (childToolData.buyTimes >= goodInfo.limitTimes && goodInfo.limitTimes != -1)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Resolves FreeId to its coin-shop entry and returns that reward's shown items.
    /// </summary>
    SList<ItemData> getStageGiftPackFreeItem()
    {
        var goodInfoTemp = GOperationsActivity1Config.getG(FreeId);
        var shopInfoTemp = GCoinShopConfig.getG(goodInfoTemp.productId);
        var showItems = RewardConfig.get(shopInfoTemp.rewardID).getShowItems();
        return showItems;
    }

    /// <summary>
    /// Throttled by _passData. It buys the paid entry only while its limit allows.
    /// </summary>
    void OnClickBuyGiftPack(int index)
    {
        if (!_passData.isOver())
        {
            return;
        }
        _passData.reStart();
        var isCanBuy = canStage1Purchase();
        if (!isCanBuy)
        {
            return;
        }

        var tool = hme.hfunc.getOperationsActivity1Tool(stageFunctionId);
        tool.buyOnce(RmbId);
    }

    /// <summary>
    /// Throttled by _passData. While the paid entry can still be bought, this button buys it. Once
    /// the paid entry is sold out, it claims the free entry if its limit allows, logs the claim and
    /// shows the reward.
    /// </summary>
    void OnClickFreeGiftPack(int index)
    {

        if (!_passData.isOver())
        {
            return;
        }
        _passData.reStart();

        var tool = hme.hfunc.getOperationsActivity1Tool(stageFunctionId);

        var isCanBuy = canStage1Purchase();

        if (!isCanBuy)
        {
            // 没有付费就点击免费按钮
            var freeIsCanBuy = canFreeClick();
            if (freeIsCanBuy)
            {
                tool.buyOnce(FreeId);
                var goodInfoTemp = GOperationsActivity1Config.getG(FreeId);
                EventTracker.Instance().Add("coinshop_id", goodInfoTemp.productId).LogEvent("stagepack_free_reward");
                HGameC.playerUtil.StagePackFreeReward(goodInfoTemp.productId);
            }

        }
        else
        {
            tool.buyOnce(RmbId);
        }
    }
    /// <summary>
    /// Opens the older battle-pass shop when the player has data and a bought pass for its
    /// function. Otherwise it opens the BattlePassManager shop. With no function ID from either, it
    /// shows the ended tip and closes the shop.
    /// </summary>
    void OnClickBPGiftPack(int index)
    {
        var functionId = hme.battlePassPro.GetFunctionId();
        if (functionId > 0 && hme.battlePassPro.HasData(functionId) && hme.battlePassPro.HasBuyPass(functionId))
        {
            //旧的bp购买界面
            HGameUI.battlePassProShop.Open(false, functionId);
        }
        else
        {
            //新的bp购买界面
            functionId = BattlePassManager.Instance.GetFunctionId();
            if (functionId > 0)
            {
                BattlePassManager.Instance.OpenShop(false, functionId);
            }
            else
            {
                HGameUI.getTips().showText(GTextEnum.Activity_end);
                hide();
            }
        }
    }

    #endregion

    protected override void dispose()
    {
        base.dispose();
        // Disposes the countdown kept in adCowntDown, if any.
        if (adCowntDown != null)
        {
            adCowntDown.dispose();
        }
    }
    /// <summary>
    /// Plays the appear animation for 650 ms with scrolling off, then refills the grid.
    /// </summary>
    void OnExtendClick()
    {
        showAppearAnim = true;
        _model.sScroll.scrollView.touchEnable = false;
        setTimeOut(() =>
        {
            showAppearAnim = false;
            _model.sScroll.scrollView.touchEnable = true;
        }, 650);

        ChangePage(false);
    }
    /// <summary>
    /// Hides every cell by setting its CanvasGroup alpha to 0. After 200 ms it sets the data, and
    /// SetShopGiftData makes each cell visible again as it fills.
    /// </summary>
    void ChangePage(bool isFirstPage)
    {
        _model.sScroll.gridForEach((grid) =>
        {
            grid.gameObject.GetComponent<CanvasGroup>().alpha = 0;
        });
        setTimeOut(() =>
        {
            SetScrollSize();
        }, 200);
    }

    /// <summary>
    /// The data action is set before the list, so every cell built for the list is filled through
    /// ProductDataAction.
    /// </summary>
    void SetScrollSize()
    {
        _model.sScroll.setDataAction(ProductDataAction);
        _model.sScroll.setDataList(showPros);

        //双充独立
        _model.activityDoubleTime.setActive(false);

        // After 1300 ms, plays the doubling effects for cells 0 to Count-1, using the same index
        // for the cell and for showPros. It then pulses the banner if needed and turns touch back
        // on.
        setTimeOut(() =>
        {
            for (var i = 0; i < showPros.Count; i++)
            {
                var grid = (UIElement_shopGift)_model.sScroll.getGrid(i);
                if (grid != null)
                {
                    var product = (ProductClass)showPros[i];
                    ShowAllGoldElementDoubleAnim(grid, product);
                }
            }
            if (showAllShopDoubleTime)
            {
                ShowDoubleTimeAnim();
            }
            GUIControl.setTouchEnabled(true, 30000);
        }, (int)(showDoubleAnimTime * 1000));
    }

    /// <summary>
    /// index is the grid cell being shown and dataIndex the showPros entry it now holds; because
    /// cells are reused, the two can differ.
    /// </summary>
    void ProductDataAction(int index, int dataIndex)
    {
        ProductClass product = (ProductClass)showPros[dataIndex];
        var grid = (UIElement_shopGift)_model.sScroll.getGrid(index);
        SetShopGiftData(grid, product, index);
    }
    /// <summary>
    /// Runs only while double recharge is open: plays sound 340, shows the banner and pulses it to
    /// 1.2 and back over 0.5 s each.
    /// </summary>
    void ShowDoubleTimeAnim()
    {
        if (hme.store.IsDoubleRechargeOpen())
        {
            GMainC.audio.playSoundByID(340, true);
            _model.activityDoubleTime.setActive(true);
            var tweenDouble = _model.activityDoubleTime.transform.DOScale(1.2f, 0.5f);
            tweenDouble.onComplete = () =>
            {
                _model.activityDoubleTime.transform.DOScale(1f, 0.5f);
            };
        }
    }
    /// <summary>
    /// When double recharge is open, turns touch off until the delayed double animations finish,
    /// starts the banner countdown, and places the banner at x 250 or x 0 depending on
    /// IsPrevProsperityLv. When closed, it turns touch on and hides the banner.
    /// </summary>
    void ShowActiviytDoubleUI()
    {
        if (hme.store.IsDoubleRechargeOpen())
        {
            GUIControl.setTouchEnabled(false, 30000);
            InitActivityDoubleTime();
            
            if (HGameUI.commonColumn.IsPrevProsperityLv()) {
                _model.activityDoubleTime.transform.anchoredPosition = new Vector2(250f, -50f);
            }
            else {
                _model.activityDoubleTime.transform.anchoredPosition = new Vector2(0, -50f);
            }
        }
        else
        {
            GUIControl.setTouchEnabled(true, 30000);
            _model.activityDoubleTime.setActive(false);
        }
    }

    void InitActivityDoubleTime()
    {
        // Remaining time of dynamic activity 782 drives the banner's countdown text.
        long time = hme.hactivity.getDynamicActivityLastTime(782);
        initTime(_model.activityDoubleTime_text.transform, time);
    }

    /// <summary>
    /// Fills one card. It first hides the card and its optional parts, then finishes inside a tween
    /// callback. Layouts are tried in order: activity (packType 4), VIP (store type 4), stage pack,
    /// no-ad, battle pass (packType 5), gift (more than three items), and gold.
    /// </summary>
    void SetShopGiftData(UIElement_shopGift element, ProductClass productData, int index)
    {
        element.setActive(false);
        element.freead_bg.setActive(false);
        element.ticket.setActive(false);
        element.battlepass.setActive(false);
        
        // A scale-X tween to 1 acts as the delay. Its length is 0.1 s times the cell index when
        // animating, so index 2 waits 0.2 s; without the appear animation it is 0.
        element.transform.DOScaleX(1, showAppearAnim ? 0.1f * index : 0).OnComplete(() =>
        {
            element.gameObject.GetComponent<CanvasGroup>().alpha = 1;
            element.setActive(true);
            if (productData._product.packType == 4)
            {
                SetActivityItem(element, productData._product.functionID);
                return;
            }

            element.activity.setActive(false);
            var isDouble = hme.store.IsDouble(productData._product.productId, productData._product.id);
            var rmbPackage = GRmbShopConfig.getG(productData._product.productId);
            SList<ItemData> showItems = null;
            if (rmbPackage.rewardID > 0)
            {
                showItems = RewardConfig.get(rmbPackage.rewardID).getShowItems();
                // Each activityItems row is read as activity ID, item ID and count. The first row
                // whose activity the player can join shows its ticket icon and "x" count, and the
                // scan stops there.
                if (productData._product.activityItems.Length != 0)
                {
                    for (var i = 0; i < productData._product.activityItems.Length; i++)
                    {
                        var activityItem = productData._product.activityItems[i];
                        var aId = activityItem[0];
                        var canJoinActivity = hme.hactivity
                            .checkCanJoinActivityForG(aId, false, false, false, true);
                        if (canJoinActivity)
                        {
                            var itemCfg = ItemConfig.get(activityItem[1]);
                            element.ticket.setActive(true);
                            element.ticket_Image_icon.load(itemCfg.icon);
                            element.ticket_Text.setString("x" + activityItem[2]);
                            break;
                        }
                    }
                }
            }



            if (productData._product.productId == GGlobal.bundleShopFakeId)
            {
                showItems = BundleUtil.Instance.firstBundleItems();
            }

            var gGoodType = rmbPackage.type;
            if (gGoodType == 4)
            {
                SetVipItem(element, rmbPackage.id);
                return;
            }
            else if (productData._product.productId == GGlobal.giftPackageStageShopFakeId)
            {
                SetGiftStageItem(element, false);
                return;
            }
            else if (productData._product.productId == GGlobal.noAdGoodId)
            {
                SetNoAdItem(element, productData, showItems);
                return;
            }
            else if (productData._product.packType == 5)
            {
                SetBattlePassItem(element, productData);
                return;
            }

            if (showItems.Count > 3)
            {
                element.gift.setActive(true);
                element.normal.setActive(true);
                element.giftPack.setActive(false);
                element.gold.setActive(false);
                element.vip.setActive(false);
                element.noad.setActive(false);
                // A free-ad card also clears the gift's open checkpoint.
                var showAd = ShowFreeAd(element, productData);
                if (showAd)
                {
                    hme.prerogative.RemoveAdGiftOpenPoint(0);
                }

                var isBundle = productData._product.productId == GGlobal.bundleShopFakeId;
                var bundleId = BundleUtil.Instance.FirstBundleShopId();
                var bundleRmbPackage = GRmbShopConfig.getG(bundleId);
                // The timer strip shows for bundle or free-ad cards. Bundle cards swap the
                // background and hide the light effect and the normal title.
                element.timeRoot.setActive(isBundle || showAd);
                element.bundle_bg.setActive(isBundle);
                element.gold_guang.setActive(!isBundle);
                element.gift_Image_normal_title.setActive(!isBundle && !isDouble);

                //显示折扣效果
                var isSale = productData._product.discount > 0;
                element.gift_Button.getText().gameObject.SetActive(!isSale);
                element.sale_price.setActive(isSale);

                // Bundles show the iosPrice of the bundle's own store config. Other products show
                // originPrice.
                var price = isBundle ? bundleRmbPackage.iosPrice : productData._product.originPrice;
                element.gift_Button.setTextString(price.ToString());

                // Struck-through price: price divided by (1 - discount), cut to a whole number,
                // plus 0.99. Example: 4.99 at 0.5 discount gives 9.98, then 9, shown as "$9.99".
                // With no discount it is the whole part of the price plus 0.99.
                var marketPrice = (int)(price / (1 - productData._product.discount));
                var marketPriceStr = "$" + (marketPrice + 0.99).ToString();
                element.before_price.setString(marketPriceStr);
                element.after_price.setString(price.ToString());

                var gift_haveExtra = productData._product.extraCoin > 0;

                var gold = showItems[0].num;
                if (showAd)
                {
                    // The free-ad countdown runs only when the gift config has a showTime. It is
                    // given closeTime divided by 1000 and clears the label when it ends.
                    if (freeAdData.config.showTime > 0)
                    {
                        var time = freeAdData.closeTime / 1000;
                        SetItemCowntDown(element, time, () =>
                        {
                            element.Text_time.setString("");
                        });
                    }
                    else
                    {
                        element.timeRoot.setActive(false);
                    }
                }
                else if (isBundle && BundleUtil.Instance.HaveValidBundle())
                {
                    // When the bundle's cool-down ends, the shop hides and reopens 1 s later. The
                    // shown gold is multiplied by the bundle coefficient.
                    SetItemCowntDown(element, BundleUtil.Instance.FirstBundleCool(), () =>
                    {
                        hide();
                        TimeDriver.instance.setTimeOut(() =>
                        {
                            HGameUI.shop.Open2(false);
                        }, 1000);
                    });
                    gold = hme.bundle.getNumCoefficient() * gold;
                    FbEventLog.Instance.log_view_content(bundleId);
                }
                else
                {
                    FbEventLog.Instance.log_view_content(productData._product.productId);
                }

                // Base amount without the bonus: 1200 total with 200 extra shows 1000.
                var before_gold = showItems[0].num - productData._product.extraCoin;

                element.gift_gold1.setActive(gift_haveExtra);
                element.gift_gold1_gold_Text_name.gameObject.transform.parent.gameObject.SetActive(!gift_haveExtra);

                element.gift_gold1_gold_Text_name.setString(GGameUtils.ToCurrency(showItems[0].num));
                element.after_gold.setString(GGameUtils.ToCurrency(gold));
                element.gift_gold_Image_double.setActive(false);
                element.gift_Image_doubleBg.setActive(false);
                if (isDouble)
                {
                    element.gift_Image_doubleBg.setActive(true);
                }
                element.before_gold.setActive(!isBundle);
                element.before_gold.setString(GGameUtils.ToCurrency(before_gold));

                // Bonus percent is total / (total - extra) - 1, rounded to two places and
                // multiplied by 100. Example: 1200 and 200 give 0.2, shown as "20".
                var tempCount = showItems[0].num * 1f / (showItems[0].num - productData._product.extraCoin) - 1;
                var tempCountStr = String.Format("{0}", Math.Round(tempCount, 2) * 100);

                var showBundleShopSale = isBundle ? BundleUtil.Instance.FirstBundleShopDiscount() : tempCountStr;

                element.gold_count_root.setActive(gift_haveExtra);
                element.gift_gold_Text_sale1.setString(showBundleShopSale);
                element.gold_count.setString(showBundleShopSale);

                var is_saleCoinGro = productData._product.discount > 0;
                element.gift_count.setActive(is_saleCoinGro);
                // Discount shown as a percent; 0.5 becomes "50".
                element.gift_text_count.setString((productData._product.discount * 100).ToString());

                // The card shows items as not doubled here; the doubling effect plays later.
                SetGiftContent(element, showItems, false, productData._product.packType);


                var animator = element.gift.transform.GetComponent<Animator>();
                animator.gameObject.SetActive(true);
                animator.enabled = true;
                animator.SetInteger("anim", 0);
                animator.SetInteger("anim", showAppearAnim ? 1 : 0);

                var tex = productData._product.promotPic;
                // The promo picture is hidden on bundle and free-ad cards.
                element.gift_gold_Image_item.setActive(!isBundle && !showAd);
                LoadItemImage(element.gift_gold_Image_item, tex);

                var localName = LanguageConfig.getText(productData._product.name);
                element.gift_Text_name.setString(localName);
                element.gift_double_Text_name.setString(localName);

                element.vip_points_num.setString(GetVipNum(showItems).ToString());
            }
            else
            {
                // Gold layout: one or two coin products in one cell. It uses the same base gold,
                // bonus percent and price rules as the gift layout.
                element.gift.setActive(false);
                element.gold.setActive(true);
                element.vip.setActive(false);
                element.noad.setActive(false);
                var gold_haveExtra = productData._product.extraCoin > 0;

                var before_gold = showItems[0].num - productData._product.extraCoin;
                element.gold_gold1.after_gold.setString(GGameUtils.ToCurrency(showItems[0].num));
                element.gold_gold1.gold_gold_Text_name.setString(GGameUtils.ToCurrency(showItems[0].num));

                element.gold_gold1.gold_Image_double.setActive(false);
                element.gold_gold1.gold_Image_doubleBg.setActive(false);
                if (isDouble)
                {
                    element.gold_gold1.gold_Image_doubleBg.setActive(true);
                }
                element.gold_gold1.goldRoot_1.setActive(gold_haveExtra);
                element.gold_gold1.goldRoot.setActive(!gold_haveExtra);

                element.gold_gold1.before_gold.setString(before_gold.ToString());

                var tempCount = showItems[0].num * 1f / (showItems[0].num - productData._product.extraCoin) - 1;
                var tempCountStr = String.Format("{0}", Math.Round(tempCount, 2) * 100);

                element.gold_gold1.gift_count.setActive(gold_haveExtra);
                element.gold_gold1.gift_text_count.setString(tempCountStr);
                SetGiftContentNoFree(element.gold_gold1, productData._product.packType);

                var animator = element.gold_gold1.transform.GetComponent<Animator>();
                animator.gameObject.SetActive(true);
                animator.enabled = true;
                animator.SetInteger("anim", 0);
                animator.SetInteger("anim", showAppearAnim ? 1 : 0);

                var cfgItem = GItemConfig.getG(showItems[0].id);
                LoadItemImage(element.gold_gold1.gold_Image_item, cfgItem.icon);
                var is_sale = productData._product.discount > 0;
                element.gold_gold1.Button.setActive(true);

                element.gold_gold1.Button.getText().gameObject.SetActive(!is_sale);
                element.gold_gold1.Button.setTextString(productData._product.originPrice.ToString());
                element.gold_gold1.sale_root.setActive(is_sale);

                var marketPrice = (int)(productData._product.originPrice / (1 - productData._product.discount));
                var marketPriceStr = "$" + (marketPrice + 0.99).ToString();
                element.gold_gold1.before_price.setString(marketPriceStr);
                element.gold_gold1.after_price.setString(productData._product.originPrice.ToString());

                FbEventLog.Instance.log_view_content(productData._product.productId);
                // A merged second product fills gold2. When animating, a 0.1 s scale-X tween
                // delays the fill; without a second product gold2 is hidden.
                if (productData._product2 != null)
                {
                    if (showAppearAnim)
                    {
                        element.gold_gold2.setActive(false);
                        element.gold_gold2.transform.DOScaleX(1, 0.1f).OnComplete(() =>
                        {
                            RefreshGoldItem(element.gold_gold2, productData._product2);
                        });
                    }
                    else
                    {
                        RefreshGoldItem(element.gold_gold2, productData._product2);
                    }
                }
                else
                {
                    element.gold_gold2.setActive(false);
                }
            }
        });
    }
    /// <summary>
    /// Starts a new CowntDown that writes into the card's time text and calls fun when it finishes.
    /// The instance is local and is not stored in adCowntDown.
    /// </summary>
    void SetItemCowntDown(UIElement_shopGift element, long time, Action fun)
    {
        var waitAdCowntDown = new CowntDown();
        waitAdCowntDown.SetTimeIntervel2(element.Text_time.text, time, () =>
        {
            fun?.Invoke();
        });
    }


    /// <summary>
    /// True only when the free-ad gift is showing and this product is the gift's good. It also
    /// shows or hides the free-ad background to match.
    /// </summary>
    bool ShowFreeAd(UIElement_shopGift element, ProductClass productData)
    {
        if (!showFreeAd)
        {
            return false;
        }

        var isFree = freeAdData != null && productData._product.productId == freeAdData.config.goodId;
        if (isFree)
        {
            element.freead_bg.setActive(true);
            element.freeTitleText.setString(GTextEnum.RemoveAd_superPrivileges);
            return isFree;
        }
        else
        {
            element.freead_bg.setActive(false);
            return isFree;
        }
    }

    /// <summary>
    /// Activity card: only the activity part is shown, with the function's shop background when the
    /// config exists.
    /// </summary>
    void SetActivityItem(UIElement_shopGift element, int functionID) {
        element.gift.setActive(false);
        element.gold.setActive(false);
        element.vip.setActive(false);
        element.noad.setActive(false);
        element.activity.setActive(true);
        var activityCfg = GFunctionConfig.getG(functionID);
        if (activityCfg != null) {
            element.activity_Image_bg.load(activityCfg.shopBackGroundTex);
        }

        var animator = element.activity.transform.GetComponent<Animator>();
        animator.gameObject.SetActive(true);
        animator.SetInteger("anim", 0);
        animator.SetInteger("anim", showAppearAnim ? 1 : 0);
    }

    /// <summary>
    /// No-ad card: the price goes straight into the button's child "Text", and the first shown
    /// item's count goes into the number label.
    /// </summary>
    void SetNoAdItem(UIElement_shopGift element, ProductClass productData, SList<ItemData> showItems)
    {
        element.gift.setActive(false);
        element.gold.setActive(false);
        element.vip.setActive(false);
        element.noad.setActive(true);
        element.noad_img_btn.transform.Find("Text").GetComponent<Text>().text = productData._product.originPrice.ToString();
        FbEventLog.Instance.log_view_content(productData._product.productId);
        if (showItems.Count > 0)
        {
            element.noad_Text_num.setString(showItems[0].num.ToString());
        }
        var animator = element.noad.transform.GetComponent<Animator>();
        animator.gameObject.SetActive(true);
        animator.SetInteger("anim", 0);
        animator.SetInteger("anim", showAppearAnim ? 1 : 0);
    }

    /// <summary>
    /// Battle-pass card: promo picture plus a Buy label; clicks go to OnClickBPGiftPack.
    /// </summary>
    void SetBattlePassItem(UIElement_shopGift element, ProductClass productData)
    {
        element.gift.setActive(false);
        element.gold.setActive(false);
        element.vip.setActive(false);
        element.noad.setActive(false);
        element.battlepass.setActive(true);
        element.bp_Image_item.load(productData._product.promotPic);
        element.bp_Button_buy.setTextString(GTextEnum.Buy);
        var animator = element.battlepass.transform.GetComponent<Animator>();
        animator.gameObject.SetActive(true);
        animator.SetInteger("anim", 0);
        animator.SetInteger("anim", showAppearAnim ? 1 : 0);
    }

    /// <summary>
    /// VIP card. For the block-ads VIP product, the background is texture _1 while the subscription
    /// is active and _2 otherwise.
    /// </summary>
    void SetVipItem(UIElement_shopGift element, int goodId)
    {
        element.gift.setActive(false);
        element.gold.setActive(false);
        element.vip.setActive(true);
        element.noad.setActive(false);
        var animator = element.vip.transform.GetComponent<Animator>();
        animator.gameObject.SetActive(true);
        animator.SetInteger("anim", 0);
        animator.SetInteger("anim", showAppearAnim ? 1 : 0);
        if (goodId == GGlobal.blockAdsVipId)
        {
            var tex = HGameC.player.subscribe.isSubActive2(GGlobal.blockAdsVipId) ? "event_ui_bg_05_1" : "event_ui_bg_05_2";
            element.vip_Image_bg.load("uiTexture/shop/" + tex + ".png");
        }
    }

    /// <summary>
    /// Tag on a gold card by pack type: 0 hides it, 1 shows the popular text, 2 shows the value
    /// text, and any other value leaves it as it was. Text colour is then set to white.
    /// </summary>
    void SetGiftContentNoFree(UIElement_gold element, int packageType)
    {
        switch (packageType)
        {
            case 0:
                {
                    SetNoFreeItemTagVisible(element.gold_Image_label, element.gold_Text_sale1, element.gold_Text_sale2, false);
                    break;
                }
            case 1:
                {
                    element.gold_Text_sale2.setString("");
                    element.gold_Text_sale1.setString(GTextEnum.Shop_popular);
                    SetNoFreeItemTagVisible(element.gold_Image_label, element.gold_Text_sale1, element.gold_Text_sale2, true);
                    break;
                }
            case 2:
                {
                    element.gold_Text_sale1.setString(GTextEnum.Shop_value);
                    SetNoFreeItemTagVisible(element.gold_Image_label, element.gold_Text_sale1, element.gold_Text_sale2, true);
                    break;
                }
            default:
                break;
        }
        SetTextColor(element.gold_Text_sale1.text, element.gold_Text_sale2.text, false);
    }

    /// <summary>
    /// Returns the count of the VIP-level item, taking the last match; 0 when the list has none.
    /// </summary>
    int GetVipNum(SList<ItemData> showItems)
    {
        var vipPoints = 0;
        foreach (var item in showItems)
        {
            if (item.id == GGlobal.vipLvItemId)
            {
                vipPoints = item.num;
            }
        }
        return vipPoints;
    }

    /// <summary>
    /// Fills the first three gift slots after dropping secondType 300 items; slots past the
    /// filtered list are hidden. The pack-type tag follows the same 0, 1, 2 rules as
    /// SetGiftContentNoFree.
    /// </summary>
    void SetGiftContent(UIElement_shopGift element, SList<ItemData> showItems, 
    bool isShowDouble, int packageType)
    {
        SList<ItemData> showItemList = new SList<ItemData>();
        for (int j = 0; j < showItems.Count; j++)
        {
            if (showItems[j].config.secondType != 300)
            {
                showItemList.add(showItems[j]);
            }
        }
        SetFreeItem(element.gift_item_shopItemBig0, showItemList, 0, isShowDouble);
        SetFreeItem(element.gift_item_shopItemBig1, showItemList, 1, isShowDouble);
        SetFreeItem(element.gift_item_shopItemBig2, showItemList, 2, isShowDouble);

        switch (packageType)
        {
            case 0:
                {
                    SetItemTagVisible(element.gift_gold_Image_label, element.gift_gold_Text_sale1, element.gift_gold_Text_sale2, false);
                    break;
                }
            case 1:
                {
                    element.gift_gold_Text_sale2.setString("");
                    element.gift_gold_Text_sale1.setString(GTextEnum.Shop_popular);
                    SetItemTagVisible(element.gift_gold_Image_label, element.gift_gold_Text_sale1, element.gift_gold_Text_sale2, true);
                    break;
                }
            case 2:
                {
                    element.gift_gold_Text_sale2.setString("");
                    element.gift_gold_Text_sale1.setString(GTextEnum.Shop_value);
                    SetItemTagVisible(element.gift_gold_Image_label, element.gift_gold_Text_sale1, element.gift_gold_Text_sale2, true);
                    break;
                }
            default:
                break;
        }
        SetTextColor(element.gift_gold_Text_sale1.text, element.gift_gold_Text_sale2.text, false);
    }

    /// <summary>
    /// Hides the slot when the index is past the list. Time-limited items show a duration in place
    /// of a count.
    /// </summary>
    void SetFreeItem(UIElement_shopItemBig shopItem, SList<ItemData> itemData, int i, bool isShowDouble)
    {
        if (i >= itemData.Count)
        {
            shopItem.setActive(false);
            return;
        }
        shopItem.setActive(true);
        var iItem = GItemConfig.getG(itemData[i].id);
        if (iItem.isShopGiftTimeLimit())
        {
            // The third value of the first use action is divided by 60 to get minutes. Up to 60 it
            // shows "Nm", above that whole hours: 1800 gives "30m", 5400 gives 90 and then "1h".
            int tempTime = ((int[])iItem.useActions[0])[2] / 60;
            if (tempTime <= 60)
            {
                shopItem.Text_time.text.text = tempTime.ToString() + "m";
            }
            else
            {
                shopItem.Text_time.text.text = (tempTime / 60).ToString() + "h";
            }
            shopItem.timeLimit.setActive(true);
            shopItem.Text_num.setActive(false);
        }
        else
        {
            shopItem.Text_num.setActive(true);
            shopItem.Text_num.setString(String.Format("x{0}", itemData[i].num));

            shopItem.timeLimit.setActive(false);
        }
        LoadItemImage(shopItem.Image_item, iItem.icon);

    }

    /// <summary>
    /// Shows or hides the tag image and both tag texts together; SetNoFreeItemTagVisible below does
    /// the same for gold cards.
    /// </summary>
    void SetItemTagVisible(UIImage gold_Image_label, UIText gold_Text_sale1, UIText gold_Text_sale2, bool visible)
    {
        gold_Image_label.setActive(visible);
        gold_Text_sale1.setActive(visible);
        gold_Text_sale2.setActive(visible);
    }

    void SetNoFreeItemTagVisible(UIImage gold_Image_label, UIText gold_Text_sale1, UIText gold_Text_sale2, bool visible)
    {
        gold_Image_label.setActive(visible);
        gold_Text_sale1.setActive(visible);
        gold_Text_sale2.setActive(visible);
    }

    /// <summary>
    /// Double badge pop: scales from 0 to 1 over 0.5 s, then settles at 0.7 over 0.3 s.
    /// </summary>
    void DoubleImgAnim(Transform tran)
    {
        tran.localScale = Vector3.zero;
        var tween = tran.DOScale(1, 0.5f);
        tween.onComplete = () =>
        {
            tran.DOScale(0.7f, 0.3f);
        };
    }

    /// <summary>
    /// Fills a gold card from one store config: animator, amounts, bonus percent, price and sale
    /// state, icon and tag. An empty reward only logs an error.
    /// </summary>
    void RefreshGoldItem(UIElement_gold gold, GRmbShopStoreConfig gRmbShop)
    {

        var animator = gold.transform.GetComponent<Animator>();
        animator.gameObject.SetActive(true);
        animator.enabled = true;
        animator.SetInteger("anim", 0);
        animator.SetInteger("anim", showAppearAnim ? 1 : 0);

        var showItems = PlayerUtil.GetItemDataByProductId(gRmbShop.productId);
        var itemSize = showItems.size();
        if (itemSize == 0)
        {
            Ctrl.errorLog(string.Format("奖励有问题 {0}", gRmbShop.id));
        }
        gold.setActive(true);
        bool isDouble = hme.store.IsDouble(gRmbShop.productId, gRmbShop.id);
        gold.gold_Image_double.setActive(false);

        gold.gold_Image_doubleBg.setActive(isDouble);
        gold.after_gold.setString(GGameUtils.ToCurrency(showItems[0].num));
        gold.gold_gold_Text_name.setString(GGameUtils.ToCurrency(showItems[0].num));

        bool haveExtra = gRmbShop.extraCoin > 0;
        var before_gold = showItems[0].num - gRmbShop.extraCoin;
        gold.before_gold.setString(before_gold.ToString());

        gold.goldRoot_1.setActive(haveExtra);
        gold.goldRoot.setActive(!haveExtra);

        // Same bonus percent rule as in SetShopGiftData: 1200 total with 200 extra gives "20".
        var tempCount = showItems[0].num * 1f / (showItems[0].num - gRmbShop.extraCoin) - 1;
        var tempCountStr = String.Format("{0}", Math.Round(tempCount, 2) * 100);

        gold.gift_count.setActive(haveExtra);
        gold.gift_text_count.setString(tempCountStr);

        var isSale = gRmbShop.discount > 0;
        gold.Button.setActive(true);

        gold.Button.getText().gameObject.SetActive(!isSale);
        gold.Button.setTextString(gRmbShop.originPrice.ToString());
        gold.sale_root.setActive(isSale);

        var marketPrice = (int)(gRmbShop.originPrice / (1 - gRmbShop.discount));
        var marketPriceStr = "$" + (marketPrice + 0.99).ToString();
        gold.before_price.setString(marketPriceStr);
        gold.after_price.setString(gRmbShop.originPrice.ToString());
        LoadItemImage(gold.gold_Image_item, GItemConfig.getG(showItems[0].id).icon);
        SetGiftContentNoFree(gold, gRmbShop.packType);
        FbEventLog.Instance.log_view_content(gRmbShop.productId);
    }

    /// <summary>
    /// The native-size callback is registered before load() starts, so the image takes its
    /// texture's own size once loading finishes.
    /// </summary>
    void LoadItemImage(UIImageLoader uiImageLoader, string iconPath)
    {
        uiImageLoader.setOverFunc(() =>
        {
            uiImageLoader.image.SetNativeSize();
        });
        uiImageLoader.load(iconPath);
    }

    /// <summary>
    /// With two or more items, the first count goes to child "item" and items 1 onward go to
    /// itemGroup/item0 and up. Example: with 3 items and packageItemCount 4, item0 and item1 are
    /// filled and item2 and item3 hidden. With fewer items, children item0 up to
    /// item(packageItemCount-1) are hidden.
    /// </summary>
    void ShowPackageItems(Transform giftTrans, SList<ItemData> showItems)
    {
        if (showItems != null && showItems.Count > 1)
        {
            int showItemsSize = showItems.Count;
            var item0Tans = giftTrans.Find("item");
            if (null != item0Tans)
            {
                item0Tans.Find("Text_num").GetComponent<Text>().text = "x" + GGameUtils.FormatCoinShow(showItems[0].num);
            }
            for (int i = 1; i < GGlobal.packageItemCount + 1; i++)
            {
                var itemTrans = giftTrans.Find("itemGroup/item" + (i - 1));
                if (null != itemTrans)
                {
                    itemTrans.gameObject.SetActive(i < showItemsSize);
                    if (i < showItemsSize)
                    {
                        itemTrans.Find("Text_num").GetComponent<Text>().text =
                            "x" + showItems[i].num;
                        itemTrans.Find("Image_item").GetComponent<ImageLoader>()
                            .load(GItemConfig.getG(showItems[i].id).icon);
                    }

                }
            }

            return;
        }

        for (int i = 0; i < GGlobal.packageItemCount; i++)
        {
            var itemTrans = giftTrans.Find("item" + i);
            if (null != itemTrans)
            {
                itemTrans.gameObject.SetActive(false);
            }
        }
    }
    void OnServerPurchased(object datas)
    {
    }

    void OnAdFinish(object datas)
    {
        var obj = (object[])datas;
        var isSuccess = (bool)obj[0];
        var type = (int)obj[1];
        if (isSuccess)
        {
        }
    }

    /// <summary>
    /// Builds the lists in the remote config's own order, and falls back to SortData when that
    /// config is missing. The first four entries become firstPros and neighbouring coin-only pairs
    /// share a grid cell. Example: coin A, coin B, gift C gives cells [A+B, C] and slots [A, B, C,
    /// null], so the first page is skipped.
    /// </summary>
    void preSortData()
    {
        var shopStoreConfigs = GGameC.aiConfig.getAIConfig("rmbShopStore");
        /* remote config 没有正常加载 */
        if (null == shopStoreConfigs)
        {
            SortData();
            return;
        }
        var length = shopStoreConfigs.Count;

        showPros = new SList<ProductClass>(length * 2);
        firstPros = new ProductClass[firstCount];
        for (int i = 0; i < shopStoreConfigs.length(); i++)
        {
            if (i < firstCount)
            {
                firstPros[i] = new ProductClass((GRmbShopStoreConfig)shopStoreConfigs[i], null);
            }

            if (i < shopStoreConfigs.length() - 1 && isOnlyCoin((GRmbShopStoreConfig)shopStoreConfigs[i]) && isOnlyCoin((GRmbShopStoreConfig)shopStoreConfigs[i + 1]))
            {
                // The pre-increment consumes the second config of the pair, so the loop's own
                // increment moves past both.
                showPros.add(new ProductClass((GRmbShopStoreConfig)shopStoreConfigs[i], (GRmbShopStoreConfig)shopStoreConfigs[++i]));
                if (i < firstCount)
                {
                    firstPros[i] = new ProductClass((GRmbShopStoreConfig)shopStoreConfigs[i], null);
                }
            }
            else
            {
                showPros.add(new ProductClass((GRmbShopStoreConfig)shopStoreConfigs[i], null));
            }
        }
    }

    /// <summary>
    /// Coin-only means store type 1 with at most two reward items. It also must not be the
    /// block-ads VIP, an activity pack, tied to a function, or the bundle, free-ad or stage-pack
    /// product. Only such products can share a cell.
    /// </summary>
    bool isOnlyCoin(GRmbShopStoreConfig productIdConfig)
    {
        if (productIdConfig.storeType == 1 &&
                PlayerUtil.GetItemDataByProductId(productIdConfig.productId).size() <= 2 &&
               productIdConfig.productId != GGlobal.blockAdsVipId &&
               productIdConfig.packType != 4 &&
               productIdConfig.functionID <= 0 &&
               productIdConfig.productId != GGlobal.bundleShopFakeId &&
               productIdConfig.productId != GGlobal.freeAdShopId && 
               productIdConfig.productId != GGlobal.giftPackageStageShopFakeId)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Battle-pass VIP players never see the free-ad gift. Otherwise it shows whenever the gift
    /// exists and its state is not Hide.
    /// </summary>
    bool IsShowFreeAd()
    {
        if (GGameC.playerUtil.IsBPVip())
        {
            return false;
        }

        if (freeAdData != null && freeAdData.state != PrerogativeGiftState.Hide)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Local list builder. It filters every store config for this player, sorts the rest and builds
    /// showPros and firstPros. Each removal is followed by i-- so the element that moves into slot
    /// i is checked next.
    /// </summary>
    void SortData()
    {
        // Campaign value: the role's campaign type when the ad layer type is 0, otherwise the
        // advertise module's layer type.
        int campait = hme.advertise.getHPartData().adLayerType;
        if (campait == 0)
        {
            campait = hme.hrole.getCampaignType();
        }
        else
        {
            campait = hme.advertise.getAdLayerType(1, 1, 0, 1);
        }

        int country = hme.hrole.getHPartData().countryType;
        var shopStoreVec = GRmbShopStoreConfig.getGDic().getValueList();
        var abTestTyp = hme.hrole.getAbnTestType();
        for (int i = 0; i < shopStoreVec.Count; i++)
        {
            if (!checkContainABTest(shopStoreVec[i].abTestType, abTestTyp))
            {
                shopStoreVec.remove(i);
                i--;
                continue;
            }
            var tempShopStore = shopStoreVec[i];
            if (tempShopStore.adLayerType != campait)
            {
                shopStoreVec.remove(i);
                i--;
                continue;
            }
            // The country filter applies only when the campaign value is below 5.
            if (tempShopStore.countryType != country && campait < 5)
            {
                shopStoreVec.remove(i);
                i--;
                continue;
            }
            // Level window, applied only when both limits are set: shown from showLevel up to but
            // not including hideLevel. Level 10 with limits 5 and 10 is removed.
            if (tempShopStore.showLevel > 0 && tempShopStore.hideLevel > 0)
            {
                var level = hme.hrole.getNormalLeveLevel();
                if (level < tempShopStore.showLevel || level >= tempShopStore.hideLevel)
                {
                    shopStoreVec.remove(i);
                    i--;
                    continue;
                }
            }
            if (!tempShopStore.isShow)
            {
                shopStoreVec.remove(i);
                i--;
                continue;
            }
            if (!showFreeAd && tempShopStore.productId == GGlobal.freeAdShopId)
            {
                shopStoreVec.remove(i);
                i--;
                continue;
            }
            if (tempShopStore.productId == GGlobal.giftPackageStageShopFakeId)
            {
                var isValid = isStageGiftPackValid();
                if (!isValid)
                {
                    shopStoreVec.remove(i);
                    i--;
                    continue;
                }
            }
            if (tempShopStore.productId == GGlobal.bundleShopFakeId)
            {
                if (!BundleUtil.Instance.HaveValidBundle())
                {
                    shopStoreVec.remove(i);
                    i--;
                    continue;
                }
            }
            
            
            
            if (tempShopStore.productId == GGlobal.blockAdsVipId)
            {
                if (!HGameC.playerUtil.VipBtnShow())
                {
                    shopStoreVec.remove(i);
                    i--;
                    continue;
                }
            }
            if (!adAvailable && tempShopStore.productId == GGlobal.adGoodId)
            {
                shopStoreVec.remove(i);
                i--;
                continue;
            }
            if (tempShopStore.productId == GGlobal.noAdGoodId)
            {
                if (!((Player)hme).func.isFunctionOpen(81))
                {
                    shopStoreVec.remove(i);
                    i--;
                    continue;
                }
                else if (hme.advertise.IsBlockInters() && tempShopStore.productId == GGlobal.noAdGoodId)
                {
                    shopStoreVec.remove(i);
                    i--;
                    continue;
                }
            }
            // Battle-pass products stay only while a battle-pass function exists and the player
            // does not already have both the Silver and the Gold reward tiers.
            if (tempShopStore.packType == 5)
            {
                var bpFunctionId = BattlePassManager.Instance.GetFunctionId();
                if (bpFunctionId <= 0)
                {
                    shopStoreVec.remove(i);
                    i--;
                    continue;
                }

                if (hme.battlePassNewSeason.IsVipByRewardType(bpFunctionId, BattlePassRewardType.Silver) && hme.battlePassNewSeason.IsVipByRewardType(bpFunctionId, BattlePassRewardType.Gold))
                {
                    shopStoreVec.remove(i);
                    i--;
                    continue;
                }
            }

            // Activity packs need a function ID. When the function maps to an activity, the pack
            // stays only if the player can join it and CheckTimesIsZero passes for its shown
            // goods. Otherwise it stays only while the event is open.
            if (tempShopStore.packType == 4) {
                if (tempShopStore.functionID <= 0) {
                    shopStoreVec.remove(i);
                    i--;
                    continue;
                }
                
                var tool = HGameC.player.hfunc.getOperationsActivity1Tool(tempShopStore.functionID);
                var tempData = tool.GetActivityData();
                
                if (tempData != null && tempData.showIDList != null) {
                    SList<GOperationsActivity1Config> showList = new SList<GOperationsActivity1Config>(tempData.showIDList.Count);
                    for (int j = 0; j < tempData.showIDList.Count; j++) {
                        showList.add(GOperationsActivity1Config.getG(tempData.showIDList[j]));
                    }

                    var activityId = GActivityConfig.getIDByFunctionID(tempShopStore.functionID);
                    if (activityId > 0) {
                        if (!hme.hactivity.checkCanJoinActivityForG(activityId, false) || 
                            (tool != null && showList != null && !tool.CheckTimesIsZero(showList))) {
                            shopStoreVec.remove(i);
                            i--;
                            continue;
                        }
                    }
                    else {
                        if (!hme.funEventGroup.isEventOpen(tempShopStore.functionID)) {
                            shopStoreVec.remove(i);
                            i--;
                            continue;
                        }
                    }
                }
            }
        }
        // Higher priority first, ties by lower ID: priority 5 comes before 3, and at equal
        // priority ID 7 comes before 9.
        shopStoreVec.sort((proA, proB) =>
       {
           return proA.priority == proB.priority ? proA.id - proB.id : proB.priority - proA.priority;
       });
        var length = shopStoreVec.Count;
        showPros = new SList<ProductClass>(length * 2);
        firstPros = new ProductClass[firstCount];
        var cuurIndex = 0;
        var firstNormalCount = 3;
        int firstTopCount = 3;
        int lastCount = firstCount - firstNormalCount;
        var topList = new List<GRmbShopStoreConfig>(firstNormalCount);
        var normalList = new List<GRmbShopStoreConfig>(lastCount);
        for (int i = 0; i < length; i++)
        {
            // Same pairing rule as preSortData: two neighbouring coin-only products share one
            // cell.
            if (i < length - 1 && isOnlyCoin(shopStoreVec[i]) && isOnlyCoin(shopStoreVec[i + 1]))
            {
                showPros.add(new ProductClass(shopStoreVec[i], shopStoreVec[++i]));
            }
            else
            {
                showPros.add(new ProductClass(shopStoreVec[i], null));
            }
        }
        // Battle passes and bonus gifts (extra coins with more than two items) fill slots 0 to 2
        // in list order. Other products fill slot 3 only, since firstTopCount starts at 3. topList
        // gets every battle pass and up to three firstSight bonus gifts; normalList gets one
        // firstSight other product.
        for (int i = 0; i < length; i++)
        {
            var productIdConfig = shopStoreVec[i];
            var showItems = PlayerUtil.GetItemDataByProductId(shopStoreVec[i].productId);

            if (productIdConfig.packType == 5) {
                topList.Add(productIdConfig);
                if (cuurIndex < firstNormalCount) {
                    firstPros[cuurIndex++] = new ProductClass(productIdConfig, null);
                }
            }
            else if (productIdConfig.extraCoin > 0 && showItems.size() > 2)
            {
                if (productIdConfig.firstSight && topList.Count < firstTopCount) {
                    topList.Add(productIdConfig);
                }

                if (cuurIndex < firstNormalCount) {
                    firstPros[cuurIndex++] = new ProductClass(productIdConfig, null);
                }
            }
            else
            {
                if (productIdConfig.firstSight && normalList.Count < lastCount) {
                    normalList.Add(productIdConfig);
                }

                if (firstTopCount < firstCount) {
                    firstPros[firstTopCount++] = new ProductClass(productIdConfig, null);
                }
            }
        }

        // Moves flagged products into slots 0 to 2. For each topList entry from the last, the
        // highest-index slot whose priority is at least the entry's gets replaced. Example: slot
        // priorities 9, 7, 5 and an entry of priority 6 replace slot 1.
        for (var i = topList.Count - 1; i >= 0; i--) {
            for (var j = firstNormalCount - 1; j >= 0; j--) {
                if (firstPros[j] != null && topList[i].priority <= firstPros[j]._product.priority) {
                    firstPros[j]._product = topList[i];
                    break;
                }
            }
        }
        
        // Only slot 3 is checked. A normalList entry exists only if the else branch also raised
        // firstTopCount to 4 and filled slot 3.
        for (var i = normalList.Count - 1; i >= 0; i--) {
            for (var j = firstTopCount - 1; j >= firstNormalCount; j--) {
                if (normalList[i].priority <= firstPros[j]._product.priority) {
                    firstPros[j]._product = normalList[i];
                    break;
                }
            }
        }

    }
    /// <summary>
    /// A config with no A/B groups matches every player; otherwise the player's group must be in
    /// its list.
    /// </summary>
    bool checkContainABTest(int[] abTestType, int type)
    {
        if (abTestType == null || abTestType.Length == 0)
        {
            return true;
        }
        for (int i = 0; i < abTestType.Length; i++)
        {
            if (abTestType[i] == type)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Black text when doubled, white otherwise; every shown caller passes false.
    /// </summary>
    void SetTextColor(UnityEngine.UI.Text text1, UnityEngine.UI.Text text2, bool isDouble)
    {
        text1.color = isDouble ? blackColor : whiteColor;
        text2.color = isDouble ? blackColor : whiteColor;
    }

    /// <summary>
    /// Turns touch back on, which ShowActiviytDoubleUI and ExpandShop may have left off if the
    /// screen exits before their timers run.
    /// </summary>
    protected override void onExit()
    {
        base.onExit();
        GUIControl.setTouchEnabled(true, 30000);
    }

    protected override void onResize()
    {
        base.onResize();
    }

    /// <summary>
    /// In scene 3, or while winCount is 0, the cards play their exit animation through closeLater.
    /// Otherwise the cards are made transparent and the screen hides at once.
    /// </summary>
    void OnClose()
    {
        _model.top_ui.setActive(false);
        EventTracker.Instance().LogEvent("shop_exit");

        if (HGameC.scene.isSceneID(3) || Tripeaks.Utils.WinManager.Instance.winCount() == 0)
        {
            closeLater();
            return;
        }

        ResetAnimator();
        hide();
    }

    void ResetAnimator()
    {
        // Cell indexes are walked up to the scroll's child count; missing or inactive cells are
        // skipped.
        var count = _model.sScroll.transform.childCount;
        for (var i = 0; i < count; i++)
        {
            var grid = _model.sScroll.getGrid(i) as UIElement_shopGift;
            if (grid == null || !grid.gameObject.activeSelf) {
                continue;
            }
            
            SetCanvasGroupAlplaZero(grid.gift.gameObject);
            SetCanvasGroupAlplaZero(grid.gold_gold1.gameObject);
            SetCanvasGroupAlplaZero(grid.gold_gold2.gameObject);
        }
    }

    private void SetCanvasGroupAlplaZero(GameObject obj) {
        var canvasGroup = obj.GetComponent<CanvasGroup>();
        if (canvasGroup != null) {
            canvasGroup.alpha = 0;
        }
    }

    /// <summary>
    /// When the grid is not showing (first page), it hides at once. Otherwise active cells play
    /// animator value 2 from right to left, 50 ms apart, and the screen hides 50 ms per cell plus
    /// 250 ms later; 4 cells give 450 ms.
    /// </summary>
    void closeLater()
    {
        if (!_model.sScroll.gameObject.activeSelf)
        {
            hide();
            return;
        }
        var count = _model.sScroll.transform.childCount;
        var tempList = new List<UIElement_shopGift>(count);
        for (int index = count - 1; index >= 0; index--)
        {
            var grid = _model.sScroll.getGrid(index) as UIElement_shopGift;
            if (grid == null || !grid.gameObject.activeSelf)
            {
                continue;
            }
            tempList.Add(grid);
        }
        tempList.Sort((elemA, elemB) =>
        {
            // Sorts by x position, largest first; the difference is cast to int before it is
            // compared.
            return(int)(elemB.transform.localPosition.x - elemA.transform.localPosition.x);
        });

        for (int index = 0; index < tempList.Count; index++)
        {
            var element = tempList[index];
            element.transform.DOScaleX(1, 0.05f * index).OnComplete(() =>
            {
                Animator animator = null;
                // The exit animation goes to whichever sub-element is showing, checked as gift,
                // activity, no-ad, and otherwise gold1; gold2 also plays it when active.
                if (element.gift.gameObject.activeSelf) {
                    animator = element.gift.gameObject.GetComponent<Animator>();
                }
                else if (element.activity.gameObject.activeSelf) {
                    animator = element.activity.gameObject.GetComponent<Animator>();
                }
                else if (element.noad.gameObject.activeSelf) {
                    animator = element.noad.gameObject.GetComponent<Animator>();
                }
                else {
                    animator = element.gold_gold1.gameObject.GetComponent<Animator>();
                }
                animator.SetInteger("anim", 2);
                if (element.gold_gold2.gameObject.activeSelf)
                {
                    element.gold_gold2.gameObject.GetComponent<Animator>().SetInteger("anim", 2);
                }
            });
        }

        setTimeOut(hide, 50 * tempList.Count + 250);
    }

    /// <summary>
    /// Data for one grid cell or first-page slot: a primary product and an optional merged second
    /// product. PackType is copied from the primary at construction and does not follow later
    /// changes to _product in SortData.
    /// </summary>
    private class ProductClass
    {
        public GRmbShopStoreConfig _product;
        public GRmbShopStoreConfig _product2;
        public int PackType;

        public ProductClass(GRmbShopStoreConfig pro1, GRmbShopStoreConfig pro2)
        {
            _product = pro1;
            _product2 = pro2;
            PackType = _product.packType;
        }

        public ProductClass()
        {
        }
    }

    /// <summary>
    /// Subtype whose PackType is fixed at 5 and has no product set.
    /// </summary>
    private class ProductClass_BP : ProductClass
    {
        public ProductClass_BP()
        {
            this.PackType = 5;
        }
    }
}
