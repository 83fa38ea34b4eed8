namespace hotfix
{
    /// <summary>
    /// 已获取的奖励
    /// </summary>
    public class EscapeGotRewardData
    {
        /// <summary>
        /// 奖励数量
        /// </summary>
        public int rewardNum;
        /// <summary>
        /// 加入阶段
        /// </summary>
        public int joinStage;
    }
}
