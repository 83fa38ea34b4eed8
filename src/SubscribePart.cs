/*
 * Keeps the player's subscription records, keyed by shop good id, and reacts to subscription
 * results sent by the server. A result comes in through BuyRefSubInfo or refSubInfo, which merges
 * it into the stored record with refOrSaveVip. It then refreshes role skins and ad state, shows
 * purchase rewards, logs paid purchases and signals the mail buttons. The query methods compare
 * the same vips map with the current clock to decide whether a good is active, expired or was ever
 * bought. rewardedId holds the goods whose reward was taken today and is emptied by onZoneDaily.
 * Reward claims and restores are sent to the server as requests instead of being granted here.
 */
using System;
using System.Collections.Generic;
using Facebook.MiniJSON;
using GamePlus.Analysis;
using GamePlus.manager;
using ShineEngine;
using Tripeaks.Utils;
using TriPeaks.Global;
using UnityEngine;

/// <summary>
/// 订阅部分 
/// 原数据类：SubscribePartData
/// </summary>
public class SubscribePart:PlayerBasePart
{
    /** 主角色 */
    public HPlayer hme;
    
    /** 数据 */
    private SubscribePartData _d;
    /// <summary>
    /// Notice texts collected by PopNotice; the list is created on its first use there.
    /// </summary>
    private SList<string> tipsList;

    /// <summary>
    /// Buffer reused by GetVipStatus and cleared before each fill, so the JSON only shows the
    /// current vips.
    /// </summary>
    private Dictionary<string,bool> vipStatus = new Dictionary<string,bool>();
    
    public override void setMe(Player player)
    {
        base.setMe(player);

        // Keeps a typed reference whose hrole, store, hsystem and dispatch are used below, so
        // setMe has to run before those methods.
        hme=(HPlayer)player;
    }
    
    public override void setData(BaseData data)
    {
        base.setData(data);

        // Every query below reads _d.vips or _d.rewardedId without a null check, so setData has to
        // run first.
        _d=(SubscribePartData)data;
    }
    
    public SubscribePartData getHPartData()
    {
        return _d;
    }
    
