namespace hotfix.BattlePass
{
    /// <summary>
    /// Tracks of battle pass rewards: the free track and the two paid ones. The lower-case names
    /// are the same tracks as the older season code names them.
    /// </summary>
    public enum BattlePassRewardType
    {
        Normal = 0,
        Silver = 1,
        Gold = 2,
        normal = 0,
        vip = 1,
        specialReward = 2
    }
}
