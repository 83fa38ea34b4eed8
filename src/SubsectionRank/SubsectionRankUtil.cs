/*
 * Per-screen style settings for the ranking list: asset names for the top three ranks and the
 * normal rank, self-widget scales, a timing value, and the row types that the manager fills and
 * styles.
 */
using ShineEngine;

namespace SubsectionRank
{
    public class SubsectionRankUtil
    {
        public string RANKING_BG_LEVEL1;
        public string RANKING_BG_LEVEL2;
        public string RANKING_BG_LEVEL3;
        public string RANKING_BG_NORMAL;

        public string RANKING_BORDER_LEVEL1;
        public string RANKING_BORDER_LEVEL2;
        public string RANKING_BORDER_LEVEL3;

        /// <summary>
        /// When RANKING_GIFT_LEVEL1 is empty, the manager switches to range-based reward tiers from
        /// config.
        /// </summary>
        public string RANKING_GIFT_LEVEL1;
        public string RANKING_GIFT_LEVEL2;
        public string RANKING_GIFT_LEVEL3;

        public float SELF_ITEM_FINAL_SCALE;
        public float SELF_ITEM_BIG_SCALE;
        
        public float SHOW_RANK_LIST_TIME;

        public class RankItem
        {
            public bool isSelf;
            /// <summary>
            /// 1-based rank. -1 marks the placeholder self row and -2 the level-rank header.
            /// </summary>
            public int number;
            public HRoleShowData role;
            public string avatar;
            public string nickname;
            public long count;
        }

        /// <summary>
        /// A RankItem plus the styling and rewards chosen for its rank.
        /// </summary>
        public class RankShowData
        {
            public bool isSelf;
            public int number;
            public HRoleShowData role;
            public string avatar;
            public string nickname;
            public long count;

            public string rankingBg;
            public string rankingBorder;
            public string rankingGift;
            public SList<ItemData> rankingReward;
        }
    }
}
