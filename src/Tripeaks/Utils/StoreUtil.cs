using System.Collections.Generic;
using GamePlus.bean;
using Newtonsoft.Json;
using Tripeaks.Utils.bean;
using UnityEngine;

namespace Tripeaks.Utils
{
    /// <summary>
    /// What the device keeps of purchases: the charge info of each purchase started (by product id)
    /// until it is finished, and the orders whose sending failed, to be sent again.
    /// </summary>
    public static class StoreUtil
    {
        /// <summary>PlayerPrefs key of the charge infos.</summary>
        private const string ChargeInfoKey = "store_charge_info";

        /// <summary>PlayerPrefs key of the failed orders.</summary>
        private const string FailedKey = "store_failed_orders";

        private static Dictionary<string, ChargeInfo> loadChargeInfos()
        {
            string json = PlayerPrefs.GetString(ChargeInfoKey, "");
            if (string.IsNullOrEmpty(json))
            {
                return new Dictionary<string, ChargeInfo>();
            }
            return JsonConvert.DeserializeObject<Dictionary<string, ChargeInfo>>(json) ?? new Dictionary<string, ChargeInfo>();
        }

        private static void saveChargeInfos(Dictionary<string, ChargeInfo> infos)
        {
            PlayerPrefs.SetString(ChargeInfoKey, JsonConvert.SerializeObject(infos));
            PlayerPrefs.Save();
        }

        /// <summary>Keeps the charge info of a purchase started (replacing one of the same product).</summary>
        public static void SaveChargeInfo(ChargeInfo info)
        {
            Dictionary<string, ChargeInfo> infos = loadChargeInfos();
            infos[info.productId ?? ""] = info;
            saveChargeInfos(infos);
        }

        /// <summary>The charge info kept for a product, or null.</summary>
        public static ChargeInfo GetChargeInfo(string productId)
        {
            ChargeInfo info;
            return productId != null && loadChargeInfos().TryGetValue(productId, out info) ? info : null;
        }

        /// <summary>Forgets the charge info of a product.</summary>
        public static void DelChargeInfo(string productId)
        {
            Dictionary<string, ChargeInfo> infos = loadChargeInfos();
            if (productId != null && infos.Remove(productId))
            {
                saveChargeInfos(infos);
            }
        }

        /// <summary>Forgets all charge infos.</summary>
        public static void ClearLocalChargeInfo()
        {
            PlayerPrefs.DeleteKey(ChargeInfoKey);
            PlayerPrefs.Save();
        }

        /// <summary>The orders whose sending failed, oldest first.</summary>
        public static List<ChargeResult> GetFailed()
        {
            string json = PlayerPrefs.GetString(FailedKey, "");
            if (string.IsNullOrEmpty(json))
            {
                return new List<ChargeResult>();
            }
            return JsonConvert.DeserializeObject<List<ChargeResult>>(json) ?? new List<ChargeResult>();
        }

        private static void saveFailed(List<ChargeResult> failed)
        {
            PlayerPrefs.SetString(FailedKey, JsonConvert.SerializeObject(failed));
            PlayerPrefs.Save();
        }

        /// <summary>Keeps an order whose sending failed (replacing one of the same order id).</summary>
        public static void SaveFailed(ChargeResult result)
        {
            List<ChargeResult> failed = GetFailed();
            failed.RemoveAll(v => v.OrderId == result.OrderId);
            failed.Add(result);
            saveFailed(failed);
        }

        /// <summary>Forgets the failed order of an order id.</summary>
        public static void RemoveFailed(string orderId)
        {
            List<ChargeResult> failed = GetFailed();
            if (failed.RemoveAll(v => v.OrderId == orderId) > 0)
            {
                saveFailed(failed);
            }
        }

        /// <summary>Forgets all failed orders.</summary>
        public static void RemoveFailed()
        {
            PlayerPrefs.DeleteKey(FailedKey);
            PlayerPrefs.Save();
        }
    }
}
