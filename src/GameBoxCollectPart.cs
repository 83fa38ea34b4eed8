/*
 * Decides once per level whether a collectable box key appears during play and which box it
 * yields. Init resets the per-level state inherited from GameActivityBoxKeyPart, marks the saved
 * drop ids as -1 and takes the first drop script whose conditions match, which fixes a trigger
 * type through GetTriggerType. TriggerKey checks the board against that script each time it is
 * called. On its single success it rolls a box level and then a weighted box, writes the result to
 * player save and adds collect data. ShowKey plays the key's fly-in animation. Per-level drop
 * counts persist in keep ints and decide which boxes may drop.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using TriPeaks.Card;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI;

public class GameBoxCollectPart : GameActivityBoxKeyPart
{
    
    /// <summary>
    /// Script chosen by InitBoxCollectScript; TriggerKey and GetScriptBoxLevel read its thresholds
    /// and level weights.
    /// </summary>
    private GBoxCollectDropScriptConfig _boxCollectTriggerConfig;//触发配置
    public override void Init()
    {
        _scene = HGameC.card.GetCardSceneBase() ;
        _getKey = false;
        _keyNum = 0;
        // Returns without choosing a script when checkOnline fails or no script matches.
        InitBoxCollectScript();
        
        // -1 marks that no box dropped this level; RandomBox overwrites the first two keys when a
        // drop happens.
        HGameC.playerSave.setStringNum(ConstData.BOX_COLLECT_LEVEL_DROP_ID, -1);
        HGameC.playerSave.setStringNum(ConstData.BOX_COLLECT_LEVEL_DROP2_ID, -1);
        HGameC.playerSave.setStringNum(ConstData.BOX_COLLECT_LEVEL_WINST_ID, -1);
    }
    public override void ShowKey(Action callBack = null)
    {
        // Everything below runs in the load callback once the prefab is available, and the prefab
        // is unloaded again when the animation completes.
        LoadControl.loadOne(CardResource.BOX_COLLECT_ACTIVITY_PREFABS_PATH_S, () =>
        {
            GameObject keyObj = LoadControl.getAsset(CardResource.BOX_COLLECT_ACTIVITY_PREFABS_PATH_S);
            Transform keyObjTrans = keyObj.transform;
            string icon = HGameC.player.collectExchange.getItemIcon(972);
            ImageLoader img = keyObjTrans.Find("box1").GetComponent<ImageLoader>();
            img.gameObject.SetActive(true);
            GViewUtils.SetImageItem(img, img.image.rectTransform.sizeDelta.y);
            img.load(icon);

            ImageLoader img2 = keyObjTrans.Find("box2").GetComponent<ImageLoader>();
            string icon2 = HGameC.player.collectExchange.getItemIcon(996);
            // The second box image is hidden when its item icon comes back as an empty string.
            if (string.Empty.Equals(icon2))
            {
                img2.gameObject.SetActive(false);
            }
            else
            {
                img2.gameObject.SetActive(true);
                GViewUtils.SetImageItem(img2, img2.image.rectTransform.sizeDelta.y);
                img2.load(icon2);
            }

            GGameUtils.setCusParent(keyObjTrans, _scene.GetGameInner().getModel().transform);
            // Timeline: pop from scale 0 to 1.2 in 0.25s and settle to 1 by 0.4s; then from 1s to
            // 1.4s tilt, move to the bottle position and shrink to 0.1 together.
            keyObjTrans.localScale = Vector3.zero;
            var iconSeq = DOTween.Sequence();
            iconSeq.Append(keyObjTrans.DOScale(1.2f, 0.25f));
            iconSeq.Insert(0.25f, keyObjTrans.DOScale(1f, 0.15f));
            float delay = 1f;
            iconSeq.Insert(delay, keyObjTrans.DORotate(new Vector3(0f, 0f, -10f), 0.4f,RotateMode.Fast));
            iconSeq.Insert(delay, keyObjTrans.DOLocalMove(_scene.GetGameInner().GameInnerCollectView.GetBottlePos(), 0.4f));
            iconSeq.Insert(delay, keyObjTrans.DOScale(0.1f, 0.4f));
            iconSeq.OnComplete(() =>
            {
                if (keyObj != null)
                {
                    UnityEngine.Object.Destroy(keyObj);
                }
                LoadControl.unloadOne(CardResource.BOX_COLLECT_ACTIVITY_PREFABS_PATH_S);
                // The caller's callback runs before the collect counter is raised by one.
                callBack?.Invoke();
                _scene.GetGameInner().GameInnerCollectView.RefreshCollectNum(1);
            });
        });
    }
    //初始化任务宝箱收集掉落条件脚本
    private void InitBoxCollectScript()
    {
        //判断玩家状态
        if(!HGameC.player.hsystem.checkOnline(false))
            return;
        // Player values gathered once and tested against each script in order; the first match
        // wins.
        int _dailyPassCount = HGameC.playerSave.getStringNum(ConstData.TODAY_CUMULATIVE_LEVEL_SUC_TIMES);
        int _conSucCount = HGameC.player.hrole.getHPartData().nowLastWinTimes;
        int _difficulty_5type = (int) Singleton<TriPeaks.Card.FakeRandomController>.Instance.curFakeRandomType;
        float _goldAdd5Bet = Singleton<CardConditionUtil>.Instance.GoldAdd5Bet;
        int _levelBet = HGameC.player.hrole.getHPartData().enterRate;//进入关卡倍数
        int _dailyTriggerCount = HGameC.playerSave.getStringNum(ConstData.BOX_COLLECT_DAILY_TRIGGER_KEY);
        Ctrl.localLog("任务宝箱活动钥匙掉落条件:"
                      + "当日通关：" + _dailyPassCount.ToString()
                      + ",连胜情况：" + _conSucCount.ToString()
                      + ",剩余金币数比例：" + _goldAdd5Bet.ToString()
                      + ",进入关卡倍数：" + _levelBet.ToString()
                      + ",跃迁后关卡难度：" + _difficulty_5type.ToString()
                      + ",当天出现卡包次数：" + _dailyTriggerCount.ToString()
                      );
        SList<GBoxCollectDropScriptConfig> scriptList = GBoxCollectDropScriptConfig.getGDic().getValueList();
        for (int i = 0; i < scriptList.Count; i++)
        {
            GBoxCollectDropScriptConfig config = (GBoxCollectDropScriptConfig)scriptList.get(i);
            // difficulty_5type is compared here and passed as a bool; the other fields pass the
            // player's raw value.
            if (CardCardDataUtil.isMatchScriptCondition(config.dailyPassCount, _dailyPassCount)
                && CardCardDataUtil.isMatchScriptCondition(config.conSucCount, _conSucCount)
                && CardCardDataUtil.isMatchScriptCondition(config.difficulty_5type, config.difficulty_5type == _difficulty_5type)
                && CardCardDataUtil.isMatchScriptCondition(config.goldAdd5Bet, _goldAdd5Bet)
                && CardCardDataUtil.isMatchScriptCondition(config.dailyTriggerCount, _dailyTriggerCount)
                && CardCardDataUtil.isMatchScriptCondition(config.levelBet, _levelBet)
               )
            {
                Ctrl.localLog("宝箱收集,条件id:" + config.id);
                _boxCollectTriggerConfig = config;
                // The trigger type is drawn from the script's weights by the inherited
                // GetTriggerType.
                _triggerType = GetTriggerType(config.triggerTypeWeight);
                break;
            }
        }
    }
    public override bool TriggerKey()
    {
        // One key per level: after a success every later call returns false.
        if (_getKey)
        {
            //获取过任务宝箱钥匙
            return false;
        }
        bool triggerSuccess  = false;
        switch (_triggerType)
        {
            case (int) GBoxCollectTriggerEnum.TYPE_ELIMINATE://消除指定张牌
                int allDesktopCardNum = _scene.GetStartDesktopCount();
                int curDesktopCardNum = _scene.DesktopSets.Count;
                // Exact equality, so this holds only while the number of removed desktop cards
                // equals the configured count; e.g. 28 at start and 10 configured is true when 18
                // are left.
                triggerSuccess = allDesktopCardNum - curDesktopCardNum == _boxCollectTriggerConfig.eliminateDesktopCardNum;
                break;
            case (int) GBoxCollectTriggerEnum.TYPE_LAST_NUM://剩余几张牌时
                if (_scene.DesktopSets.Count == _boxCollectTriggerConfig.lastDesktopCardNum)
                {
                    // A continueRoad of -1 means the remaining-card count alone is enough;
                    // otherwise the number of roads from the currently available nodes must match
                    // too.
                    if (_boxCollectTriggerConfig.continueRoad == -1)
                    {
                        triggerSuccess = true;
                    }
                    else
                    {
                        triggerSuccess = FakeRandomUtil.getAllRoads(_scene.getAllAvailableNumNodes()) == _boxCollectTriggerConfig.continueRoad;
                    }
                }
                break;
            case (int) GBoxCollectTriggerEnum.TYPE_FORCE://强制出现
                // A forced type leaves triggerSuccess false here.
                break;
        }
        if (triggerSuccess)
        {
            _getKey = true;
            int dropLevel = GetScriptBoxLevel();//掉落level
            // Count of boxes already dropped at this level, kept under a key offset by the level.
            // Boxes whose forbidNum exceeds it are left out, so some boxes can only drop after
            // enough earlier drops.
            int boxNumList = HGameC.player.hsystem.getKeepInt(973010 + dropLevel);
            GBoxCollectBoxConfig[] boxs = GBoxCollectBoxConfig.getGDic().getValues();
            List<GBoxCollectBoxConfig> boxList = new List<GBoxCollectBoxConfig>(4);
            for (int i = 0; i < boxs.Length; i++)
            {
                if (boxs[i] != null)
                {
                    if (boxs[i].level == dropLevel && boxs[i].forbidNum <= boxNumList)
                    {
                        boxList.Add(boxs[i]);
                    }
                }
            }
            // The main box goes to the first drop key. With the incentive active, a second roll
            // from the same filtered list goes to the second key, so that filter does not count
            // the first drop.
            RandomBox(dropLevel, boxList, ConstData.BOX_COLLECT_LEVEL_DROP_ID);
            HGameC.player.collectExchange.addFunctionCollectData(972, 1, true);
            //活动激励
            if (HGameC.player.boxCollect.IsInIncentive(972))
            {
                RandomBox(dropLevel, boxList, ConstData.BOX_COLLECT_LEVEL_DROP2_ID);
                HGameC.player.collectExchange.addFunctionCollectData(996, 1, true);
            }
        }
        return triggerSuccess;
    }

    //根据宝箱等级随机宝箱
    private void RandomBox(int boxLevel, List<GBoxCollectBoxConfig> boxList, string saveKey)
    {
        // Read again here instead of being passed in, so a second call in the same trigger sees
        // the count already raised by the first.
        int boxNum = HGameC.player.hsystem.getKeepInt(973010 + boxLevel);
        int totalWeight = 0;
        for (int i = 0; i < boxList.Count; i++)
        {
            totalWeight += boxList[i].weight;
        }
        // Weighted pick: e.g. weights 5 and 15 give a total of 20, and a roll of 7 passes the
        // first running sum of 5 and stops at 20, choosing the second box. With an empty list
        // nothing is saved and the key keeps the -1 from Init.
        int rate = UnityEngine.Random.Range(0, totalWeight);
        int curWeight = 0;
        for (int i = 0; i < boxList.Count; i++)
        {
            curWeight += boxList[i].weight;
            if (rate < curWeight)
            {
                //掉落宝箱
                HGameC.playerSave.setStringNum(saveKey, boxList[i].id);
                Ctrl.localLog("宝箱收集，宝箱id:" + boxList[i].id);
                // The daily trigger count and the per-level drop count rise only when a box was
                // actually picked.
                HGameC.playerSave.addStringValue(ConstData.BOX_COLLECT_DAILY_TRIGGER_KEY,1);
                boxNum += 1;
                HGameC.player.hsystem.saveKeepInt(973010 + boxLevel, boxNum);
                break;
            }
        }
    }
    //从当前脚本所有可掉落宝箱随机出宝箱等级
    private int GetScriptBoxLevel()
    {
        // Entries are (level, weight) pairs; e.g. (1,60),(2,40) with a roll of 75 passes 60 and
        // stops at level 2.
        DIntData[] boxWeight = _boxCollectTriggerConfig.dropBoxLevel;
        int totalWeight = 0;
        for (int i = 0; i < boxWeight.Length; i++)
        {
            totalWeight += boxWeight[i].value;
        }
        int rate = UnityEngine.Random.Range(0, totalWeight);
        int curWeight = 0;
        // The level is assigned before the weight test, so if no entry stops the loop the last
        // entry's level is returned; 0 comes back only for an empty array.
        int dropBoxLevel = 0;
        for (int i = 0; i < boxWeight.Length; i++)
        {
            dropBoxLevel = boxWeight[i].key;
            curWeight += boxWeight[i].value;
            if (rate < curWeight)
            {
                break;
            }
        }
        return dropBoxLevel;
    }
}
