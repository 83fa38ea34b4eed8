/*
 * Shared constants and key builders for the florist feature: Spine animation names, the growth
 * states 1 seedling, 2 bud and 3 bloom used by the pot view, and format strings for keys saved per
 * player. The pot view compares states and picks animation names through these.
 */
using DG.Tweening;
using ShineEngine;
using UnityEngine;

namespace hotfix {
    public class DreamFloristUtil {
        public const string idle_empty = "idle_empty";
        public const string show_seedling = "show_seedling";
        public const string idle_seedling = "idle_seedling";
        public const string show_bud = "show_bud";
        public const string idle_bud = "idle_bud";
        public const string show_flower = "show_flower";
        public const string idle_flower = "idle_flower";

        public const int FLOWER_STATE_SEEDLING = 1;
        //花苞
        public const int FLOWER_STATE_BUD = 2;
        public const int FLOWER_STATE_BLOOM = 3;

        /// <summary>
        /// Both ids go into the key, so function 7, pot 2 gives DreamFloristPotState_7_2, and each
        /// pot of each activity keeps its own saved value.
        /// </summary>
        private const string PotUnlockDefine = "DreamFloristPotState_{0}_{1}";
        private const string OrderCacheDefine = "DreamFloristOrderCache_{0}";

        public static string GetOrderCacheDefine(int functionId) {
            return string.Format(OrderCacheDefine, functionId.ToString());
        }

        public static string GetPotUnlockStateDefine(int functionId,int potId) {
            return string.Format(PotUnlockDefine, functionId.ToString(),potId.ToString());
        }

    }
}
