/*
 * Holds one stage's reward row for the new battle pass: its config, the function id, and a Lock,
 * Active or received state for each of three tracks. Normal, Silver and Gold map to NormalState,
 * Vip1State and Vip2State, and to the config's normal, vip1 and vip2 rewards. OnRewardReceive
 * marks a track received and then notifies the registered handler, and Dispose drops that handler.
 */
using System;
using ShineEngine;

namespace hotfix.BattlePass;

public class StageRewardItemNewData : BattlePassStageRewardItemData
{
    public GBattlePassNewStageRewardConfig Config;
    public int FunctionId;
    public StateRewardState NormalState = StateRewardState.Lock;
    /// <summary>
    /// Called after a track is marked received, with the track and the isShow flag given to
    /// OnRewardReceive.
    /// </summary>
    public System.Action<BattlePassRewardType, bool> ReceiveHandler;
    public StateRewardState Vip1State = StateRewardState.Lock;
    public StateRewardState Vip2State = StateRewardState.Lock;

    public void Dispose()
    {
        ReceiveHandler = null;
    }

    public void ToString()
    {
    }

    /// <summary>
    ///     锁定模式
    /// </summary>
    /// <param name="isUnlock"></param>
    public void SetIsUnlock(bool isUnlock)
    {
        // Sets all three tracks together, so calling it after a receive replaces the received
        // state with Active or Lock.
        NormalState = isUnlock ? StateRewardState.Active : StateRewardState.Lock;
        Vip1State = isUnlock ? StateRewardState.Active : StateRewardState.Lock;
        Vip2State = isUnlock ? StateRewardState.Active : StateRewardState.Lock;
    }

    public void SetIsVip1Receive()
    {
        Vip1State = StateRewardState.Receiced;
    }

    public void SetIsVip2Receive()
    {
        Vip2State = StateRewardState.Receiced;
    }

    public void SetIsNormalReceive()
    {
        NormalState = StateRewardState.Receiced;
    }

    public void OnRewardReceive(BattlePassRewardType rewardType, bool isShow = true)
    {
        switch (rewardType)
        {
            case BattlePassRewardType.Normal:
                NormalState = StateRewardState.Receiced;
                break;
            case BattlePassRewardType.Silver:
                Vip1State = StateRewardState.Receiced;
                break;
            case BattlePassRewardType.Gold:
                Vip2State = StateRewardState.Receiced;
                break;
        }

        // Runs for any reward type, even one outside the three cases, which leaves every state
        // unchanged.
        ReceiveHandler?.Invoke(rewardType, isShow);
    }

    public string GetPackIcon(BattlePassRewardType rewardType)
    {
        // Silver and Gold share the vip icon.
        if (rewardType == BattlePassRewardType.Normal)
            return Config.normalPackIcon;
        return Config.vipPackIcon;
    }

    public string GetOpenPackIcon(BattlePassRewardType rewardType)
    {
        if (rewardType == BattlePassRewardType.Normal)
            return Config.normalOpenPackIcon;
        return Config.vipOpenPackIcon;
    }

    public StateRewardState GetRewardState(BattlePassRewardType rewardType)
    {
        // Any reward type outside the three tracks reads as Lock.
        return rewardType switch
        {
            BattlePassRewardType.Normal => NormalState,
            BattlePassRewardType.Silver => Vip1State,
            BattlePassRewardType.Gold => Vip2State,
            _ => StateRewardState.Lock
        };
    }

    public int GetRewardId(BattlePassRewardType rewardType)
    {
        // Any reward type outside the three tracks falls back to the normal reward id.
        return rewardType switch
        {
            BattlePassRewardType.Normal => Config.normalReward,
            BattlePassRewardType.Silver => Config.vip1Reward,
            BattlePassRewardType.Gold => Config.vip2Reward,
            _ => Config.normalReward
        };
    }
}
