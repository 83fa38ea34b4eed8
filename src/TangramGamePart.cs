/*
 * Holds the client-side state of a tangram puzzle activity, with one record per function id in
 * _d.funcDataMap. Opening a tangram activity creates or resets that function's record along with
 * the shared view fields. Player actions go out as requests, and the matching do methods apply the
 * server's reply to the record and dispatch events. The queries join the stored sets with the
 * debris and riddle config tables to tell which pieces are activated or placed, which pictures are
 * finished, what is unlocked and whether a reward can be claimed.
 */
using System;
using ShineEngine;

/// <summary>
/// 七巧板试玩游戏部分
/// </summary>
public class TangramGamePart: PlayerBasePart
{
    /** 主角色 */
    public HPlayer hme;
    /** 数据 */
    private TangramGamePartData _d;
    
    /// <summary>
    /// Set true by doTangramGamePuzzlePicture and reset to false when a tangram activity opens.
    /// </summary>
    public bool _isCommit;
    
    /// <summary>
    /// -1 means no saved page or scroll position; both are reset on open, and the scroll position
    /// is also reset when a picture is finished.
    /// </summary>
    public int processPage = -1;
    public int processScrollPos = -1;

    public bool BtnContinuedActive;

    /// <summary>
    /// -1 until SetTotalScore stores the total sent by the server.
    /// </summary>
    public int beforeTotalScore = -1;
    
    public override void setMe(Player player)
    {
        base.setMe(player);
        hme=(HPlayer)player;
    }
    
    public override void setData(BaseData data)
    {
        base.setData(data);

        _d=(TangramGamePartData)data;
    }
    
    public TangramGamePartData getHPartData()
    {
        return _d;
    }
    
