/*
 * Static helpers for the EatChicken feature: a save key per function id, the win, fail and reset
 * animation names, and a static position map keyed by int that is shared by every caller.
 */
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using UnityEngine;

namespace hotfix {
    public class EatChickenUtil {
        private const string ViewCacheDefine = "EatChickenViewCache_{0}";

        public static string[] WinAni = {"jinqiu1","jinqiu2","jinqiu3"};
        public static string[] FailAni = {"shepian1","shepian2","shepian3"};
        public static Dictionary<int,Vector2> PlayerViewPosDic = new Dictionary<int, Vector2>();
        
        public static string GetViewCacheDefine(int functionId) {
            return string.Format(ViewCacheDefine, functionId.ToString());
        }
        
        public const string ResetAni = "zuqiuruhua";
    }
}
