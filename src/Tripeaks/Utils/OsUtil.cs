using System.Net.NetworkInformation;
using Tripeaks.Utils.bean;
using UnityEngine;

namespace Tripeaks.Utils
{
    /// <summary>
    /// What the game runs on (platform, store, network) and the store prices and product codes of
    /// the goods, which differ by platform.
    /// </summary>
    public static class OsUtil
    {
        /// <summary>Whether the game runs in the editor.</summary>
        public static bool IsEditor()
        {
            return Application.isEditor;
        }

        /// <summary>Whether the game runs on iOS.</summary>
        public static bool IsIos()
        {
            return Application.platform == RuntimePlatform.IPhonePlayer;
        }

        /// <summary>Whether the game runs on Android.</summary>
        public static bool IsAndroid()
        {
            return Application.platform == RuntimePlatform.Android;
        }

        /// <summary>Whether the game runs on Windows.</summary>
        public static bool IsWindows()
        {
            return Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor;
        }

        /// <summary>The name of the platform: "ios", "android", "windows" or the platform's own name.</summary>
        public static string Os()
        {
            if (IsIos())
            {
                return "ios";
            }
            if (IsAndroid())
            {
                return "android";
            }
            if (IsWindows())
            {
                return "windows";
            }
            return Application.platform.ToString().ToLowerInvariant();
        }

        /// <summary>The store the game is sold through.</summary>
        public static string StoreType()
        {
            return IsIos() ? "AppleAppStore" : "GooglePlay";
        }

        /// <summary>The kind of network the device is on: "network" when one is up, else "none".</summary>
        public static string GetNetWorkType()
        {
            return NetworkInterface.GetIsNetworkAvailable() ? "network" : "none";
        }

        /// <summary>The store price of a good (GRmbShopConfig) on this platform, 0 for an unknown good (also an extension of int).</summary>
        public static float Price(this int goodId)
        {
            GRmbShopConfig config = GRmbShopConfig.getG(goodId);
            if (config == null)
            {
                return 0f;
            }
            return IsIos() ? config.iosPrice : config.androidPrice;
        }

        /// <summary>The store's product id of a good on this platform; "" for an unknown good.</summary>
        public static string PlatformId(int goodId)
        {
            GRmbShopConfig config = GRmbShopConfig.getG(goodId);
            if (config == null)
            {
                return "";
            }
            return IsIos() ? config.iosCode : config.androidCode;
        }

        /// <summary>The charge code of a good, as the reports carry it: its product id on this platform.</summary>
        public static string ChargeCode(int goodId)
        {
            return PlatformId(goodId);
        }

        /// <summary>The discount of a bundle on this platform (0.2 is 20% off).</summary>
        public static float Disc(BundleData bundle)
        {
            return IsIos() ? bundle.discIos : bundle.discAndroid;
        }
    }
}