    protected override BaseData createPartData()
    {
        return new TangramGamePartData();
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
    
    //刷数据前置
    protected override void beforeMakeData()
    {
    
    }

    public override void onFunctionOpen(int id)
    {
        
    }
    
    public override void onFunctionClose(int id)
    {
        
    }

    //活动开启
    public override void onActivityOpen(int id, bool atTime)
    {
        base.onActivityOpen(id, atTime);
        // The open event fires only for the three tangram activity types, but the reset below runs
        // for any activity whose function id has a tangram main config.
        if (id == ActivityType.Tangram_1
            || id == ActivityType.Tangram_2
            || id == ActivityType.Tangram_3)
        {
            hme.dispatch(GameEventType.Tangram_Activity_open, id);
        }
        
        int functionId = GActivityConfig.getG(id).functionID;
        // Activities without a tangram main config stop here.
        if (null == GTangramGameMainConfig.getG(functionId))
        {
            return;
        }
        
        // The record is created with defaults the first time this function opens.
        TangramGameData itemData = _d.funcDataMap.get(functionId);
        if (null == itemData)
        {
            itemData = new TangramGameData();
            itemData.initDefault();
            _d.funcDataMap.put(functionId, itemData);
        }
        
        // Every open wipes the score, claimed rewards, finished pictures and piece progress, so a
        // reopened activity starts from zero even when a record already existed.
        itemData.totalScore = 0;
        itemData.gainScoreRewardIndexSet.clear();
        itemData.puzzleFinishRiddleIdSet.clear();
        itemData.activateDebrisInfoMap.clear();
        itemData.puzzleSuccessDebrisIdMap.clear();
        
        // 重置
        processScrollPos = -1;
        // These view fields are shared by all functions, so opening any tangram function resets
        // them.
        processPage = -1;
        _isCommit = false;
        beforeTotalScore = -1;
    }
    
    //活动关闭
    public override void onActivityClose(int id, bool atTime)
    {
        base.onActivityClose(id, atTime);
    }

    public TangramGameData GetTangramGameData(int functionId)
    {
        // Returns null for a function that has never opened.
        if (_d.funcDataMap.contains(functionId))
        {
            return _d.funcDataMap.get(functionId);
        }

        return null;
    }
    
    public IntList GetActivateDebrisInfoMap(int functionId, int riddleId)
    {
        if (_d.funcDataMap.contains(functionId))
        {
            TangramGameData itemData = _d.funcDataMap.get(functionId);
            if (itemData.activateDebrisInfoMap.contains(riddleId))
            {
                // Returns null when no piece of this riddle has been activated yet.
                return itemData.activateDebrisInfoMap.get(riddleId);
            }
        }

        return null;
    }

    public bool CheckDebrisActivate(int functionId, int riddleId, int debrisId)
    {
        if (_d.funcDataMap.contains(functionId))
        {
            TangramGameData itemData = _d.funcDataMap.get(functionId);
            if (itemData.activateDebrisInfoMap.contains(riddleId))
            {
                return itemData.activateDebrisInfoMap.get(riddleId).contains(debrisId);
            }
        }

        return false;
    }

    public IntList GetPuzzleSuccessDebrisIdMap(int functionId, int riddleId)
    {
        if (_d.funcDataMap.contains(functionId))
        {
            TangramGameData itemData = _d.funcDataMap.get(functionId);
            if (itemData.puzzleSuccessDebrisIdMap.contains(riddleId))
            {
                // Returns null when no piece of this riddle has been placed yet.
                return itemData.puzzleSuccessDebrisIdMap.get(riddleId);
            }
        }

        return null;
    }

    public bool CheckDebrisPuzzleSuccess(int functionId, int riddleId, int debrisId)
    {
        if (_d.funcDataMap.contains(functionId))
        {
            TangramGameData itemData = _d.funcDataMap.get(functionId);
            if (itemData.puzzleSuccessDebrisIdMap.contains(riddleId))
            {
                return itemData.puzzleSuccessDebrisIdMap.get(riddleId).contains(debrisId);
            }
        }

        return false;
    }

    public bool CheckRiddleIsPuzzleFinish(int functionId, int riddleId)
    {
        // A riddle with no placed list is not finished. One with a list but no matching debris
        // configs counts as finished.
        IntList puzzleSuccessDebrisIdMap = GetPuzzleSuccessDebrisIdMap(functionId, riddleId);
        if (null == puzzleSuccessDebrisIdMap)
        {
            return false;
        }

        bool finish = true;
        // The whole debris table is scanned; return inside the lambda only skips to the next
        // config. Finished means every config whose pictureId equals riddleId is in the placed
        // list.
        GTangramDebrisConfig.getGDic().forEachValue((debrisConfig)=>
        {
            if (debrisConfig.pictureId != riddleId)
            {
                return;
            }

            if (!puzzleSuccessDebrisIdMap.contains(debrisConfig.debrisId))
            {
                finish = false;
            }
        });

        return finish;
    }

    public bool IsContainIndex(int functionId, int index)
    {
        // False when there is no record, so unknown functions never count as claimed.
        return _d.funcDataMap.contains(functionId) && _d.funcDataMap.get(functionId).gainScoreRewardIndexSet.contains(index);
    }
    
    public void SetTotalScore(int functionId, int totalScore)
    {
        if (_d.funcDataMap.contains(functionId))
        {
            // Unknown function ids are ignored, and beforeTotalScore is then left unchanged.
            _d.funcDataMap.get(functionId).totalScore = totalScore;
            beforeTotalScore = totalScore;
            
        }
    }

    public void AddTotalScore(int functionId, int Score)
    {
        if (_d.funcDataMap.contains(functionId))
        {
            // Adds with no upper bound; unknown function ids are ignored.
            _d.funcDataMap.get(functionId).totalScore += Score;
        }
    }

    public int GetFinishedMaxPictureId(int functionID)
    {
        TangramGameData itemData = _d.funcDataMap.get(functionID);
        if (null == itemData)
        {
            // With no record or no finished riddle the result is 0. For example, finished {2, 5,
            // 3} gives 5.
            return 0;
        }
        
        IntSet intSet = itemData.puzzleFinishRiddleIdSet;
        int maxPictureId = 0;
        if (null == intSet)
        {
            return maxPictureId;
        }
        
        foreach (int key in intSet)
        {
            if (maxPictureId < key)
            {
                maxPictureId = key;
            }
        }

        return maxPictureId;
    }

    public int GetConfigMaxPictureId()
    {
        // The maximum pictureId over every riddle config, whatever its function.
        LongObjectMap<GTangramRiddleConfig> intSet = GTangramRiddleConfig.getGDic();
        int maxPictureId = 0;
        
        foreach (GTangramRiddleConfig riddleConfig in intSet)
        {
            if (maxPictureId < riddleConfig.pictureId)
            {
                maxPictureId = riddleConfig.pictureId;
            }
        }

        return maxPictureId;
    }

    public bool IsDiscreteUnLockPicture(int functionId, int riddleId)
    {
        // A riddle marked unlock in config is always open. Otherwise the previous id must be
        // finished; for example, riddle 4 opens once 3 is in the finished set.
        bool isUnlock = GTangramRiddleConfig.getG(functionId, riddleId).unlock;
        if (isUnlock.Equals(true))
        {
            return true;
        }
        
        return _d.funcDataMap.contains(functionId) && _d.funcDataMap.get(functionId).puzzleFinishRiddleIdSet.contains(riddleId - 1);
    }

    public bool CheckGiftCanBuy(int activityId, int[] giftFunctionIds)
    {
        // Resolves the gift's function id through the operations activity part and asks that part
        // whether it can be bought.
        int functionId = hme.operationsActivity1.GetGiftFunctionId(activityId, giftFunctionIds);
        return hme.operationsActivity1.CheckSingleCanBuy(functionId);
    }

    public int GetGrandReward(int functionId)
    {
        // The grand reward is the last score section. For example, four sections give index 3, and
        // the reward id also depends on the player's level.
        SList<int> scoreSectionList = GTangramGameMainConfig.scoreSectionTool.needScoreDic.get(functionId);
        int levelId = hme.hrole.getHPartData().levelLevel;
        return GTangramGameMainConfig.scoreSectionTool.GetRewardIDByIndex(functionId, scoreSectionList.Count - 1, levelId);
    }

    public void TangramGameActivateDebris(int functionId, int riddleId, int debrisId)
    {
        // Only sends the request; doTangramGameActivateDebris applies the reply.
        ReceiveTangramGameActivateDebrisRequest.create(functionId, riddleId, debrisId).send();
    }

    public void doTangramGameActivateDebris(int functionId, int riddleId, int debrisId)
    {
        // Stores the activated piece under its riddle, creating the riddle's list with its first
        // piece. The success event is dispatched even when the function has no record.
        if (_d.funcDataMap.contains(functionId))
        {
            TangramGameData itemData = _d.funcDataMap.get(functionId);
            if (itemData.activateDebrisInfoMap.contains(riddleId))
            {
                itemData.activateDebrisInfoMap.get(riddleId).add(debrisId);
            }
            else
            {
                IntList debrisIdList = new IntList();
                debrisIdList.add(debrisId);
                itemData.activateDebrisInfoMap.put(riddleId, debrisIdList);
            }
        }

        hme.dispatch(GameEventType.Tangram_Debris_Activate_Success, debrisId);
    }

    public void TangramGamePuzzlePicture(int functionId, int riddleId, IntList debrisIds, bool autoPuzzle)
    {
        ReceiveTangramGamePuzzlePictureRequest.create(functionId, riddleId, debrisIds, autoPuzzle).send();
    }

    public void doTangramGamePuzzlePicture(int functionId, int riddleId, IntList debrisIds, bool autoPuzzle)
    {
        if (_d.funcDataMap.contains(functionId))
        {
            _isCommit = true;
            
            TangramGameData itemData = _d.funcDataMap.get(functionId);
            if (itemData.puzzleSuccessDebrisIdMap.contains(riddleId))
            {
                // Placed pieces are appended to the riddle's list; on the first placement the
                // given list is put into the map.
                IntList debrisIdList = itemData.puzzleSuccessDebrisIdMap.get(riddleId);
                for (int i = 0; i < debrisIds.Count; ++i)
                {
                    debrisIdList.add(debrisIds[i]);
                }
            }
            else
            {
                itemData.puzzleSuccessDebrisIdMap.put(riddleId, debrisIds);
            }

            // Each placed piece adds its config gainScore to the local total, which a later reward
            // claim replaces with the server total through SetTotalScore.
            for (int i = 0; i < debrisIds.Count; ++i)
            {
                int debrisId = debrisIds[i];
                GTangramDebrisConfig debrisConfig = GTangramDebrisConfig.getG(riddleId, debrisId);
                AddTotalScore(functionId, debrisConfig.gainScore);
            }

            // 如果拼图完成, 则将这个图加入拼图完成的pictureId集合里
            if (CheckRiddleIsPuzzleFinish(functionId, riddleId))
            {
                // Adding the riddle here is what GetFinishedMaxPictureId, IsDiscreteUnLockPicture
                // and allComplete read.
                itemData.puzzleFinishRiddleIdSet.add(riddleId);
                
                // After a finished picture the saved scroll position is dropped.
                processScrollPos = -1;
            }
        }
        // The payload is an array of the placed ids and the autoPuzzle flag, dispatched even when
        // no record exists.
        hme.dispatch(GameEventType.Tangram_Debris_Puzzle_Success, new object[]{debrisIds, autoPuzzle});
    }
    
    public void TangramGameGainReward(int functionId, int rewardIndex)
    {
        // Checked in order: main config exists, index is in range, not already claimed, enough
        // score. Only then is the request sent.
        if (null == GTangramGameMainConfig.getG(functionId))
        {
            me.warnLog("七巧板活动,领奖,functionId错误,functionId", functionId);
            return;
        }
        
        SList<int> scoreSectionList = GTangramGameMainConfig.scoreSectionTool.needScoreDic.get(functionId);
        if (rewardIndex < 0 || scoreSectionList.Count <= rewardIndex)
        {
            me.warnLog("七巧板活动,领奖,奖励index不合法,functionId,rewardIndex", functionId,rewardIndex);
            return;
        }
        
        TangramGameData itemData = _d.funcDataMap.get(functionId);
        if (itemData.gainScoreRewardIndexSet.contains(rewardIndex))
        {
            me.warnLog("七巧板活动,领奖,奖励已领取无需重复领取,functionId,rewardIndex", functionId, rewardIndex);
            return;
        }
        
        // For example, with sections [100, 300] and a total of 250, index 1 needs 300, so it warns
        // and returns.
        int needScore = scoreSectionList[rewardIndex];
        if (itemData.totalScore < needScore)
        {
            me.warnLog("七巧板活动,领奖,积分要求不满足,functionId,rewardIndex,totalScore,needScore", functionId, rewardIndex, itemData.totalScore, needScore);
            return;
        }
        
        ReceiveTangramGameGainRewardRequest.create(functionId, rewardIndex).send();
    }

    public void doTangramGameGainReward(int functionId, bool successStatus, int rewardIndex, int totalScore)
    {
        // A failed reply changes nothing. On success the index is marked as claimed and the
        // server's total replaces both the record total and beforeTotalScore.
        if (successStatus)
        {
            if (_d.funcDataMap.contains(functionId))
            {
                TangramGameData itemData = _d.funcDataMap.get(functionId);
                if (!itemData.gainScoreRewardIndexSet.contains(rewardIndex))
                {
                    itemData.gainScoreRewardIndexSet.add(rewardIndex);
                }
            }
            SetTotalScore(functionId, totalScore);
            hme.dispatch(GameEventType.Tangram_GainReward_Success);
        }
    }

    public int GetPuzzleFinishRiddleCount(int functionId)
    {
        TangramGameData itemData = _d.funcDataMap.get(functionId);
        if (null == itemData)
        {
            return 0;
        }

        // Number of distinct finished riddles, or 0 with no record.
        return itemData.puzzleFinishRiddleIdSet.Count;
    }

    // 该活动是否全部完成
    public bool allComplete(int functionId)
    {
        TangramGameData itemData = _d.funcDataMap.get(functionId);
        if (null == itemData)
        {
            return false;
        }

        IntSet puzzleFinishRiddleIdSet = itemData.puzzleFinishRiddleIdSet;

        LongObjectMap<GTangramRiddleConfig> riddleConfigMap = GTangramRiddleConfig.getGDic();
        // Counts riddle configs whose id equals functionId and how many of their pictureIds are
        // finished. A function with no riddle configs yields 0 == 0 and counts as complete.
        int completeCount = 0;
        int maxCount = 0;
        
        foreach (GTangramRiddleConfig riddleConfig in riddleConfigMap)
        {
            if (riddleConfig.id != functionId)
            {
                continue;
            }

            if (puzzleFinishRiddleIdSet.contains(riddleConfig.pictureId))
            {
                completeCount += 1;
            }

            maxCount += 1;
        }

        return completeCount == maxCount;
    }
}
