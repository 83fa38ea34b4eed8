/*
 * Fills the same inherited ranking fields as CommonRankUtil, reading background and border values
 * from GGlobal at construction. It assigns empty strings to all three gift fields instead of the
 * GGlobal gift values.
 */
using UnityEngine;

namespace SubsectionRank
{
    public class KlondikeRankUtil : SubsectionRankUtil
    {
        public KlondikeRankUtil()
        {
            RANKING_BG_LEVEL1 =  GGlobal.subsectionRankBgLevel1;
            RANKING_BG_LEVEL2 =  GGlobal.subsectionRankBgLevel2;
            RANKING_BG_LEVEL3 =  GGlobal.subsectionRankBgLevel3;
            RANKING_BG_NORMAL = GGlobal.subsectionRankBgNormal;

            RANKING_BORDER_LEVEL1 = GGlobal.subsectionRankBorderLevel1;
            RANKING_BORDER_LEVEL2 = GGlobal.subsectionRankBorderLevel2;
            RANKING_BORDER_LEVEL3 = GGlobal.subsectionRankBorderLevel3;

            RANKING_GIFT_LEVEL1 = "";
            RANKING_GIFT_LEVEL2 = "";
            RANKING_GIFT_LEVEL3 = "";

            // These scales and the display time match CommonRankUtil: 1.1, 1.2 and 1.5.
            SELF_ITEM_FINAL_SCALE = 1.1f;
            SELF_ITEM_BIG_SCALE = 1.2f;
            SHOW_RANK_LIST_TIME = 1.5f;
 
            
        }
    }
}
