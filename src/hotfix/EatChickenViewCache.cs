/*
 * Serializable snapshot of a member's last shown score, rank, level entries and winning streak,
 * plus a view-side record pairing that snapshot with live member data and working values.
 */
using System;
using ShineEngine;
using UnityEngine.UI;
using DG.Tweening;
using src.game.view.tool;
using UnityEngine;

namespace hotfix {
    [Serializable]
    public class EatChickenViewCache {
        public int MemberId;
        public int Score;
        public int Rank;
        public int EnterLevelNum;
        public int WinningStreakNum;
    }

    public class EatChickenPlayerViewData {
        public int MemberId;
        public EatChickenViewCache ViewCache;
        public EatChickenMemberData MemberData;
        public int EnterLevelNum;
        public int WinningStreakNum;
        public int TempScore;
        public int TempRank;
        public int LatelyEndTime;

        /// <summary>
        /// Only score and rank are compared with the snapshot, so changes in the streak or level
        /// counts do not count; ViewCache must be set before calling.
        /// </summary>
        public bool IsChange() {
            if (ViewCache.Score != TempScore) {
                return true;
            }
            if (ViewCache.Rank != TempRank) {
                return true;
            }
            return false;
        }
    }
}
