using Shine;
using ShineEngine;

namespace hotfix
{
    /// <summary>
    /// Carries the current and highest rank for this info item.
    /// </summary>
    public class ActivityInfoItemEmigratedArg : ActivityInfoItemInfoArg
    {
        /// <summary>
        /// 当前搬迁
        /// </summary>
        public int rank;

        /// <summary>
        /// 最高搬迁
        /// </summary>
        public int maxRank;
    }

}
