/*
 * Builds per-function cache key strings and maps score types to explanation text, and turns ranks
 * into ordinal labels.
 */
using UXExtension;

namespace hotfix;

public class EmigratedCompetitionUtil
{
    /// <summary>
    /// The function id fills the placeholder, so function 5 gets "EmigratedCompetitionViewCache_5".
    /// </summary>
    private const string ViewCacheDefine = "EmigratedCompetitionViewCache_{0}";

    /** 是否自动开启了奖励界面 */
    public const string ViewCacheIsAutoOpenReward = "EmigratedCompetitionViewCacheIsAutoOpenReward";

    /** 完成跑道任务标记 */
    public const string ViewCacheIsAutoOpenUI = "EmigratedCompetitionViewCacheIsAutoOpenUI_{0}";

    public static string GetViewCacheDefine(int functionId)
    {
        return string.Format(ViewCacheDefine, functionId.ToString());
    }

    /** 客户端界面显示后的标记 */
    public static string GetViewCacheIsAutoOpenUIDefine(int functionId)
    {
        return string.Format(ViewCacheIsAutoOpenUI, functionId.ToString());
    }

    /** 移民类型 */
    /** 等级分 */
    public const int EmigratedCompetitionTypeLevelScore = 1;

    /** 单个星星分 */
    public const int EmigratedCompetitionTypeAddStar = 2;

    /** 花费星星分 */
    public const int EmigratedCompetitionTypeCostStar = 3;
    
    /** 大航海等级分 */
    public const int EmigratedCompetitionTypeNewLevelScore = 4;

    /** 大航海单个星星分 */
    public const int EmigratedCompetitionTypeNewAddStar = 5;

    /** 大航海花费星星分 */
    public const int EmigratedCompetitionTypeNewCostStar = 6;

    public static string GetRankStr(int rank)
    {
        // Ranks 1 to 3 use fixed labels, and every rank above 3 adds "th", for example 4 becomes
        // "4th"; 0 or a negative rank keeps the default "1st".
        var str = "1st";
        if (rank == 1)
        {
            str = "1st";
        }
        else if (rank == 2)
        {
            str = "2nd";
        }
        else if (rank == 3)
        {
            str = "3rd";
        }
        else if (rank > 3)
        {
            str = $"{rank}th";
        }

        return str;
    }

    public static string GetExplain(int type)
    {
        // Types 5 and 6 map to Des03 and Des02, not in numeric order; an unknown type returns an
        // empty string.
        if (type == EmigratedCompetitionTypeNewLevelScore )
        {
            return GTextEnum.Newracing_playDes01;
        }

        if (type == EmigratedCompetitionTypeNewAddStar )
        {
            return GTextEnum.Newracing_playDes03;
        }

        if (type == EmigratedCompetitionTypeNewCostStar )
        {
            return GTextEnum.Newracing_playDes02;
        }
        
        if (type == EmigratedCompetitionTypeLevelScore)
        {
            return GTextEnum.EmigratedCompetition_explain;
        }

        if (type == EmigratedCompetitionTypeAddStar)
        {
            return GTextEnum.EmigratedCompetition_starAdd_explain;
        }

        if (type == EmigratedCompetitionTypeCostStar)
        {
            return GTextEnum.EmigratedCompetition_starCost_explain;
        }

        return "";
    }
}
