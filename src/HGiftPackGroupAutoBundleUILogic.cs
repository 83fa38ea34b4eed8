/*
 * Runs the auto bundle page inside the gift pack group window. Each active bundle becomes one page
 * of a horizontal snap scroller, either by reusing a child already named for it or by loading and
 * configuring a new bundle prefab. BundleData supplies each page's border, prices, discount,
 * reward slots, countdown and buy button. A purchase result event removes the page of a bought
 * bundle. An interval polls the content until it has pages, and if it is still empty after a delay
 * an event is dispatched. Countdowns are collected per page and disposed on exit.
 */
using System.Collections.Generic;
using DG.Tweening;
using GamePlus;
using GamePlus.Analysis;
using GamePlus.utils;
using src.game.view.tool;
using ShineEngine;
using src.hotfix.component.Tripeaks.Utils;
using Tripeaks.Utils;
using Tripeaks.Utils.bean;
using Tripeaks.Utils.config;
using Tripeaks.Utils.Data;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI.Extensions;


/// <summary>
/// 【giftPackGroupAutoBundleUILogic】UI
/// </summary>
public class HGiftPackGroupAutoBundleUILogic : HGameUILogicBase
{
    public HPlayer hme = HGameC.player;
    private UIModel_giftPackGroupAutoBundleUILogic _model;
    public static HGiftPackGroupAutoBundleUILogic create()
    {
        var logic = new HGiftPackGroupAutoBundleUILogic();
        // 49 is passed to construct as this logic's id.
        logic.construct(49);
        return logic;
    }

    protected override UIModel createModel()
    {
        return _model = new UIModel_giftPackGroupAutoBundleUILogic();
    }

    protected override void initModelObject()
    {
        // 挂载到特定的预设脚本GameObject下
        _modelObject.transform.SetParent(HGameUI.giftPackGroup.getModel().autoBundle.transform, false);
        _modelObject.transform.localPosition = Vector3.zero;
        base.initModelObject();
    }

    protected override void init()
    {
        // Both run once here; onExit relies on the countdown list created in InitData.
        base.init();
        InitUi();
        InitData();
    }
    
    public void OnServerPurchased(object arg)
    {
        ChargeResultData resultData = (ChargeResultData) arg;
        // Invalid results are ignored, and only shop rows of type 1 or 2 remove a page.
        if (!resultData.isValid)
            return;
        GRmbShopConfig shopConfig = GRmbShopConfig.getG(resultData.goodId);
        if (shopConfig.type == 1 || shopConfig.type == 2)
        {
            // The name matches the bundle_{id}_{type} name given in onEnter; for example, unique
            // type 12 and good type 3 find bundle_12_3, and that page's sibling index is the page
            // removed from the scroller.
            var id = string.Format("bundle_{0}_{1}", resultData.unqueTypeId, resultData.goodType);
            if (controller != null && this.content != null)
            {
                var dataItem =  this.content.Find(id);
                if (dataItem != null)
                {
                    var index = dataItem.GetSiblingIndex();
                    controller.RemoveChild(index, out GameObject go);
                }
            }
        }
    }

    private Transform content;
    private HorizontalScrollSnap controller;
    private List<Animator> anims;
    private int animIndex;

    private void InitData()
    {
        anims = new List<Animator>(10);
        cowntDowns = new List<CowntDown>();
    }

    private void InitUi()
    {
        controller = _model.bundles.transform.GetComponent<HorizontalScrollSnap>();
        // Each page change restarts the content poll.
        controller.OnSelectionPageChangedEvent.AddListener(OnPage);
        //注册界面监听
        registPlayerEventListener(404, OnServerPurchased);
        // The scroller is sized to the real screen size from ImageMatch, so each page fills the
        // view.
        _model.bundles.transform.sizeDelta = new  Vector2(ImageMatch.realWidth, ImageMatch.realHeight);
    }

    public bool isClickBuy = false;
    private int currentPage = 0;
    
    private void OnPage(int curPage)
    {
        // The page is read back from the scroller rather than taken from the event argument.
        currentPage = controller.CurrentPage;
        _TerverIndex = setInterval(CheckContent, 50);
    }

    private int _timeIndex = -1;
    private int _TerverIndex = -1;

    protected override void hideOver()
    {
        base.hideOver();
        if (this._timeIndex != -1)
        {
            this.clearInterval(this._timeIndex);
            this._timeIndex = -1;
        }
    }

    protected override void dispose()
    {
        base.dispose();
        currentPage = 0;
    }
    
