/*
 * Tracks a player's climb through a tower activity that can run under any of a fixed list of
 * activity IDs. Progress is kept per function ID in a map holding the current tower index and a
 * join flag. checkReset clears that entry when a listed activity opens. levelResult grants the
 * reward and battle-pass score for the current index, records it in lastWinRewardID and
 * lastWinIndex, and then advances the index. GetTowerIndexSouce(true) reads lastWinIndex, so it
 * reflects the most recent levelResult call.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using PeltaLor.Analysis;
using ShineEngine;

public class NewTowerPart:PlayerBasePart
{
        /// <summary>
        /// The order matters: getActiveActivityID takes the first ID that can currently be joined.
        /// CheckNewTowerActivity also uses this list as a membership test.
        /// </summary>
        public int[] activityIDs = new int[]{48,431,432,433};

        public int lastWinRewardID = -1;
        /// <summary>
        /// Reset to -1 at the start of every levelResult. It stays -1 when no activity is active or
        /// the tower is already finished, and GetTowerIndexSouce(true) then returns 0.
        /// </summary>
        public int lastWinIndex = -1;//奖励在表格内的Index
        /// <summary>
        /// Keeps the last ID found even after no listed activity can be joined, so
        /// getActiveActivityID can return a stale ID. It is -1 only until the first successful
        /// scan.
        /// </summary>
        public int curActiveActivityID = -1;

        /// <summary>
        /// 塔奖励受活动影响
        /// </summary>
        public ObscuredInt towerEnterRate = 1;

    //====================================================================
    public HPlayer hme;
    private NewTowerPartData _d;

    public override void setMe(Player player)
    {
        base.setMe(player);
        hme = (HPlayer) player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);
        _d = (NewTowerPartData) data;
    }

    public NewTowerPartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new NewTowerPartData();
    }

    public override void init()
    {
    }
    public override void dispose()
    {
    }

    public override void afterReadData()
    {
    }

    public override void construct()
    {
    }

    protected override void beforeMakeData()
    {
    }

    #region Function

    public override void onFunctionOpen(int id)
    {
    }

    public override void onFunctionClose(int id)
    {
    }

    public override void onActivityOpen(int id,bool atTime)
    {
        base.onActivityOpen(id, atTime);
        // Every activity open goes through checkReset, which ignores IDs that are not in
        // activityIDs.
        checkReset(id);
    }

    public void checkReset(int id)
    {
        if(CheckNewTowerActivity(id)) {

            int functionId = GActivityConfig.getG(id).functionID;

            // The entry is created here, so later lookups in levelResult and SendNewTowerJoin find
            // data for this function.
            if(!_d.funcDataMap.contains(functionId)) {
                _d.funcDataMap.put(functionId, new NewTowerFunOneData());
            }
            NewTowerFunOneData oneData = _d.funcDataMap.get(functionId);
            oneData.newTowerIndex = 0;
            oneData.isJoin = false;

            // Clears the saved flag whose key is formatted with the activity ID, so each new run
            // of the activity starts with it false.
            HGameC.playerSave.setBool(string.Format(TriPeaks.Global.ConstData.NEWTOWER_WIN_POP, id), false);
        }
    }
    
    #endregion

     /// <summary>
     /// 根据类型修改显示进度
     /// </summary>
    public void levelResult()
    {
        lastWinRewardID = -1;
        lastWinIndex = -1;
        int id = getActiveActivityID();
        // The joinable check is repeated because getActiveActivityID may return a cached ID whose
        // activity can no longer be joined.
        if(id > 0 && hme.hactivity.checkCanJoinActivity(id)) {//正在活动中
            GActivityConfig acConfig = GActivityConfig.getG(id);
            GActivityNewTowerConfig ntConfig = GActivityNewTowerConfig.getG(acConfig.functionID);
            var oneData = _d.funcDataMap.get(acConfig.functionID);

            // The tower is complete once the index reaches the number of levels. After that
            // nothing is granted and both lastWin fields stay -1.
            if(oneData != null && oneData.newTowerIndex < ntConfig.levelLevelIDs.Length) {

                if(oneData.newTowerIndex < ntConfig.rewardIds.Length)//必须放前面，因为AC活动奖励与爬塔奖励ID一致，奖励数量上限则由运营表格控制。
                {
                    int rewardId = ntConfig.rewardIds[oneData.newTowerIndex];
                    if(rewardId > 0) {
                        lastWinRewardID = rewardId;
                        me.bag.addReward(rewardId, 235);
                    }
                }

                if(oneData.newTowerIndex < ntConfig.activityBp.Length) {
                    int bpNum = ntConfig.activityBp[oneData.newTowerIndex];
                    if(bpNum > 0) {
                        //修改BP花费
                        GActivityBattlePassMainConfig bpConfig = GActivityBattlePassMainConfig.getG(acConfig.functionID);
                        if(bpConfig != null) {
                            // The score grows with the role's enter rate. For example, bpNum 5 and
                            // enterRate 2 add 10 of the battle pass score currency.
                            int addNum = bpNum * hme.hrole.getHPartData().enterRate; //进入后刷新Rate
                            hme.hrole.addCurrency(bpConfig.scoreCurrency, addNum, 235);
                        }
                    }
                }

                // The index is recorded before it is incremented, so lastWinIndex names the level
                // just cleared. For example, index 3 gives lastWinIndex 3, and newTowerIndex
                // becomes 4.
                lastWinIndex = oneData.newTowerIndex;
                ++oneData.newTowerIndex;//【1】必须放后面
            }
        }
    }

    public int GetTowerIndex() {
        GActivityConfig config = GActivityConfig.getG(getActiveActivityID());
        NewTowerFunOneData oneData = _d.funcDataMap.get(config.functionID);
        // Returns 0 when there is no progress entry for the function.
        if(oneData != null)
            return oneData.newTowerIndex;
        return 0;
    }

    public int GetTowerIndexSouce(bool isWin)
    {
        int id = getActiveActivityID();
        if(id > 0) {
            GActivityConfig acConfig = GActivityConfig.getG(id);
            GActivityNewTowerConfig ntConfig = GActivityNewTowerConfig.getG(acConfig.functionID);
            var oneData = _d.funcDataMap.get(acConfig.functionID);

            if(oneData != null) {
                // A win reads the battle-pass value of the level just cleared; otherwise it reads
                // the value of the next level to play.
                int ind = isWin ? lastWinIndex : oneData.newTowerIndex;
                if(ind >= 0 && ind < ntConfig.activityBp.Length) {
                    return ntConfig.activityBp[ind];
                }
            }
        }
        return 0;
    }

    public int getActiveActivityID()
    {
        int id = -1;
        for(int i = 0; i < activityIDs.Length; i++) {
            bool flag = hme.hactivity.checkCanJoinActivity(activityIDs[i]);
            if(flag)
            {
                id = activityIDs[i];
                break;
            }
        }

        // The cache is only overwritten on a hit, so a failed scan leaves the previous ID in
        // place.
        if (id != -1)
            curActiveActivityID = id;
        return curActiveActivityID;
    }

    public bool CheckNewTowerActivity(int activityId)
    {
        for(int i = 0; i < activityIDs.Length; i++) {
            if(activityId == activityIDs[i]) {
                return true;
            }
        }
        return false;
    }

    public void SendNewTowerJoin(int funcID) {
        // The join flag is set locally before the request is sent. This relies on checkReset
        // having already created the entry for funcID.
        _d.funcDataMap.get(funcID).isJoin = true;
        hme.send(NewTowerJoinRequest.create(funcID));
        PeltaLor.utils.PeltaLorLog.Instance.GpLogActivityJoinClick(funcID);
    }

    /// <summary>
    /// 是否需要弹出活动新开界面(入口上长标识)
    /// </summary>
    /// <param name="activityId"></param>
    /// <returns></returns>
    public bool CheckNewTowerJoin(int activityId) {
        int functionId = GActivityConfig.getG(activityId).functionID;
        if(hme.hactivity.CheckDynamicActivityJoinInit(functionId))
        {
            return true;
        }

        int num = hme.hactivity.getDynamicActivityTriggerCount(functionId);
        long time = hme.hactivity.getDynamicActivityCDTime(functionId);
        // A trigger count of zero or less, or any remaining CD time, both count as needing the
        // entry marker.
        if (num <= 0 || time > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 是否需要进入关卡时弹出活动新开界面
    /// </summary>
    /// <param name="activityId"></param>
    /// <returns></returns>
    public bool CheckNewTowerPop(int activityId) {
        int functionId = GActivityConfig.getG(activityId).functionID;
        // Any positive remaining time shows the pop, even when the join has already been
        // initialised.
        if(hme.hactivity.getDynamicActivityLastTime(functionId) > 0) {
            return true;
        }

        if(hme.hactivity.CheckDynamicActivityJoinInit(functionId))
        {
            return true;
        }

        return false;
    }

    public void AllLevelFinish(int funcId) {
        // Setting the end time to the current time ends the activity's run at the moment every
        // level is finished.
        hme.hactivity.ChangeEndDynamicTime(funcId, ShineEngine.DateControl.getTimeMillis());
    }
    
    public bool CheckAllLevel(int acId) {
        //当前是不是到最后一关了
        int functionId = GActivityConfig.getG(acId).functionID;
            int towerMax = GActivityNewTowerConfig.getG(functionId).levelLevelIDs.Length;
            // The index reaches the level count only after the last level has been credited by
            // levelResult.
            if(hme.newTower.getHPartData().funcDataMap.get(functionId).newTowerIndex >= towerMax) {
                return true;
            }

        return false;
    }
}