    protected override BaseData createPartData()
    {
        return new SubscribePartData();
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
    
    //刷数据前置
    protected override void beforeMakeData()
    {
    
    }

    public override void onFunctionOpen(int id)
    {
        
    }

    public override void onFunctionClose(int id)
    {
        
    }

    public void onZoneDaily()
    {
        // Emptying the day's claimed list lets canCltReward allow one reward per active good
        // again, after which the VIP data is checked again.
        _d.rewardedId.clear();
        HGameC.playerUtil.CheckVipData();
    }

    public override void onDaily()
    {
        base.onDaily();
    }


    /** 发送恢复订阅 */
    public void SendRestore(string originId)
    {

        // goodId stays 0 when no stored record has this originId. The loop does not break, so with
        // several matches the last one visited wins.
        int goodId = 0;
        foreach (SubscribeData item in _d.vips)
        {
            if (originId.Equals(item.originId))
            {
                goodId = item.goodId;
            }
        }

        Debug.LogWarning("开始恢复订阅 "+ originId);
        RestoreSubRequest.create(originId,goodId).send();
    }

    /** 购买后刷新订阅信息（只有订阅项目购买数据会返回subscribeInfo） */
    public void BuyRefSubInfo(ChargeResultData data)
    {
        // Only valid charges of goods configured as Subscribe reach refSubInfo, because only those
        // carry subscribeInfo.
        if (!data.isValid)
        {
            return;
        }

        if (GRmbShopConfig.getG(data.goodId).type != RmbShopType.Subscribe)
        {
            return;
        }
        
        SubscribeResultData resultData = data.subscribeInfo;
        refSubInfo(resultData);
    }

    /** 刷新订阅信息 */
    public void refSubInfo(SubscribeResultData resultData)
    {
        // refOrSaveVip runs first so that the skin unlock, ad state, rewards and purchase log
        // below all read the updated record.
        Debug.LogWarning("接收到订阅刷新 \n "+ resultData.toDataString());
        
        //刷新或覆盖当前VIP信息 
        refOrSaveVip(resultData);

        //通知角色解锁豪华版头像 
        hme.hrole.refreshUnlockRoleSkin();
        
        //派发事件 刷新广告状态
        hme.dispatch(GameEventType2.Ads_refer);
        
        //展示奖励
        this.ShowCltRewards(resultData);

        //记录购买记录（非试用期、非续订、非退款）
        LogVipBuy(resultData);
        
        //派发事件 刷新邮箱订阅奖励按钮状态
        hme.dispatch(GameEventType2.MailActive_refer);
    }
    
    /** 保存或刷新VIP信息 */
    void refOrSaveVip(SubscribeResultData resultData)
    {
        // An existing record is changed in place so the object in the map stays the same; a new
        // record is only put into the map after all its fields are copied.
        SubscribeData vip;
        if (_d.vips.contains(resultData.goodId))
        {
            vip = _d.vips.get(resultData.goodId);
        }
        else
        {
            vip = new SubscribeData();
        }

        vip.isTrialPeriod = resultData.isTrialPeriod;
        vip.isRefund = resultData.isRefund;
        vip.isTransfer = resultData.isTransfer;
        vip.expiresDate = resultData.expiresDate;
        vip.purchaseDate = resultData.purchaseDate;
        vip.cltTime = resultData.cltTime;
        vip.cltNum = resultData.cltNum;

        vip.autoRenewStatus = resultData.autoRenewStatus;
        vip.originId = resultData.originId;
        vip.refreshType = resultData.refreshType;
        vip.goodId = resultData.goodId;
        
        if (!_d.vips.contains(resultData.goodId))
        {
            _d.vips.put(resultData.goodId, vip);
        }

        //如果是今天领取的，就记录一下
        if (TimeUtils.isSameDay(DateControl.getTimeMillis(), resultData.cltTime))
        {
            // A cltTime on the same day as now means today's claim already happened, so the good
            // is marked as claimed and canCltReward will refuse it.
            _d.rewardedId.add(resultData.goodId);
        }
        
    }
    
    /** 收到订阅提醒消息提示 */
    private void PopNotice(SubscribeResultData resultData)
    {
        int type = resultData.refreshType;
        if (type == SubscribeType.Purchase || type== SubscribeType.Refresh_IAP ||  type  == SubscribeType.Refresh_Consume )
        {
            //插入结算的情况下就不发提示了
            return;
        }

        if (tipsList == null)
        {
            tipsList = new  SList<string>();
        }
        
        // The text is built by overwriting: active gives renew, then expired, then refund. The
        // Lock/UnLock switch, the second switch and finally isTransfer each replace it, so the
        // last rule that matches wins. For example, a refunded result of type Cancel ends with the
        // cancel text, and any result with isTransfer ends with the transfer text.
        string noticeText="";
        string link = "";
     
        
        // 是订阅玩家的一些状态化的text(暂时不考虑 transfer和refund 已经初始化的状态)
        if ( isSubActive2( resultData.goodId) )
        {
            noticeText =  GTextEnum.Sub_renew;
        }
        if (isExpire(resultData.goodId))
        {
            noticeText = GTextEnum.Sub_expire;
        }
        if (resultData.isRefund)
        {
            noticeText = GTextEnum.Sub_refund;
        }

        switch (type)
        {
            case SubscribeType.Lock:
                // 如果状态是lock 要矫正文本为soon  覆盖上面isSubActive
                noticeText = GTextEnum.Sub_renew;
                break;
            case SubscribeType.UnLock:
                noticeText = GTextEnum.Sub_change_status;
                break;
            
        }

        switch( type)
        {
            case SubscribeType.Recovered:
            case SubscribeType.Restart:
                //"Your subscription is active, thanks of your patience!
                noticeText = GTextEnum.Sub_recorver;
                // Only Recovered, Restart, Cancel, OnHold, GracePeriod and Paused get a store
                // link, which is opened when OK is pressed.
                link = subJumpUrl(resultData.goodId);
                break;
            case SubscribeType.Renewed:
                //settle
                noticeText = GTextEnum.Sub_renew;
                break;
            case SubscribeType.Cancel:
                noticeText = GTextEnum.Sub_cancel;
                link = subJumpUrl(resultData.goodId);
                // You have cancelled your subscription of Spider Solitaire Free.
                // Your subscription is still active until XXXX, you will be billed for next month. 
                break;
            case SubscribeType.OnHold:
                //There is a problem with your payment method, please go to Google to update it.
                noticeText = GTextEnum.Sub_hold;
                link = subJumpUrl(resultData.goodId);
                break;
            case SubscribeType.GracePeriod:
                //There is a problem with your payment method, you still have XX days to update it.
                noticeText = GTextEnum.Sub_grace;
                link = subJumpUrl(resultData.goodId);
                break;
            case SubscribeType.Deferred:
                noticeText = GTextEnum.Sub_deffer;
                break;
            case SubscribeType.Revoked:
                //settle
                noticeText = GTextEnum.Sub_revoke;
                break;
            case SubscribeType.Expire:
                // Your Premium subscription expired, upgrade now to re-enjoy game experience!
                noticeText = GTextEnum.Sub_expire;
                break;
            case SubscribeType.Paused:
                noticeText = GTextEnum.Sub_pause;
                link = subJumpUrl(resultData.goodId);
                break;
        }
        
        if (resultData.isTransfer)
        {
            noticeText = GTextEnum.Sub_transfer;
        }
        
        // An empty text means no rule matched, so no alert is shown.
        if ("".Equals(noticeText))
        {
            return;
        }
        //如果是个没买过的玩家在这里处理订阅过期这件事 
        if (!isSubscribedBefore(resultData.goodId))
        {
            // Goods never bought, with dates of 1 or less, get no notice even when they are
            // reported as expired.
            return;
        }
        
        tipsList.add(noticeText);
        
        // The ads VIP good is labelled gold and every other good silver.
        string info = (resultData.goodId == GGlobal.adsVipId ? "gold vip" : "silver vip") +" "+ noticeText;
        
        HGameUI.alert2.showAlert("",info, GTextEnum.Ok,1,() =>
        {
            Debug.LogWarning("点击了ok");
            if (!"".Equals(link))
            {
                Application.OpenURL(link);
            }
        },null);

        // The tracking event carries the whole part data string as well as the notice and its
        // type.
        EventTracker.Instance().Add("info",noticeText).Add("desc",_d.toDataString()).Add("notifyType",type).Add("gooId",resultData.goodId).LogEvent("vip_info_alert");
    }

    private string subJumpUrl(int goodId)
    {
        // While the good is active, the link opens that good's own subscription page in the Play
        // Store, using its charge code as the sku. Otherwise it opens the store's general
        // subscriptions page.
        if (isSubActive2(goodId))
        {
            return string.Format("https://play.google.com/store/account/subscriptions?sku={0}&package={1}", OsUtil.ChargeCode(goodId), "com.island.card");
        }

        return "http://play.google.com/store/account/subscriptions";
    }
    
    /** 记录订阅购买 */
    public void LogVipBuy(SubscribeResultData resultData)
    {
        //不是订阅类玩家 不记录
        if (!isSubscribedBefore(resultData.goodId))
        {
            Debug.LogWarning("不是订阅玩家,不记录订阅购买日志");
            return;
        }
        
        //没有付钱的情况不记录日志
        if (!resultData.isPay)
        {
            Debug.LogWarning("没有付钱的订阅通知,不记录");
            return;
        }
        
        // The store part's latest charge time is set before the throttle below, so it is updated
        // by every paid notice for a subscribed good.
        hme.store.getHPartData().latestChargeTime = DateControl.getTimeMillis();

        // The saved key is per good, so each good has its own throttle.
        string time = string.Format("vip_charge_time_{0}",resultData.goodId);
        
    
        //24小时内，只记录第一次订阅
        if (TimeUtils.getDisBetweenDay(HGameC.playerSave.getStringLong(time),DateControl.getTimeMillis()) > 1)
        {
            // Purchase events fire only when the day distance from the saved time is above 1. A
            // second paid notice within that span logs nothing, and the saved time is only renewed
            // when the events fire.
            HGameC.playerSave.setStringLong(time,DateControl.getTimeMillis());
            
            //添加购买记录
            SdkMnager.valdazoSup.LogEventPurchase(resultData.goodId, resultData.isTester, resultData.isTrialPeriod, "");
            
            HGameC.player.store.LogThinkDataAF(resultData.goodId, resultData.isTester, resultData.isTrialPeriod,resultData.originId);
        }
        
    }

    
    /** 展示订阅奖励 */
    private void ShowCltRewards(SubscribeResultData resultData)
    {
        // Only Purchase and Refresh_Consume show rewards. Each Show helper returns unless the good
        // equals its own configured id.
        int type = resultData.refreshType;
        //刷新之后展示奖励-目前刷新完成不领取奖励
        if (type == SubscribeType.Purchase || type == SubscribeType.Refresh_Consume )
        {
            //GO高级版
            ShowAdsVipReward(resultData.goodId);
            //GO初级版
            ShowSliverVipReward(resultData.goodId);
            //梦想VIP
            ShowDreamClubReward(resultData.goodId);
            
            //当前商品加入今日已领取的列表
            _d.rewardedId.add(resultData.goodId);
            
            // buy_vip is logged for real purchases only, while vip_reward is logged for both
            // kinds.
            if (type == SubscribeType.Purchase)
            {
                EventTracker.Instance().Add("goodId", resultData.goodId).LogEvent("buy_vip");
            }
            
            EventTracker.Instance().Add("goodId", resultData.goodId).LogEvent("vip_reward");
        }
    }

    /** 展示ADS会员奖励 */
    static void ShowAdsVipReward(int goodId)
    {
        if (goodId != GGlobal.adsVipId)
        {
            return;
        }

        // The items shown come from the reward config linked to the good in the shop config.
        RewardConfig cfg = RewardConfig.get(GRmbShopConfig.getG(GGlobal.adsVipId).rewardID);
           
        HGameUI.awesomeItem.Open2(true,cfg.getShowItems(),goodId);
    }

    /** 展示初级会员奖励 */
    static void ShowSliverVipReward(int goodId)
    {
        if (goodId != GGlobal.silverVipId)
        {
            return;
        }

        RewardConfig cfg = RewardConfig.get(GRmbShopConfig.getG(GGlobal.silverVipId).rewardID);
        
        HGameUI.awesomeItem.Open2(true,cfg.getShowItems(),goodId);
    }

    /** 展示梦想会员相关功能的解锁 */
    static void ShowDreamClubReward(int goodId)
    {
        if (goodId != GGlobal.dreamClubVipId)
        {
            return;
        }
        // The dream club shows no popup; it only stores a saved flag.
        HGameC.playerSave.setBool(ConstData.SubscribeSpin,true);
    }

    
    /** 领取订阅奖励 */
    public void GetSubReward(int goodId)
    {
        // These are local checks only; the reward itself is granted by the server's reply to the
        // request.
        if (!canCltReward(goodId))
        {
            return;
        }

        //发送领奖协议
        GetSubRewardRequest.create(goodId).send();
    }

    /** 检测是否可以领取奖励 */
    bool canCltReward(int goodId)
    {
        //离线状态无法领取 
        if (!hme.hsystem.checkOnline(false))
        {
            // The checks run in this order: online, ever subscribed, active, not claimed today.
            // The first one that fails logs and returns false.
            Debug.LogWarning(string.Format("{0} 离线状态不可以领取奖励",goodId));
            return false;
        }
        
        //没有订阅过的玩家不能领取奖励
        if (!isSubscribedBefore(goodId))
        {
            Debug.LogWarning(string.Format("{0} 没有订阅过的玩家不可以领取奖励",goodId));
            return false;
        }
        
        //已过期的VIP不能领取奖励
        if (!isSubActive(goodId))
        {
            Debug.LogWarning(string.Format("{0} 订阅已失效不可以领取奖励",goodId));
            return false;
        }
        
        //已经领取过的奖励也不要再领取了
        if (_d.rewardedId.contains(goodId))
        {
            Debug.LogWarning(string.Format("{0} 今天的奖励已经领取过",goodId));
            return false;
        }

        return true;
    }


    /** 检测此商品的订阅是否激活中 */
    public bool isSubActive(int goodId)
    {
        SubscribeData vip = _d.vips.get(goodId);
        if (vip == null)
        {
            Ctrl.print(goodId+" 不存在的订阅");
            return false;
        }

        // Active means not refunded, not transferred, and an expiry that is not before now. A
        // cancelled auto-renew is only logged. For example, an expiry one hour ahead with
        // autoRenewStatus false still counts as active.
        bool expire  = vip.expiresDate < DateControl.getCurrentTimeMillis();
        if (expire)
        {
            Ctrl.print(goodId+" 已过期");
        } 
        if (vip.isRefund)
        {
            Ctrl.print(goodId+" 已退款");
        }
        if (vip.isTransfer)
        {
            Ctrl.print(goodId+" 已被转移");
        }
        if (!vip.autoRenewStatus)
        {
            Ctrl.print(goodId+" 已取消续订");
        }
        
        //续订时段内
        bool result = !vip.isRefund && !vip.isTransfer && !expire;

        // Side effects: every inactive check clears the role's skin cache and refreshes the
        // subscribe reward red point, so isSubActive2 is the one used inside loops.
        if (!result)
        {
            //皮肤均过期 清除皮肤缓存
            hme.hrole.clearSkinCache();
            //如果找到发现过期 刷新一下红点
            GameC.redPoint.refreshOne(RedPointType.SubscribeReward);
        }
        
        Ctrl.print(goodId+" 订阅的激活状态 "+result);
        return result;
    }

    public void RefreshVip()
    {
        //避免连续两个方法 包括此方法的回调或者跳转方法均会触发刷新， 5次进入大厅才检查一次 
        if (HGameC.playerUtil.enterHallNum % 5 != 1)
        {
            // Only hall entry counts 1, 6, 11 and so on pass; every other count logs and returns.
            Debug.LogWarning(string.Format("普通玩家进入大厅次数 {0}",HGameC.playerUtil.enterHallNum));
            return;
        }

        //备案需求 验证是否需要刷新 每一次本地通知刷新完客户端进入大厅都会进来一次
        foreach (SubscribeData vip in _d.vips)
        {
            // A status refresh request is sent for each good bought before, while the part's
            // expiresDate is in the past.
            if (_d.expiresDate < DateControl.getCurrentTimeMillis() && isSubscribedBefore(vip.goodId))
            {
                Ctrl.print("已过期,尝试刷新订单");
                RefSubStatusRequest.create(vip.goodId).send();
            }
        }
    }

    bool isSubscribedBefore(int goodId)
    {
        SubscribeData vip = _d.vips.get(goodId);
        if (vip == null)
        {
            return false;
        }

        // Dates of 1 or less count as unset, so a record made from a result with empty dates does
        // not count as subscribed.
        return vip.expiresDate > 1 && vip.purchaseDate > 1;
    }
    
    /** 检测此商品的订阅是否激活中 （不检索是否试用）*/
    public bool isSubActive2(int goodId)
    {
        SubscribeData vip = _d.vips.get(goodId);
        if (vip == null)
        {
            return false;
        }

        // Same rule as isSubActive, with no logging and no skin or red point side effects.
        bool expire  = vip.expiresDate < DateControl.getCurrentTimeMillis();
        
        //续订时段内
        return !vip.isRefund && !vip.isTransfer && !expire;
    }
    
    /** 只要有一个订阅项目还处于生效中状态,就算生效订阅 */
    public bool isSubActive()
    {
        // Returns true as soon as any one good is active; with no records it returns false.
        foreach (SubscribeData vip in _d.vips)
        {
            if (isSubActive2(vip.goodId))
            {
                return true;
            }
        }

        return false;
    }

    public  bool isExpire(int goodId)
    {
        // A missing record counts as not expired. Refund and transfer are ignored here.
        SubscribeData vip = _d.vips.get(goodId);
        if (vip == null)
        {
            return false;
        }
        
        return vip.expiresDate < DateControl.getCurrentTimeMillis();
    }

    /** 获取订阅会员订阅时间 */
    public int GetSubTime()
    {
        // Takes the latest expiry among active goods and returns the milliseconds left, capped at
        // int.MaxValue and never below 0. For example, 30 days ahead is 2,592,000,000 ms, which is
        // above 2,147,483,647, so the cap applies.
        long maxTime = 0;
        foreach (SubscribeData vip in _d.vips)
        {
            if (!isSubActive2(vip.goodId))
            {
                continue;
            }

            if (vip.expiresDate > maxTime)
            {
                maxTime = vip.expiresDate;
            }
        }

        // With no active good maxTime stays 0, so the result is 0.
        if (maxTime < 1)
        {
            return 0;
        }

        int time = (int) Math.Min(maxTime - DateControl.getCurrentTimeMillis(), (long) int.MaxValue);
        
        return time< 0 ? 0 : time;
    }

    /** 获取储存客户端保存的订阅状态 */
    public String GetVipStatus()
    {
        vipStatus.Clear();
        foreach (SubscribeData vip in _d.vips)
        {
            // Each good id as a string maps to its isSubActive2 result, and MiniJSON turns the map
            // into an object such as {"5":true}.
            vipStatus.Add(vip.goodId.ToString()??"", isSubActive2(vip.goodId));
        }
        return Json.Serialize(vipStatus);
    }

    /** 点击了恢复领取 */
    public void Restore()
    {
        Debug.Log("onRestore");
    }


    public bool isVipActive(int goodId)
    {
        bool sys = HGameC.player.hfunc.isFunctionOpen(FunctionType.DreamClub);
        // The single & evaluates both sides. The result is true only for the dream club good while
        // the DreamClub function is open, whatever the stored record says.
        return goodId == GGlobal.dreamClubVipId & sys;
    }
}
