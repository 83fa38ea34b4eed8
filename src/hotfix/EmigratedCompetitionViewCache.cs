/*
 * Serializable record of the track, drawn score and rank, and the real score for one competition
 * view.
 */
using System;

namespace hotfix;

[Serializable]
public class EmigratedCompetitionViewCache
{
    /// <summary>
    /// A new cache starts at score 0 and rank 1.
    /// </summary>
    public EmigratedCompetitionViewCache()
    {
        Score = 0;
        Rank = 1;
    }

    /** 绘制轨道id */
    public int TrackId;

    /** 绘制分数 */
    public int Score;

    /** 实际获得的分数 */
    public int RealScore;

    /** 绘制名次 */
    public int Rank;
}