    protected override void onEnter()
    {
        base.onEnter();
        this.content = _model.bundles_Content.transform;
        isClickBuy = false;
        // CheckBundle runs first so that ActiveBundle is current before the pages are built.
        BundleUtil.Instance.CheckBundle();
        var bundles = BundleUtil.Instance.ActiveBundle;
        for (int i = 0; i < bundles.Count; i++)
        {
            BundleData data = bundles[i];
            string name = string.Format("bundle_{0}_{1}", data.id, data.type);
            FbEventLog.Instance.log_view_content(data.goodId);
            // A page left from an earlier opening is reset and refreshed in place; its reward
            // slots are not filled again.
            if (content.Find(name) != null)
            {
                ReSetStatus();
                SetBundleUi(content.Find(name), data);
            }
            else
            {
                // The prefab loads asynchronously, so new pages join the scroller after onEnter
                // returns; each callback uses the name and data captured in its own loop pass.
                ShineEngine.LoadControl.loadOne("prefabs/ui/bundle.prefab",()=>
                {
                    GameObject obj = ShineEngine.LoadControl.getAsset("prefabs/ui/bundle.prefab");
                    obj.name = name;
                    obj.transform.localScale = new Vector3(1, 1, 1);
                    obj.transform.localPosition = new Vector3(0, 0, 0);
                    SetBundleUi(obj.transform, data);
                    SetBundleItems(obj.transform, data);
                    controller.AddChild(obj);
                });
            }
        }
        
        EventTracker.Instance().LogEvent("bundle_in");
        // The arrow buttons show only when there is more than one bundle.
        _model.Button_left.setActive(bundles.Count > 1);
        _model.Button_right.setActive(bundles.Count > 1);
        // CheckContent polls every 50 until pages exist, and CheckNullContent checks once after
        // 1000 whether any page has arrived.
        _TerverIndex = setInterval(CheckContent, 50);
        setTimeOut(CheckNullContent, 1000);
        HGameC.playerUtil.RefDailyInfo(ConstData.OpenBundleNum);
        HGameC.playerUtil.EnterFunction((int)FunctionBundle.AutoBundle);
    }

    private void CheckNullContent()
    {
        // A null content counts as empty as well.
        if (content == null || content.childCount == 0)
        {
            //当补充逻辑无法正常打开时关闭界面，并且不弹框
            me.dispatch(559,null);
        }
    }

    private void ReSetStatus()
    {
        foreach (Animator animator in anims)
        {
            animator.enabled = false;
            animator.transform.localScale = new  Vector3(0,0,0);
        }
    }

    private void CheckContent(int passTime)
    {
        if (content != null && content.childCount > 0)
        {
            // The poll is cleared only for a positive handle, and the handle value is kept.
            if (_TerverIndex > 0)
                this.clearInterval(_TerverIndex);
        }
    }

    private void SetBundleItems(Transform root, BundleData data)
    {
        SList<ItemData> items;
        // Real-money bundles use their own reward id; gold bundles use the reward of their coin
        // shop row.
        if (data.isRealCoin)
        {
            items = RewardConfig.get(data.rewardId).getShowItems();
        }
        else
        {
            items = RewardConfig.get(GCoinShopConfig.getG(data.coinShopId).rewardID).getShowItems();
        }
        Transform itemRoot = root.Find("item_root");
        int index = 0;
        // Slots are filled in order across the groups under item_root. With two groups of three
        // slots and four items, the first group fills, one slot of the second fills, and the other
        // two are hidden.
        for (int i = 0; i < itemRoot.childCount; i++)
        {
            Transform parentT = itemRoot.GetChild(i);
            for (int j = 0; j < parentT.childCount; j++)
            {
                var itemObj = parentT.GetChild(j).gameObject;
                if (index < items.size())
                {
                    UIElement_bundleItem bundleItem = new UIElement_bundleItem();
                    bundleItem.init(itemObj);
                    int id = items[index].id;
                    GItemConfig itemConfig = GItemConfig.getG(id);
                    ItemCommonShowTool itemTool = new ItemCommonShowTool(bundleItem.itemCommon2);
                    // The shown count is the item count times the coefficient for that id; for
                    // example, 5 × 2 gives 10.
                    int neededNum = hme.bundle.getNumCoefficient(id) * items[index].num;
                    itemTool.itemData(me.bag.createItem(itemConfig.id, neededNum));
                    bundleItem.Text_num.setString("");
                    index++;
                }
                else
                {
                    itemObj.SetActive(false);
                }
            }
        }
    }

