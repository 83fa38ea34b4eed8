/*
 * Decides once per level whether a card pack appears during play and how many packs it is worth.
 * Init clears the state, and InitCardPack takes the first matching drop script, which fixes a
 * trigger type and its thresholds. For the trigger types that depend on the board, it also looks
 * up the pack item and count for the player's entry rate. TriggerCardPack checks the board against
 * those thresholds, succeeds at most once and raises a daily counter kept in player save.
 * ShowCardPack then animates the pack to the ticket slot. GetCardPackItemIdNum reports the pack,
 * giving an empty pair until a trigger has happened.
 */
using System;
using DG.Tweening;
using ShineEngine;
using TriPeaks.Card;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI;

public class GameCardCollectPart
{
    private CardSceneBase _scene;
    private bool _getCardPack;
    private int _triggerType;
    private int _eliminateDesktopCardNum;
    private int _lastDesktopCardNum;
    private int _continueRoad;
    /// <summary>
    /// key is the pack item id and value the pack count; (0,0) means no pack.
    /// </summary>
    private DIntData _cardPackItemIdNum;//卡包数量
    public  void Init()
    {
        _scene = HGameC.card.GetCardSceneBase();
        _getCardPack = false;
        _triggerType = 0;
        _cardPackItemIdNum = DIntData.create(0, 0);
        InitCardPack();
    }


