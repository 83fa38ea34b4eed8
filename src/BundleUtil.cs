/*
 * Keeps a lazily created singleton holding the active bundle list and a sorted list of end
 * timestamps. Init must run first: it stores the list, drops charge records of expired bundles and
 * collects the end times that still count down. The First* methods read only the bundle at index 0
 * and fall back to defaults when the list is null or empty. RemoveCharged and RemoveTimeout shrink
 * both lists, and the countdown list decides when the bundle entry is closed through CheckBundle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ShineEngine;
using TriPeaks.Global;
using Tripeaks.Framework.Utility;
using Tripeaks.Utils;
using Tripeaks.Utils.bean;

public class BundleUtil
{
    private static BundleUtil Ins;

    private List<BundleData> activeBundle;

    /// <summary>
    /// End times of bundles still counting down. Init sorts them ascending, so index 0 is always
    /// the soonest to end.
    /// </summary>
    private List<long> bundleTimes=new List<long>();

    public static BundleUtil Instance {
        get {
            return Ins ?? (Ins = new BundleUtil());
        }
    }

    /// <summary>
    /// The list is kept by reference, so later RemoveAll calls also change the caller's list. A
    /// null list throws in the foreach.
    /// </summary>
    public void Init(List<BundleData> bds)
    {
        activeBundle = bds;
        bundleTimes?.Clear();
        foreach (var b in activeBundle) {
            var left = b.endTime - TimeUtil.GetUtcTsl();
            var chargeList = HGameC.player.bundle.getHPartData().chargedManuBd;
            if (left > 0) {
                // A running type 2 bundle counts only while its id is not in the player's charged
                // list. A running type 1 bundle always counts, and any other type is never added.
                if (b.type == 2 && !chargeList.contains(b.id)) {
                    bundleTimes.Add(b.endTime);
                }else if (b.type == 1)
                {
                    bundleTimes.Add(b.endTime);
                }
            } else {
                // An expired bundle gets no countdown, and its charge record is removed instead.
                HGameC.player.bundle.RemoveChargedId(b.type,b.id);
            }
        }
        bundleTimes.Sort();
    }

    public SList<ItemData> firstBundleItems()
    {
        var items = new SList<ItemData>();
        if(activeBundle != null && activeBundle.Count > 0)
        {
            var bundle = activeBundle[0];
            var rewards = RewardConfig.get(bundle.rewardId);
            items = rewards.getShowItems();
        }
        return items;
    }

    public void BuyFirstBundle() {
        if(activeBundle != null && activeBundle.Count > 0)
        {
            var bundle = activeBundle[0];
            var left = bundle.endTime - TimeUtil.GetUtcTsl();
            if(left > 0)
            {
                if (bundle.isRealCoin)
                {
                    HGameC.purchase.Purchase(bundle.goodId,null,bundle.id, bundle.type, "", -1, -1,"shop");
                }
            }
            else
            {
                HGameUI.alert2.showAlert1("", GTextEnum.FunEvent_timeout, GTextEnum.Okay, () =>
                {
                    HGameUI.shop.hide();
                });
            }
        }
    }

    public string FirstBundleDiscount()
    {
        // Falls back to "$1.99" with no bundle. Otherwise it derives the pre-discount price and
        // truncates it to a whole number before adding .99. For example, a price of 4.99 at
        // discount 0.5 gives 9.98, which truncates to 9 and yields "$9.99".
        string price = "$1.99";
        if(activeBundle != null && activeBundle.Count > 0)
        {
            var bundle = activeBundle[0];
            var goodModel = GRmbShopConfig.getG(bundle.goodId);
            var discount = OsUtil.Disc(bundle);
            int originPrice = (int)(OsUtil.Price(goodModel.id) / (1f - discount));
            price = "$" + (originPrice + 0.99).ToString();
        }
        return price;
    }

    public int FirstBundleShopId()
    {
        var shopId = GGlobal.bundleShopFakeId;
        if(activeBundle != null && activeBundle.Count > 0)
        {
            var bundle = activeBundle[0];
            GRmbShopConfig.getG(bundle.goodId);
            shopId = bundle.goodId;
        }
        return shopId;
    }

    public string FirstBundleShopDiscount()
    {
        float discount = 0;
        if(activeBundle != null && activeBundle.Count > 0)
        {
            var bundle = activeBundle[0];
            var disPrice = OsUtil.Disc(bundle);
            // Expresses the discount as the percentage extra value over the paid price, rounded to
            // two places. A discount of 0.2 gives 1/0.8 - 1 = 0.25, which returns "25". A discount
            // of 0.5 returns "100", and with no bundle it returns "0".
            discount = (float)Math.Round(1f / (1f - disPrice) - 1f,2);
        }
        return (discount * 100f).ToString() ?? "";
    }

    public long FirstBundleCool()
    {
        long endTs = 0;
        if(activeBundle != null && activeBundle.Count > 0)
        {
            var bundle = activeBundle[0];
            GRmbShopConfig.getG(bundle.goodId);
            endTs = bundle.endTime;
        }
        return endTs;
    }
    
    /// <summary>
    /// Opens the gift pack UI only when function 77 is open, the gift-pack counter check is false,
    /// and both HaveValidBundle and the bundle counter check are true. The single &amp; evaluates
    /// both of those last two.
    /// </summary>
    public void OpenBundleWin()
    {
        var func = HGameC.player.func.isFunctionOpen(77);
        if (!func)
        {
            return;
        }

        if (HGameC.playerUtil.IsFirstOpenUi(ConstData.OpenGiftPackNum))
        {
            return;
        }
        
        var val = HGameC.playerUtil.IsFirstOpenUi(ConstData.OpenBundleNum);
        if (HaveValidBundle()& val)
        {
            HGameC.playerUtil.OpenGiftPackUI(77, false);
        }
    }

    public List<BundleData> ActiveBundle => activeBundle;

    public BundleData GetData(int id, int type)
    {
        return activeBundle?.Find(x => x.id == id && x.type == type);
    }

    /// <summary>
    /// Returns the soonest end time, or 0 when nothing is counting down.
    /// </summary>
    public long NextCountDown()
    {
        if (bundleTimes == null || bundleTimes.Count <= 0)
        {
            return 0;
        }

        return bundleTimes.First();
    }

    private void RemovePurchasedItem(int id, int type)
    {
        activeBundle?.RemoveAll(x => x.id == id && x.type == type);
    }

    public void RemoveCountDown()
    {
        if (bundleTimes.Count > 0)
        {
            bundleTimes.RemoveAt(0);
        }
    }

    /// <summary>
    /// Returns true when any stored end time is still in the future. It scans the whole list
    /// without stopping early.
    /// </summary>
    public bool HaveValidBundle()
    {
        var have = false;
        if (bundleTimes != null)
        {
            foreach (var bt in bundleTimes)
            {
                if (bt - TimeUtil.GetUtcTsl() > 0)
                {
                    have = true;
                }
            }
        }
        return have;
    }

    //检测首充是否已经全部结束
    public void CheckBundle()
    {
        if (!HaveValidBundle())
        {
            HGameC.scene.isSceneID(2, false);
        }
    }

    /// <summary>
    /// Drops index 0, the earliest end time, from the countdown list. Once that list is empty, it
    /// dispatches event 559 and runs CheckBundle.
    /// </summary>
    public void RemoveCharged(int id, int type)
    {
        var player = HGameC.player;
        player.bundle.RemoveChargedId(id , type);
        RemovePurchasedItem(id, type);
        RemoveCountDown();
        if (bundleTimes.Count == 0)
        {
            player.dispatch(559, null);
            CheckBundle();
        }
    }

    private void RemoveTimeout(int id, int type)
    {
        HGameC.player.bundle.RemoveChargedId(id , type);
        RemovePurchasedItem(id, type);
        RemoveCountDown();
    }

    /// <summary>
    /// Re-runs Init on the current list to rebuild the countdown times, so Init must already have
    /// been given a non-null list.
    /// </summary>
    public void SetBtnBeforeHide()
    {
        Init(activeBundle);
        HGameC.scene.isSceneID(2, false);
    }

    public void ClearBundleTimes()
    {
        bundleTimes?.Clear();
    }
}
