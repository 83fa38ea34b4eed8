/*
 * Decides at level start whether activity-box keys can drop, and grants them when the level meets
 * the chosen condition. Init resets the level state, then reads player stats, but only when
 * online. It takes the first drop config whose conditions all match, rolls a trigger type from its
 * weights and sets the key count. TriggerKey is called repeatedly during play. Type 1 fires at an
 * exact eliminated-card count, and type 2 fires at an exact remaining count, optionally with a
 * road count. After firing it grants the keys once, and ShowKey animates them to the collect view.
 */
using System;
using System.Linq;
using ShineEngine;
using TriPeaks.Card;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GameActivityBoxKeyPart
{
    protected CardSceneBase _scene;

    /// <summary>
    /// Set once keys are awarded; blocks further awards this level and gates GetKeyNum.
    /// </summary>
    protected bool _getKey;

    /// <summary>
    /// Keys granted on trigger; stays 0 for trigger type 3 or when no config matched.
    /// </summary>
    protected int _keyNum;

    /// <summary>
    /// TriggerKey acts on 1 and 2 only; 0 (no config) and 3 never fire.
    /// </summary>
    protected int _triggerType;

    private GActivityBoxDropScriptConfig _triggerConfig;

    public virtual void Init()
    {
        _scene = HGameC.card.GetCardSceneBase();
        _getKey = false;
        _keyNum = 0;
        _triggerType = 0;
        _triggerConfig = null;
        InitActivityBoxKey();

        // These resets run regardless of the online check inside InitActivityBoxKey.
        HGameC.player.activityBox.LevelDropKeyFromMap.clear();
        HGameC.player.activityBox.GameBigTicketId = -1;
    }

    private void InitActivityBoxKey()
    {
        // Offline, no config is chosen, so _triggerType stays 0 and TriggerKey never fires.
        if (!HGameC.player.hsystem.checkOnline())
        {
            return;
        }

        int dailyPassCount = HGameC.playerSave.getStringNum(ConstData.TODAY_CUMULATIVE_LEVEL_SUC_TIMES);
        int conSucCount = HGameC.player.hrole.getHPartData().nowLastWinTimes;
        int difficulty_5type = (int)FakeRandomController.Instance.curFakeRandomType;
        float goldAdd5Bet = CardConditionUtil.Instance.GoldAdd5Bet;
        int levelBet = HGameC.player.hrole.getHPartData().enterRate;
        int dailyTriggerCount = GetDailyTriggerKeyCount();

        Ctrl.localLog("任务宝箱活动钥匙掉落条件:当日通关：" + dailyPassCount +
            ",连胜情况：" + conSucCount +
            ",剩余金币数比例：" + goldAdd5Bet +
            ",进入关卡倍数：" + levelBet +
            ",跃迁后关卡难度：" + difficulty_5type +
            ",当天出现卡包次数：" + dailyTriggerCount);

        // Configs are tested in list order and the first one whose conditions all match wins.
        SList<GActivityBoxDropScriptConfig> list = GActivityBoxDropScriptConfig.getGDic().getValueList();
        for (int index = 0; index < list.Count; index++)
        {
            GActivityBoxDropScriptConfig conf = list[index];
            if (CardCardDataUtil.isMatchScriptCondition(conf.dailyPassCount, dailyPassCount)
            && CardCardDataUtil.isMatchScriptCondition(conf.conSucCount, conSucCount)
            && CardCardDataUtil.isMatchScriptCondition(conf.difficulty_5type, conf.difficulty_5type == difficulty_5type)
            && CardCardDataUtil.isMatchScriptCondition(conf.goldAdd5Bet, goldAdd5Bet)
            && CardCardDataUtil.isMatchScriptCondition(conf.dailyTriggerCount, dailyTriggerCount)
            && CardCardDataUtil.isMatchScriptCondition(conf.levelBet, levelBet))
            {
                Ctrl.localLog("生成任务宝箱活动9钥匙,条件id:" + conf.id);
                _triggerConfig = conf;
                _triggerType = GetTriggerType(conf.triggerTypeWeight);
                break;
            }
        }

        if (_triggerConfig != null)
        {
            // Type 3 leaves _keyNum at 0.
            if (_triggerType != 3)
            {
                _keyNum = _triggerConfig.dropKeyNum;
            }
        }
    }

    /// <summary>
    /// 随机钥匙类型
    /// </summary>
    /// <param name="triggerTypeWeight"></param>
    /// <returns></returns>
    protected int GetTriggerType(int[] triggerTypeWeight)
    {
        // Weighted pick returning a 1-based index: weights [2,3,5] sum to 10, and num 4 passes the
        // 2 bucket and falls into the bucket ending at 5, giving 2.
        int num = MathUtils.randomInt(triggerTypeWeight.Sum());
        int curNum = 0;

        for (int i = 0; i < triggerTypeWeight.Length; i++)
        {
            curNum += triggerTypeWeight[i];
            if (num < curNum)
            {
                return i + 1;
            }
        }
        // Reached only when num lands in no bucket.
        return 0;
    }

    /// <summary>
    /// 检测任务宝箱钥匙卡包达成
    /// </summary>
    /// <returns></returns>
    public virtual bool TriggerKey()
    {
        if (_getKey)
        {
            return false;
        }

        bool bCheck = false;
        switch (_triggerType)
        {
            case 1:
                {
                    int startNum = _scene.GetStartDesktopCount();
                    int curNum = _scene.DesktopSets.Count;
                    // Fires only on a call where exactly eliminateDesktopCardNum cards have left
                    // the desktop; e.g. a start of 28 and a target of 10 fire at 18 remaining.
                    bCheck = startNum - curNum == _triggerConfig.eliminateDesktopCardNum;
                }
                break;
            case 2:
                {
                    if (_scene.DesktopSets.Count == _triggerConfig.lastDesktopCardNum)
                    {
                        // At -1 the remaining-count test alone is enough; otherwise the road count
                        // of the available number nodes must match as well.
                        if (_triggerConfig.continueRoad == -1)
                        {
                            bCheck = true;
                        }
                        else
                        {
                            bCheck = FakeRandomUtil.getAllRoads(_scene.getAllAvailableNumNodes()) == _triggerConfig.continueRoad;
                        }
                    }
                }
                break;
            case 3:
                break;
            default:
                break;
        }

        if (bCheck)
        {
            _getKey = true;
            // The award goes to collect item 921 and slot 3 of LevelDropKeyFromMap, and the daily
            // counter read at the next Init grows by one.
            HGameC.player.collectExchange.addFunctionCollectData(921, _keyNum, true);
            //添加来自场景的钥匙
            HGameC.player.activityBox.LevelDropKeyFromMap[3] += _keyNum;
            AddDailyTriggerKeyCount();
        }

        return bCheck;
    }

    private void AddDailyTriggerKeyCount()
    {
        HGameC.playerSave.addStringValue(ConstData.ACTIVITY_BOX_DAILY_TRIGGER_KEY, 1);
    }

    private int GetDailyTriggerKeyCount()
    {
        return HGameC.playerSave.getStringNum(ConstData.ACTIVITY_BOX_DAILY_TRIGGER_KEY);
    }

    public virtual void ShowKey(Action callBack = null)
    {
        // Loads the key prefab, shows item 921's icon and parents it under the game inner model
        // before animating.
        LoadControl.loadOne(CardResource.GAME_ACTIVITY_BOX_KEY_PREFABS_PATH_S, () =>
        {
            GameObject node = LoadControl.getAsset(CardResource.GAME_ACTIVITY_BOX_KEY_PREFABS_PATH_S);
            Transform trans = node.transform;
            Transform keyTrans = trans.Find("key");
            (keyTrans.Find("Text_chance").GetComponent<Text>()).gameObject.SetActive(false);
            ImageLoader il = trans.Find("key/Image_key").GetComponent<ImageLoader>();
            il.gameObject.SetActive(true);
            string icon = HGameC.player.collectExchange.getItemBigIcon(921);
            GViewUtils.SetImageItem(il, il.image.rectTransform.sizeDelta.y);
            il.load(icon);
            var text = keyTrans.Find("Text_count").GetComponent<Text>();
            // A single key shows no count; more show e.g. x3.
            if (_keyNum == 1)
            {
                text.gameObject.SetActive(false);
            }
            else
            {
                text.gameObject.SetActive(true);
                text.text = string.Format("x{0}", _keyNum);
            }

            trans.Find("Button_mask").GetComponent<Button>().gameObject.SetActive(false);


            GGameUtils.setCusParent(trans, _scene.GetGameInner().getModel().transform);

            keyTrans.localScale = UnityEngine.Vector3.zero;
            // Timeline: pop to 1.2 over 0.25 s and settle to 1 by 0.4 s, then from 1 s rotate, fly
            // to the bottle and shrink to 0.1 together, ending at 1.4 s.
            var icoSeq = DOTween.Sequence();
            icoSeq.Append(keyTrans.DOScale(1.2f, 0.25f));
            icoSeq.Insert(0.25f, keyTrans.DOScale(1f, 0.15f));


            var pos = _scene.GetGameInner().GameInnerCollectView.GetBottlePos();
            var spaceTime = 1f;
            icoSeq.Insert(spaceTime, keyTrans.DORotate(new UnityEngine.Vector3(0, 0, -10f), 0.4f));
            icoSeq.Insert(spaceTime, keyTrans.DOLocalMove(pos, 0.4f));
            icoSeq.Insert(spaceTime, keyTrans.DOScale(0.1f, 0.4f));
            // Cleanup destroys the instance and unloads the prefab, then calls callBack and adds
            // one to the collect view count.
            icoSeq.OnComplete(() =>
            {
                if (node != null)
                {
                    UnityEngine.Object.Destroy(node);
                }
                LoadControl.unloadOne(CardResource.GAME_ACTIVITY_BOX_KEY_PREFABS_PATH_S);
                callBack?.Invoke();
                _scene.GetGameInner().GameInnerCollectView.RefreshCollectNum(1);
            });

        });
    }

    public int GetKeyNum()
    {
        // 0 until TriggerKey has awarded keys.
        if (_getKey == false)
        {
            return 0;
        }
        return _keyNum;
    }

    public void Dispose()
    {
        _scene = null;
    }
}
