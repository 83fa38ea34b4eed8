using UnityEngine;

namespace hotfix
{
    public class BattlePassProUtil
    {
        
    }
    /// <summary>
    /// 星星数据
    /// </summary>
    public class BattlePassProStageData
    {
        /// <summary>
        /// 阶段
        /// </summary>
        public int stage;
        /// <summary>
        /// 配置id
        /// </summary>
        public int configId;
        /// <summary>
        /// 需要多少星星
        /// </summary>
        public long needStarNum;
        /// <summary>
        /// 上一档最大的星星数
        /// </summary>
        public long lastMaxStarNum;
        /// <summary>
        /// 总星星数
        /// </summary>
        public long totalStarNum;
    }
}