    //初始化卡牌收集卡包掉落条件脚本
    private void InitCardPack()
    {
        //判断玩家状态
        if(!HGameC.player.hsystem.checkOnline(false))
            return;
        // Values gathered once; the daily count also feeds the upperLimit check.
        int _dailyPassCount = HGameC.playerSave.getStringNum(ConstData.TODAY_CUMULATIVE_LEVEL_SUC_TIMES);
        int _conSucCount = HGameC.player.hrole.getHPartData().nowLastWinTimes;
        int _difficulty_5type = (int) Singleton<TriPeaks.Card.FakeRandomController>.Instance.curFakeRandomType;
        float _goldAdd5Bet = Singleton<CardConditionUtil>.Instance.GoldAdd5Bet;
        int _levelBet = HGameC.player.hrole.getHPartData().enterRate;//进入关卡倍数
        int _dailyTriggerCount = GetDailyTriggerCardPackCount();//每日已触发卡包次数
        Ctrl.localLog("卡牌收集卡包条件:"
                      + "当日通关：" + _dailyPassCount.ToString()
                      + ",连胜情况：" + _conSucCount.ToString()
                      + ",剩余金币数比例：" + _goldAdd5Bet.ToString()
                      + ",进入关卡倍数：" + _levelBet.ToString()
                      + ",跃迁后关卡难度：" + _difficulty_5type.ToString()
                      + ",当天出现卡包次数：" + _dailyTriggerCount.ToString()
                      );
        SList<GCardCollectScriptConfig> scriptList = GCardCollectScriptConfig.getGDic().getValueList();
        for (int i = 0; i < scriptList.Count; i++)
        {
            GCardCollectScriptConfig config = (GCardCollectScriptConfig)scriptList.get(i);
            // difficulty_5type and isLevelBet1 are compared here and passed as bools; isLevelBet1
            // 1 requires an entry rate of exactly 1, any other setting a different rate.
            if (CardCardDataUtil.isMatchScriptCondition(config.dailyPassCount, _dailyPassCount)
                && CardCardDataUtil.isMatchScriptCondition(config.conSucCount, _conSucCount)
                && CardCardDataUtil.isMatchScriptCondition(config.difficulty_5type, config.difficulty_5type == _difficulty_5type)
                && CardCardDataUtil.isMatchScriptCondition(config.goldAdd5Bet, _goldAdd5Bet)
                && CardCardDataUtil.isMatchScriptCondition(config.dailyTriggerCount, _dailyTriggerCount)
                && CardCardDataUtil.isMatchScriptCondition(config.isLevelBet1, config.isLevelBet1 == 1 ? (_levelBet == 1) : (_levelBet != 1))
                && CardCardDataUtil.IsMatchUpperLimit(config.upperLimit, _dailyTriggerCount)
               )
            {
                Ctrl.localLog("生成卡牌收集卡包,条件id:" + config.id);
                _triggerType = GetTriggerType(config.triggerTypeWeight);
                _eliminateDesktopCardNum = config.eliminateDesktopCardNum;
                _lastDesktopCardNum = config.lastDesktopCardNum;
                _continueRoad = config.continueRoad;
                break;
            }
        }
        // Pack contents are looked up only for trigger types that depend on the board; with
        // TYPE_NONE or TYPE_FORCE _cardPackItemIdNum stays (0,0).
        if (_triggerType != (int) GCardCollectTriggerEnum.TYPE_NONE
            && _triggerType != (int)GCardCollectTriggerEnum.TYPE_FORCE)
        {
            // ratePackLevel is indexed by entry rate minus one, so rate 1 reads element 0; the
            // pair's key is a pack config id and its value the count.
            var cardPackWeight = GCardCollectMainConfig.getG(GActivityConfig.getG(488).functionID).ratePackLevel[_levelBet - 1];
            // A zero key or count leaves the pair at (0,0).
            if (cardPackWeight.key > 0 && cardPackWeight.value > 0)
            {
                GCardCollectCardPackConfig cardPackConfig = GCardCollectCardPackConfig.getG(cardPackWeight.key);
                if (cardPackConfig != null)
                {
                    _cardPackItemIdNum = DIntData.create(cardPackConfig.itemID, cardPackWeight.value);
                }
            }
        }
    }
    /// <summary>
    /// Maps a weight array to a trigger type, with index i giving type i+1. E.g. weights [2,3,5]
    /// total 10; a roll of 4 passes the running sum 2 and stops at 5, giving type 2. If no running
    /// sum exceeds the roll, as with all-zero weights, TYPE_NONE is returned.
    /// </summary>
    private int GetTriggerType(int[] triggerTypeWeight)
    {
        int totalWeight = 0;
        foreach (var weight in triggerTypeWeight)
        {
            totalWeight += weight;
        }
        int rate = MathUtils.randomInt(totalWeight);
        int curWeight = 0;
        for (int i = 0; i < triggerTypeWeight.Length; i++)
        {
            curWeight += triggerTypeWeight[i];
            if (rate < curWeight)
            {
                return i + 1;
            }
        }
        return (int) GCardCollectTriggerEnum.TYPE_NONE;
    }
    public bool TriggerCardPack()
    {
        // At most one pack per level.
        if (_getCardPack)
        {
            return false;
        }
        bool triggerSuccess  = false;
        switch (_triggerType)
        {
            case (int) GCardCollectTriggerEnum.TYPE_ELIMINATE://消除指定张牌
                int allDesktopCardNum = _scene.GetStartDesktopCount();
                int curDesktopCardNum = _scene.DesktopSets.Count;
                // Exact equality on the number of removed desktop cards, so it succeeds only at
                // that count.
                triggerSuccess = allDesktopCardNum - curDesktopCardNum == _eliminateDesktopCardNum;
                break;
            case (int) GCardCollectTriggerEnum.TYPE_LAST_NUM://剩余几张牌时
                if (_scene.DesktopSets.Count == _lastDesktopCardNum)
                {
                    // -1 means the count of remaining cards alone is enough.
                    if (_continueRoad == -1)
                    {
                        triggerSuccess = true;
                    }
                    else
                    {
                        triggerSuccess = FakeRandomUtil.getAllRoads(_scene.getAllAvailableNumNodes()) == _continueRoad;
                    }
                }
                break;
            case (int) GCardCollectTriggerEnum.TYPE_FORCE://强制出现
                // A forced type never succeeds here.
                break;
        }
        if (triggerSuccess)
        {
            _getCardPack = true;
            // Counted only on success, so the daily count read at the next InitCardPack includes
            // it.
            AddDailyTriggerCardPackCount();
        }
        return triggerSuccess;

    }
    //增加每日触发的卡包次数
    private void  AddDailyTriggerCardPackCount()
    {
        HGameC.playerSave.addStringValue(ConstData.CARD_COLLECT_DAILY_TRIGGER_CARD_PACK,1);
    }
    //获取每日触发的卡包次数
    private int GetDailyTriggerCardPackCount()
    {
        return HGameC.playerSave.getStringNum(ConstData.CARD_COLLECT_DAILY_TRIGGER_CARD_PACK);
    }
    public void ShowCardPack(Action callBack = null)
    {
        // Clicks stay disabled from here until the animation's completion handler turns them back
        // on.
        _scene.allclickEnable(false, false);
        LoadControl.loadOne(CardResource.GAME_CARD_PACK_PREFABS_PATH_S, () =>
        {
            GameObject cardPack = LoadControl.getAsset(CardResource.GAME_CARD_PACK_PREFABS_PATH_S);
            ImageLoader cardPackImg = cardPack.transform.Find("Image_cardPack").GetComponent<ImageLoader>();
            ImageLoader cardPackNumImg = cardPack.transform.Find("Image_cardPackNum").GetComponent<ImageLoader>();
            string icon = string.Empty;
            // The icon stays empty when the pack item has no config, and that empty icon is what
            // the collect view receives at the end.
            var itemData = GItemConfig.getG(_cardPackItemIdNum.key);
            if (itemData != null)
            {
                icon = itemData.iconBig;
                GViewUtils.SetImageItem(cardPackImg, cardPackImg.image.rectTransform.sizeDelta.y);
                cardPackImg.load(icon);
            }
            // Count 1 hides the badge, 2 to 4 load their own images, and any other value,
            // including 0, hides it.
            if (_cardPackItemIdNum.value == 1)
            {
                cardPackNumImg.gameObject.SetActive(false);
            }
            else
            {
                cardPackNumImg.gameObject.SetActive(true);
                switch (_cardPackItemIdNum.value)
                {
                    case 2:
                        cardPackNumImg.load(GGlobal.cardCollectPackNumX2);
                        break;
                    case 3:
                        cardPackNumImg.load(GGlobal.cardCollectPackNumX3);
                        break;
                    case 4:
                        cardPackNumImg.load(GGlobal.cardCollectPackNumX4);
                        break;
                    default:
                        cardPackNumImg.gameObject.SetActive(false);
                        break;
                }
            }
            GameObject finishEff = cardPack.transform.Find("FinishEff").gameObject;
            // The effect starts hidden and is shown and reset once the pop-in steps end at 0.4s.
            finishEff.gameObject.SetActive(false);
            UI_StreamerEffect streamerEffect = finishEff.transform.GetComponent<UI_StreamerEffect>();
            float finishEffWait = streamerEffect.m_duration;

            GGameUtils.setCusParent(cardPack.transform, _scene.GetGameInner().getModel().transform);
            cardPack.transform.localScale = Vector3.zero;
            var iconSeq = DOTween.Sequence();
            iconSeq.Append(cardPack.transform.DOScale(1.2f, 0.25f));
            iconSeq.Insert(0.25f, cardPack.transform.DOScale(1f, 0.15f));
            iconSeq.AppendCallback(() =>
            {
                finishEff.gameObject.SetActive(true);
                streamerEffect.Reset();
            });
            // The fly-out waits for the effect: e.g. a duration of 1.0 starts the tilt, move and
            // shrink at 1.4s, and they end at 1.8s.
            float delay = finishEffWait + 0.4f;
            iconSeq.Insert(delay, cardPack.transform.DORotate(new Vector3(0f, 0f, -10f), 0.4f,RotateMode.Fast));
            // Uses world-space DOMove toward the ticket position, where the box key moves in local
            // space.
            iconSeq.Insert(delay, cardPack.transform.DOMove(_scene.GetGameInner().GameInnerCollectView.GetTicketPos(), 0.4f));
            iconSeq.Insert(delay, cardPack.transform.DOScale(0.1f, 0.4f));
            iconSeq.OnComplete(() =>
            {
                if (cardPack != null)
                {
                    UnityEngine.Object.Destroy(cardPack);
                }
                LoadControl.unloadOne(CardResource.GAME_CARD_PACK_PREFABS_PATH_S);
                // Clicks come back before the callback runs and before the pack is shown in the
                // collect view.
                _scene.allclickEnable(true, true);
                callBack?.Invoke();
                _scene.GetGameInner().GameInnerCollectView.SetCardPackActive(true, icon, _cardPackItemIdNum.value);
            });
        });
    }
    public DIntData GetCardPackItemIdNum()
    {
        // Until a trigger succeeds, an empty pair is returned even if Init already chose a pack.
        if (!_getCardPack)
            return DIntData.create(0, 0);
        return _cardPackItemIdNum;
    }
    //释放
    public void Dispose()
    {
        // Only the scene reference is cleared; the other fields stay as they are until the next
        // Init.
        _scene = null;
    }
}
