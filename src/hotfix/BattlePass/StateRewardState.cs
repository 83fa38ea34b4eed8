namespace hotfix.BattlePass
{
    /// <summary>
    /// State of a stage reward of the battle pass.
    /// </summary>
    public enum StateRewardState
    {
        Lock,
        Unlock,
        Active,
        UnReceive,
        Receiced
    }
}