    private void SetBundleUi(Transform root, BundleData data)
    {
        root.Find("Image_title").gameObject.SetActive(false);
        root.Find("Button_close").GetComponent<UnityEngine.UI.Button>().gameObject.SetActive(false);
        // The border follows the payment type: border for real money, border_gold for gold. The
        // same choice switches the two currency icons on the button.
        root.Find("border").gameObject.SetActive(data.isRealCoin);
        root.Find("border_gold").gameObject.SetActive(!data.isRealCoin);
        UnityEngine.UI.Text timeText = root.Find("time_root/timeText").GetComponent<UnityEngine.UI.Text>();
        CowntDown cowntDown = new CowntDown();
        // Each call adds one countdown to cowntDowns, and onExit disposes it.
        cowntDown.SetTimeIntervel(timeText, data.endTime);
        cowntDowns.Add(cowntDown);
        Transform buttonRoot = root.Find("button/Button");
        UnityEngine.UI.Button button = buttonRoot.GetComponent<UnityEngine.UI.Button>();
        // Listeners are cleared before adding, so a reused page buys only with the latest data.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(() => BuyBundle(data));
        UnityEngine.UI.Text beforeDiscountText = buttonRoot.Find("Text_before").GetComponent<UnityEngine.UI.Text>();
        UnityEngine.UI.Text priceText = buttonRoot.Find("Text_new").GetComponent<UnityEngine.UI.Text>();
        UnityEngine.UI.Text discountText = buttonRoot.Find("star/Text_sale").GetComponent<UnityEngine.UI.Text>();
        GameObject iamgeGold = buttonRoot.Find("Image_gold").gameObject;
        GameObject iamgeGold2 = buttonRoot.Find("Image_gold2").gameObject;
        iamgeGold.SetActive(data.isRealCoin);
        iamgeGold2.SetActive(!data.isRealCoin);
        GRmbShopConfig good = GRmbShopConfig.getG(data.goodId);
        float tip = OsUtil.Disc(data);
        // tip is the discount fraction, and the shown value is the markup over the sale price. Tip
        // 0.2 gives 1/0.8 - 1 = 0.25, shown as 25; tip 0.5 shows 100.
        float discount =  (float) System.Math.Round(1f / (1f - tip) - 1f, 2); ;
        discountText.text = discount * 100+"";
        if (data.isRealCoin)
        {
            float os_price = OsUtil.Price(good.id);
            // The before price is the sale price divided by (1 - tip), truncated, then 0.99 is
            // added. A price of 9.99 with tip 0.5 gives 19.98, truncated to 19 and shown as 19.99.
            int before = (int) (os_price / (1f - tip));
            beforeDiscountText.text = before + 0.99 + "";
            priceText.text = os_price + "";
        }
        else
        {
            long sell = GCoinShopConfig.getG(data.coinShopId).costCurrency[1];
            // For gold bundles costCurrency[1] is the price; 800 with tip 0.2 shows 1000 as the
            // before price.
            long before =(long) (sell / (1f - tip));
            beforeDiscountText.text = before + "";
            priceText.text = sell + "";
        }
    }
    
    private void BuyBundle(BundleData data)
    {
        // When offline the method returns before the event log and before isClickBuy is set.
        if (!hme.hsystem.checkOnline())
            return;
        EventTracker.Instance().Add("Id", data.id + "").LogEvent("bundle_start_buy");
        if (data.isRealCoin)
        {
            // Real-money bundles go through the platform purchase with the bundle id, the type and
            // the AutoBundle function id.
            HGameC.purchase.Purchase(data.goodId, null,data.id, data.type,"",-1,-1,string.Format("{0}",(int) FunctionBundle.AutoBundle));
        }
        else
        {
            GCoinShopConfig coinShopConfig = GCoinShopConfig.getG(data.coinShopId);
            // Gold bundles need at least costCurrency[1] of currency 1. When that holds,
            // curBuyBundle is recorded, the buy request is sent and the spend is logged; otherwise
            // the shop opens.
            if (HGameC.player.hrole.hasCurrency(1, coinShopConfig.costCurrency[1]))
            {
                TriPeaks.UI.PlayerUtil.curBuyBundle = data.id;
                BuyShopItemArgsRequest.create(7, data.coinShopId,data.id,-1).send();
                GamePlusLog.Instance.GpLogGoldSpend("gold_buy_prop", coinShopConfig.costCurrency[1], coinShopConfig.id.ToString(), "Bundle");
            }
            else
            {
                HGameUI.shop.Open();
            }
        }

        // isClickBuy is set on every online press, including the one that opens the shop.
        isClickBuy = true;
    }
    
    private List<CowntDown> cowntDowns ;
    
    // 开始隐藏（此时播放关闭动画，当关闭动画播放完后，会自动调用dispose）
    protected override void onExit()
    {
        base.onExit();
        // Stops the content poll if it is still running and disposes every page countdown; the
        // pages stay in the content for the next onEnter to reuse.
        if (_TerverIndex > 0)
        {
            this.clearInterval(_TerverIndex);
        }
        foreach (var item in cowntDowns)
        {
            item.dispose();
        }
        cowntDowns.Clear();
    }

    protected override void onResize()
    {
        base.onResize();
    }
}
