/*
 * Tracks degraded gift pack state per function id in _d.funcDataMap and decides which pack, if
 * any, can be shown now. GetGiftPackId scans every entry and skips packs that are already bought,
 * have no config, are fully shown or are still in cooldown; hasGift wraps it. ShowCompleteRequest
 * advances an entry's show index and sends it in a request. The log methods send analytics events
 * for opening, choosing a discount, buying and closing a pack.
 */
using Facebook.MiniJSON;
using GamePlus.Analysis;
using ShineEngine;
using UnityEngine;

public class DegradedGiftPackPart : PlayerBasePart
{
    public HPlayer hme;

    private DegradedGiftPackPartData _d;

    public override void setMe(Player player)
    {
        base.setMe(player);

        hme = (HPlayer)player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);

        _d = (DegradedGiftPackPartData)data;
    }

    public DegradedGiftPackPartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new DegradedGiftPackPartData();
    }

    public override void init()
    {
    }

    public override void dispose()
    {
    }

    public override void afterReadData()
    {
    }

    public override void construct()
    {
    }

    protected override void beforeMakeData()
    {
    }

    #region 保存结算者方法
    public override void onFunctionOpen(int id)
    {
    }

    public override void onFunctionClose(int id)
    {
    }
    #endregion 

    /// <summary>
    /// showIndex is raised before sending, so the request carries the new index; the function id
    /// must already be in funcDataMap.
    /// </summary>
    public void ShowCompleteRequest(int functionId)
    {
        DegradedGiftPackData data = _d.funcDataMap.get(functionId);
        data.showIndex++;
        ShowDegradedGiftPackCompleteRequest.create(functionId, data.showIndex).send();
    }

    public bool hasGift()
    {
        return GetGiftPackId() != -1;
    }

    /// <summary>
    /// When more than one entry qualifies, the one visited last wins; -1 means none qualifies.
    /// </summary>
    public int GetGiftPackId()
    {
        if (_d.funcDataMap == null || _d.funcDataMap.Count == 0)
        {
            return -1;
        }

        int giftPackId = -1;
        _d.funcDataMap.forEach((functionId, data) =>
        {
            // A showTime of -1 marks the pack as already bought.
            if (data.showTime == -1)
            {
                Ctrl.localLog("已经购买此礼包", functionId);
                return;
            }
            var conf = GDegradedGiftPackConfig.getG(data.id);
            if (conf == null)
            {
                Ctrl.localLog("没有降级礼包配置", data.id);
                return;
            }
            // Example: a pack with three rmbShopIDs is finished once showIndex reaches 2.
            if (data.showIndex >= conf.rmbShopIDs.Length - 1)
            {
                Ctrl.localLog("降级礼包已展示完", data.id);
                return;
            }
            // A showIndex of -1 means the pack has not been shown yet, so no cooldown applies, and
            // a showCD of -1 turns the cooldown off. showCD is in hours: a value of 2 blocks the
            // pack until 7,200,000 ms after showTime.
            if (data.showIndex != -1 && conf.showCD != -1)
            {
                long now = DateControl.getTimeMillis();
                long cd = conf.showCD * 60 * 60 * 1000;
                if (now < data.showTime + cd)
                {
                    Ctrl.localLog("降级礼包CD中", data.id);
                    return;
                }
            }
            giftPackId = data.id;
        });
        return giftPackId;
    }

    public DegradedGiftPackData GetGiftPackData(int functionId)
    {
        return _d.funcDataMap.get(functionId);
    }

    public void logDiscountChoose(int discountArr, int appear_num)
    {
        EventTracker.Instance().Add("discountArr", discountArr).Add("appear_num", appear_num).LogEvent("degradedGiftPack_discount_choose");
    }

    public void logDegradedGiftPackBuy(int appear_num, int pack_id, int goods_id)
    {
        EventTracker.Instance().Add("appear_num", appear_num).Add("pack_id", pack_id).Add("goods_id", goods_id).LogEvent("degradedGiftPack_buy");
    }

    public void logDegradedGiftPackClose(int appear_num, int goods_id)
    {
        EventTracker.Instance().Add("appear_num", appear_num).Add("goods_id", goods_id).LogEvent("degradedGiftPack_close");
    }

    public void logDegradedGiftPackOpen(int appear_num)
    {
        EventTracker.Instance().Add("appear_num", appear_num).LogEvent("degradedGiftPack_open");
    }
}
