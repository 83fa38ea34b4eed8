/*
 * Runs in-app purchases from start to server confirmation. InitPurchase registers consumable
 * products from the shop config with the Unity IAP builder. Purchase checks that the player is
 * online and has no unfinished cached order, then hands the product to PurchaseSup, whose result
 * comes back to PurchaseResult through the delegate set in init. A successful result is filled in,
 * saved locally as an unfinished order, split into receipt segments and sent to the server with a
 * timeout. CancelTimeout and FinishOrder then clear the timer and the local record.
 * isServerPurchasing, the timer handle and the static result callback are shared across these
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Assets.GamePlus.control;
using Assets.GamePlus.game.tri;
using Assets.GamePlus.utils;
using GamePlus.Analysis;
using GamePlus.bean;
using GamePlus.manager;
using GamePlus.utils;
using ShineEngine;
using Tripeaks.Framework.Utility;
using Tripeaks.Utils;
using Tripeaks.Utils.bean;
using TriPeaks.UI;
using UnityEngine;
using UnityEngine.Experimental.PlayerLoop;
using UnityEngine.Purchasing;
using Application = UnityEngine.Application;
using Debug = UnityEngine.Debug;
using PurchaseSup = GamePlus.manager.SdkMnager.PurchaseSup;

namespace hotfix
{
    public class HPurchaseControl : src.game.control.GPurchaseControl
    {
        /// <summary>
        /// True from a successful SDK result until CancelTimeout or PopTimeout resets it;
        /// LoopCheckOrder refuses to resend cached orders while it is set.
        /// </summary>
        public bool isServerPurchasing = false;
        private Dictionary<string, string> ChargeParams = new Dictionary<string, string>(10);
        /// <summary>
        /// Handle of the server-response timer from TimeDriver; -1 means no timer is armed.
        /// </summary>
        private int _purchaseTimeIndex = -1;
        /// <summary>
        /// Time in seconds from DateControl of the most recent receipt send.
        /// </summary>
        public long sendOrderTime = 0;
        /// <summary>
        /// Caller's callback from the last Purchase call; it is static, so a newer Purchase call
        /// replaces it before the older result arrives.
        /// </summary>
        private static Action<ChargeResult> SdkChargeRrsult;
        /// <summary>
        /// Set when Purchase hands a product to the SDK and cleared as soon as any SDK result
        /// arrives.
        /// </summary>
        private static bool chargeInProgress;

        /// <summary>
        /// Must run before any purchase or restore, since SDK results only reach this class through
        /// these two delegates.
        /// </summary>
        public override void init()
        {
            PurchaseSup.PurResult = PurchaseResult;
            PurchaseSup.RestoreResult = RestorePurchase;
        }

        /// <summary>
        /// SDK callback for one purchase. It fills the result from the locally stored ChargeInfo,
        /// falling back to the player's store data, and returns without further handling if neither
        /// has it. Then it notifies the caller and shows any failure popup. A successful result is
        /// kept as an unfinished order and its receipt is sent to the server.
        /// </summary>
        private void PurchaseResult(ChargeResult chargeResult)
        {
            HGameC.player.dispatch(658, chargeResult);
            chargeInProgress = false;
            ChargeInfo chargeInfo = StoreUtil.GetChargeInfo(chargeResult.ProductId);
            if (chargeInfo == null)
            {
                Ctrl.errorLog("内购,严重错误,本地内购信息丢失,尝试从玩家信息中获取 ProductId:" + chargeResult.ProductId +
                              " remark:" + chargeResult.Remark);
                chargeInfo = HGameC.player.store.GetChargeInfo(chargeResult.ProductId);
                if (chargeInfo == null)
                {
                    Ctrl.errorLog("内购,严重错误,内购信息丢失  ProductId:" + chargeResult.ProductId +
                                  " remark:" + chargeResult.Remark);
                    return;
                }
            }

            PlayerUtil.chargeClicked = false;
            PlayerUtil.failChargeClicked = false;
            // Good, bundle and type ids come from the ChargeInfo built in Purchase, so the server
            // request carries what the player chose rather than only the store product id.
            chargeResult.GoodId = chargeInfo.GoodIdCnm;
            chargeResult.UnqueTypeId = chargeInfo.BundleIdCnm;
            chargeResult.GoodType = chargeInfo.TypeCnm;
            chargeResult.Version = Application.version;
            chargeResult.ProductId = chargeResult.ProductId;

            chargeResult.DeviceId = DeviceUtils.GetUuid();
            chargeResult.Compensate = false;
            chargeResult.IsTester = HGameC.player.system.getPartData().gmType != 0;
            chargeResult.Flavor = NativeUtils.GetFlavor();
            chargeResult.DeviceModel = SystemInfo.deviceModel;
            chargeResult.Remark = chargeInfo.remark;
            LogPurchase(chargeResult, "sdk_charge_end");
            // The caller's callback runs for failures as well as successes, before any server
            // verification.
            SdkChargeRrsult?.Invoke(chargeResult);
            PopFailWindow(chargeResult);
            ChargeParams.Clear();
            if (chargeResult.Result)
            {
                // The result is saved before CutReceiptAndSend, which overwrites
                // chargeResult.Receipt with segments when the receipt is long.
                StoreUtil.SaveFailed(chargeResult);
                // checkTime is true here, so the last segment sent arms the server timeout.
                CutReceiptAndSend(chargeResult, true);
                isServerPurchasing = true;
            }
            else
            {
                // Purchase logs the same good with code 1 at the start; this failure path uses
                // code 3 plus the SDK failure reason.
                HGameC.player.store.LogThinkData(chargeResult.GoodId, 3, chargeResult.UnqueTypeId, chargeResult.FailReason);
            }
        }

        /// <summary>
        /// Reads result.Receipt.Length, so this expects a non-null receipt.
        /// </summary>
        private void LogPurchase(ChargeResult result, String eventName)
        {
            if (result == null)
            {
                return;
            }

            EventTracker.Instance().Add("Result", (result.Result + ""))
                .Add("ProductId", result.ProductId).Add("OrderId", result.OrderId)
                .Add("Version", result.Version)
                .Add("DeviceId", result.DeviceId).Add("Remark", result.Remark)
                .Add("DeviceModel", result.DeviceModel).Add("FailReason", result.FailReason).Add("Compensate", result.Compensate)
                .Add("IsEditor", result.IsEditor).Add("IsTester", result.IsTester).Add("GoodId", result.GoodId + "")
                .Add("UnqueTypeId", result.UnqueTypeId + "").Add("GoodType", result.GoodType + "")
                .Add("ReceiptLen", result.Receipt.Length + "")
                .LogEvent(eventName);
        }

        /// <summary>
        /// The three helpers add to the same builder and dictionary in turn, so a product id added
        /// by an earlier one is skipped by later ones that check the dictionary.
        /// </summary>
        public override void InitPurchase(ref ConfigurationBuilder builder, ref Dictionary<string, PurchaseItem> purchaseItems)
        {
            CommonProduct(ref builder, ref purchaseItems);
            BundleProduc(ref builder, ref purchaseItems);
            SubscriptionProduct(ref builder, ref purchaseItems);
        }

        /// <summary>
        /// Each shop config id is mapped to its platform product id and price. An id already in
        /// purchaseItems is not added again. An exception stops the loop, leaving earlier products
        /// registered and logging the message.
        /// </summary>
        private void CommonProduct(ref ConfigurationBuilder builder, ref Dictionary<string, PurchaseItem> purchaseItems)
        {
            try
            {
                if (GRmbShopConfig.getGDic() == null)
                {
                    return;
                }

                foreach (var config in GRmbShopConfig.getGDic().getValueList())
                {
                    var prodId = OsUtil.PlatformId(config.id);
                    var price = OsUtil.Price(config.id);
                    if (!purchaseItems.ContainsKey(prodId))
                    {
                        builder.AddProduct(prodId, ProductType.Consumable);
                        PurchaseItem purchaseItem = new PurchaseItem(price, prodId, ProductType.Consumable, prodId);
                        purchaseItems.Add(prodId, purchaseItem);
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogError("CommonProduct init error " + e.Message);
            }
        }

        private void BundleProduc(ref ConfigurationBuilder builder, ref Dictionary<string, PurchaseItem> purchaseItems)
        {
        }

        private void SubscriptionProduct(ref ConfigurationBuilder builder,
            ref Dictionary<string, PurchaseItem> purchaseItems)
        {
        }

        /// <summary>
        /// Resends only the first cached order, marked as compensation. The player-save counter
        /// keyed by charge time, product, good and type rises once for every segment sent in
        /// SendStoreRequest. Resending stops once it reaches 20, so a three-segment receipt allows
        /// about seven attempts.
        /// </summary>
        public void CheckFailedOrder(bool checkTime)
        {
            List<ChargeResult> failed = StoreUtil.GetFailed();
            if (failed.Count <= 0)
            {
                return;
            }

            ChargeResult result = failed.FirstOrDefault();
            if (result == null)
            {
                return;
            }

            result.Compensate = true;
            //自动检查重复发起订单之前需要先检查联网状态
            bool isOnline = HGameC.player.hsystem.checkOnline(false);
            var playerSaveKey = $"{result.ChargeTime}_{result.ProductId}_{result.GoodId}_{result.GoodType}";
            var num = HGameC.playerSave.getStringNum(playerSaveKey);
            // checkTime decides whether this resend arms the timeout; LoopCheckOrder passes false.
            if (isOnline && num < 20) //如果约定时间内充值没回调，那么重新走一遍流程去客户端检查一遍订单,而且是可以重复的
            {
                LogFailOrder(result);
                PlayerUtil.failChargeClicked = true;
                CutReceiptAndSend(result, checkTime);
            }
        }

        private void LogFailOrder(ChargeResult result)
        {
            EventTracker.Instance().Add("Result", (result.Result + ""))
                .Add("ProductId", result.ProductId).Add("OrderId", result.OrderId)
                .Add("Version", result.Version)
                .Add("DeviceId", result.DeviceId).Add("Remark", result.Remark)
                .Add("DeviceModel", result.DeviceModel).Add("FailReason", result.FailReason).Add("Compensate", result.Compensate)
                .Add("IsEditor", result.IsEditor).Add("IsTester", result.IsTester).Add("GoodId", result.GoodId + "")
                .Add("UnqueTypeId", result.UnqueTypeId + "").Add("GoodType", result.GoodType + "").LogEvent("send_fail_order");
        }

        /// <summary>
        /// Failed results are dropped here. A receipt no longer than GGlobal.receiptSegNum goes out
        /// whole with segNum 1. Otherwise it is split and every segment is sent through the same
        /// result object. Only the last segment arms the timeout, and only when checkTime is true.
        /// </summary>
        private void CutReceiptAndSend(ChargeResult result, bool checkTime)
        {
            if (!result.Result)
            {
                return;
            }

            int len = result.Receipt.Length;
            Debug.LogWarning("订单总长度 " + len);
            if (len <= GGlobal.receiptSegNum)
            {
                result.segNum = 1;
                SendStoreRequest(result, checkTime);
                return;
            }

            // Example: length 2500 with receiptSegNum 1000 gives Ceiling(2.5) = 3 segments.
            var segNum = (int) Math.Ceiling((float) (len * 1.0 / GGlobal.receiptSegNum));
            var string_arrays = GetCutReceipt(result.Receipt, segNum);
            for (var i = 0; i < segNum; i++)
            {
                // The same result object is changed on each pass, so after the loop its Receipt
                // holds only the last segment.
                result.receiptIndex = i;
                result.Receipt = string_arrays[i];
                result.segNum = segNum;
                if (checkTime && i == segNum - 1)
                {
                    SendStoreRequest(result, true);
                }
                else
                {
                    SendStoreRequest(result, false);
                }
            }
        }

        /// <summary>
        /// Segment length is receipt length divided by segNum, and the last segment takes the
        /// remainder. For 2500 characters in 3 segments, segLen is 833 and the pieces are 833, 833
        /// and 834 long, starting at 0, 833 and 1666.
        /// </summary>
        private string[] GetCutReceipt(string receipt, int segNum)
        {
            var segLen = receipt.Length / segNum;
            var receiptList = new string[segNum];
            for (var i = 0; i < segNum; i++)
            {
                var item = receipt;
                if (i == segNum - 1)
                {
                    item = item.Substring(i * segLen, receipt.Length - i * segLen);
                }
                else
                {
                    item = item.Substring(i * segLen, segLen);
                }

                receiptList[i] = item;
            }

            return receiptList;
        }


        /// <summary>
        /// Each call sends one request, logs server_charge_start and adds 1 to the per-order resend
        /// counter that CheckFailedOrder limits.
        /// </summary>
        private void SendStoreRequest(ChargeResult result, bool checkTime)
        {
            if (!result.Result)
            {
                return;
            }

            // Snapshot of currency 1 taken before sending, so the balance can later be compared
            // after the server grants the purchase.
            PlayerUtil.PreChargeGold = HGameC.player.hrole.getCurrency(1);
            StorePurchaseRequest.create(GetRequestData(result)).send();
            LogPurchase(result, "server_charge_start");
            sendOrderTime = DateControl.getTimeSeconds();
            string playerSaveKey = $"{result.ChargeTime}_{result.ProductId}_{result.GoodId}_{result.GoodType}";
            HGameC.playerSave.addStringValue(playerSaveKey, 1);
            if (checkTime)
            {
                // An older timer is cleared before the new one is armed, so only one timeout is
                // pending; chargeTimeOut is in seconds and setTimeOut takes milliseconds.
                clearPurchaseTime();
                _purchaseTimeIndex = TimeDriver.instance.setTimeOut(PopTimeout, GGlobal.chargeTimeOut * 1000);
            }
        }

        private void clearPurchaseTime()
        {
            if (_purchaseTimeIndex > 0)
            {
                TimeDriver.instance.clearTimeOut(_purchaseTimeIndex);
                _purchaseTimeIndex = -1;
            }
            
        }

        /// <summary>
        /// Copies the per-segment fields segNum, receiptIndex and the current Receipt, so it must
        /// be called after CutReceiptAndSend sets them.
        /// </summary>
        private ChargeRequestData GetRequestData(ChargeResult result)
        {
            ChargeRequestData chargeData = new ChargeRequestData
            {
                goodId = result.GoodId,
                userId = result.UserId,
                unqueTypeId = result.UnqueTypeId,
                goodType = result.GoodType,
                receipt = result.Receipt,
                orderId = result.OrderId,
                remark = result.Remark,
                version = result.Version,
                productId = result.ProductId,
                deviceId = result.DeviceId,
                compensate = result.Compensate,
                deviceModel = result.DeviceModel,
                isEditor = result.IsEditor,
                isTester = result.IsTester,
                flavor = result.Flavor,
                segNum = result.segNum,
                receiptIndex = result.receiptIndex,
                receiptSegment = null,
                playerID = GGameC.playerUtil.GetPlayerId()
            };
            return chargeData;
        }

        /// <summary>
        /// Takes the server's ChargeResultData and ends the waiting state and timer. The local
        /// order is kept when the server asks for a retry, when the remark is "gm" or when it
        /// contains "ark". Otherwise the order is confirmed with the store and removed locally.
        /// </summary>
        public void CancelTimeout(ChargeResultData resultData)
        {
            GameC.ui.showNetDelay(false);
            isServerPurchasing = false;
            clearPurchaseTime();
            if (resultData.shouldRetry || "gm".Equals(resultData.remark) || resultData.remark.Contains("ark"))
            {
                return;
            }

            FinishOrder(resultData.goodId, resultData.orderId);
        }

        /// <summary>
        /// Checks run in this order before the SDK is called: the good exists in the shop config,
        /// the player is online, and no cached order exists for the same charge code. Only then are
        /// the ChargeInfo, analytics fields and the static callback set.
        /// </summary>
        public void Purchase(int goodId, Action<ChargeResult> result = null, int bid = 0, int type = 0, string remark = "",
                   int opId = -1, int isDouble = -1, string enter = "")

        {
            //检测联网状态
            GRmbShopConfig _rmbShopConfig = GRmbShopConfig.getG(goodId);
            if (_rmbShopConfig == null)
            {
                Debug.LogWarning("内购,不存在的商品id " + goodId);
                return;
            }
            GProductTypeConfig gRmbShopConfig = GProductTypeConfig.getG(_rmbShopConfig.type);

            //Log fb event 24 start to buy rmb
            FbEventLog.Instance.Log_fb_event(24, "", goodId + "");

            if (!HGameC.player.hsystem.checkOnline(true))
            {
                Debug.LogWarning("内购,断网不能购买商品");
                return;
            }

            // HaveCacheOrder(string) blanks the receipts, so the JSON logged below carries no
            // receipt text.
            List<ChargeResult> cacheOrder = HaveCacheOrder(OsUtil.ChargeCode(goodId));
            if (cacheOrder.Count > 0)
            {
                string json = JsonUtility.ToJson(new Serialization<ChargeResult>(cacheOrder));
                Ctrl.log("内购,当前有缓存的订单,不能购买", json);
                EventTracker.Instance().Add("order", json).LogEvent("PurchaseReturn");
                string chargeTime = TimeUtil.GetLocalDt(cacheOrder[0].ChargeTime)
                    .ToString(CultureInfo.CurrentCulture);
                string productName = PurchaseSup.GetProductName(cacheOrder[0].ProductId);
                string desc = string.Format(GTextEnum.Charge_unfinish, chargeTime, productName);

                // The first button resends cached orders through LoopCheckOrder. The ignore button
                // raises a per-order counter, and the order is only finished once the stored count
                // is above 5, so a single ignore does not drop a paid order.
                HGameUI.alert2.showAlert2("",
                    desc, GTextEnum.VerifyAgain,
                    LoopCheckOrder, () =>
                    {
                        var key = "ignore_" + cacheOrder[0].OrderId;
                        var num = HGameC.playerSave.getStringNum(key);
                        Ctrl.log($"内购,选择了忽略订单 ignoreNum:{num}");

                        if (num <= 5)
                        {
                            HGameC.playerSave.addStringValue(key, 1);
                            return;
                        }

                        FinishOrder(cacheOrder[0].GoodId, cacheOrder[0].OrderId);
                    }, GTextEnum.Charge_unfinish_ignore);

                return;
            }

            chargeInProgress = true;
            string code = OsUtil.PlatformId(goodId);
            //传参
            ChargeInfo chargeInfo = new ChargeInfo
            {
                GoodIdCnm = goodId,
                BundleIdCnm = bid,
                TypeCnm = type,
                playerId = HGameC.player.hrole.playerID,
                productId = code,
                remark = remark
            };
            // Stored statically so PurchaseResult, which the SDK calls back later, can reach it.
            SdkChargeRrsult = result;
            EventTracker.Instance().Add("Id", goodId).Add("bid", bid).Add("type", type).Add("productId", code).LogEvent("sdk_charge_start");
            HGameC.player.store.LogOperationsActivity1Id = opId;
            HGameC.player.store.LogIsDouble = isDouble;
            HGameC.player.store.LogPurchaseEnter = enter;
            HGameC.player.store.LogThinkData(goodId, 1, -1, "");
            PlayerUtil.chargeClicked = true;
            GameC.ui.showNetDelay(true);
            PurchaseSup.PurchaseProduct(code, chargeInfo);
        }

        /// <summary>
        /// Matches on GoodId, unlike the string overload, which matches on ProductId.
        /// </summary>
        public bool HaveCacheOrder(int goodId)
        {
            List<ChargeResult> failed = StoreUtil.GetFailed();
            if (failed.Count <= 0)
            {
                return false;
            }

            foreach (ChargeResult chargeResult in failed)
            {
                if (chargeResult.GoodId == goodId)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Blanks Receipt on every cached order before filtering, not only on the ones it returns.
        /// </summary>
        public List<ChargeResult> HaveCacheOrder(string productId)
        {
            List<ChargeResult> failed = StoreUtil.GetFailed();
            foreach (ChargeResult result in failed)
            {
                result.Receipt = "";
            }
            return failed.FindAll(v=>v.ProductId.Equals( productId));
        }
        
        public List<ChargeResult> HaveCacheOrder()
        {
            List<ChargeResult> failed = StoreUtil.GetFailed();
            foreach (ChargeResult result in failed)
            {
                result.Receipt = "";
            }
            return failed;
        }

        /// <summary>
        /// Compensation resends never show a popup. A retryable failure offers a button that runs
        /// LoopCheckOrder; any other failure offers only OK.
        /// </summary>
        public void ShowFail(string content, bool shouldRetry, bool compensate = false)
        {
            if (compensate)
            {
                Debug.LogWarning("本地的重试订单不弹提示窗");
                return;
            }

            if (shouldRetry)
            {
                HGameUI.alert2.showAlert2("", content, GTextEnum.VerifyAgain, LoopCheckOrder, () => { }, "");
            }
            else
            {
                HGameUI.alert2.showAlert2("", content, GTextEnum.Ok, () => { }, null, "");
            }
        }

        /// <summary>
        /// Called from retry buttons. It does nothing while a server purchase is pending or when
        /// offline, and it resends without arming a new timeout.
        /// </summary>
        public void LoopCheckOrder()
        {
            if (isServerPurchasing)
            {
                Ctrl.log("内购,正在购买中,不检查本地订单");
                return;
            }
            if (!HGameC.player.hsystem.checkOnline(false))
            {
                Ctrl.log("内购,离线状态,不检查本地订单");
                return;
            }
            CheckFailedOrder(false);
        }

        /// <summary>
        /// PlayerUtil.RestoreClicked blocks repeated restores until RestorePurchase clears it.
        /// </summary>
        public void RestoreCharge()
        {
            if (!HGameC.player.hsystem.checkOnline(true))
            {
                return;
            }

            if (PlayerUtil.RestoreClicked)
            {
                Debug.Log("正在恢复购买.请稍后再试");
                return;
            }
            GameC.ui.showNetDelay(true);
            PlayerUtil.RestoreClicked = true;
            PurchaseSup.RestoreAppPurchase();
        }

        /// <summary>
        /// SDK restore callback, set in init. The alert shows whatever the outcome. Each returned
        /// id is sent to the subscribe part only when restore succeeded with at least one id, and
        /// the restore flag is reset either way.
        /// </summary>
        void RestorePurchase(bool suc, SSet<string> originIds)
        {
            GameC.ui.showNetDelay(false);
            HGameUI.alert2.showAlert1("RestorePurchase", "restore purchase success", GTextEnum.Okay, null, null, "", false);
            if (suc && originIds.length() > 0)
            {
                originIds.forEach(id => { HGameC.player.subscribe.SendRestore(id); });
            }
            else
            {
                Ctrl.warnLog("恢复购买结果的流水id不应该为空");
            }

            PlayerUtil.RestoreClicked = false;
        }

        /// <summary>
        /// Confirms the pending store transaction and deletes the local ChargeInfo by platform
        /// product id. It then drops the cached order by order id; a failure in that last step is
        /// logged and not thrown.
        /// </summary>
        public void FinishOrder(int goodId, string orderId)
        {
            PurchaseSup.ConfirmPending(OsUtil.PlatformId(goodId));
            StoreUtil.DelChargeInfo(OsUtil.PlatformId(goodId));
            try
            {
                StoreUtil.RemoveFailed(orderId);
            }
            catch (Exception e)
            {
                Ctrl.log(String.Format("内购,RemoveFailed 异常, {0}:goodId,orderId:{1},{2}", goodId, orderId, e.Message));
            }
        }

        /// <summary>
        /// 充值回调超时
        /// </summary>
        void PopTimeout()
        {
            // Fires when no server response came within chargeTimeOut. It clears the waiting state
            // and offers a retry popup without finishing the order, so the cached order can be
            // resent.
            EventTracker.Instance().LogEvent("server_charge_timeout");
            GameC.ui.showNetDelay(false);
            isServerPurchasing = false;
            ShowFail(GTextEnum.ConSeverTimeout, true, false);
        }

        /// <summary>
        /// Only failures reach the popup. A user cancel stays silent, Unknown shows a fixed timeout
        /// text, and any other reason string is shown as it is.
        /// </summary>
        void PopFailWindow(ChargeResult result)
        {
            if (result.Result)
            {
                return;
            }

            GameC.ui.showNetDelay(false);
            if (result.FailReason.Equals(PurchaseFailureReason.UserCancelled.ToString()))
            {
                return;
            }

            if (result.FailReason.Equals(PurchaseFailureReason.Unknown.ToString()))
            {
                ShowFail(GTextEnum.Sdk_charge_AppleTimeout, false, false);
            }
            else
            {
                ShowFail(result.FailReason, false, false);
            }
        }
    }
}
