/*
 * Tracks runs of consecutive card clears and pays out the configured streak bonus each time a tier
 * fills. ContinueClick appends each cleared card's suit and instance ID to streakList and
 * streakInstance and advances currentSBCount. When currentSBCount reaches streakCount, the
 * finishStreakAnim coroutine grants the reward, advances currentSBPointer and replays any extra
 * clicks into the next tier. breakReward closes a run with a NONE marker, and reContinueClick
 * removes the last entry and rebuilds the counts from the history through calcPointerArray. Tier
 * configs are cached in sbConfigList by getReward, and RecordStreamClover mirrors the whole state
 * into HGameC.cardRestore so that the constructor and InitStreak can rebuild it.
 */
using System.Collections;
using System.Collections.Generic;
using Framework;
using Framework.Tools;
using TriPeaks.Global;
using TriPeaks.EnumDeclare;
using ShineEngine;
using SScene.Handle;
using TriPeaks.UI;
using UnityEngine;
using UnityEngine.UI;
public class GameInnerRewardLogic
{
    private CardSceneBase _scene;
    private GMapLevelConfig _mapLevelConfig;
    /// <summary>
    /// Config IDs passed to GStreakBonusConfig.getG. The constructor picks the array by enterRate,
    /// and genReward indexes it cyclically by currentSBPointer.
    /// </summary>
    private int[] _streakBonusConfig;//连胜奖励配置
    /// <summary>
    /// -1 means the saved fail count has not been read yet. GetStreakCount loads it once, the first
    /// time a config with failTimes &gt; 0 is used.
    /// </summary>
    private int levelFailTimes = -1;
    public HPlayer hme = HGameC.player;
    public bool isRewardingSpareCard { get; private set; }//连胜正在奖励备用牌魔法牌等
    /// <summary>
    /// Instance ID of the card that completed a tier of reward type 4–6. isGenRocket matches
    /// against it while isRewardingRocket is set.
    /// </summary>
    private int killPosIndex;//奖励火箭的位置
    private bool isRewardingRocket;//是否正在奖励火箭
    public bool isRewarding
    {
        get
        {
            return this.IsRewardingClover || this.isRewardingSpareCard;
        }
    }
    public bool IsTutorial = false;
    
    private bool isSingleColor = true;
    /// <summary>
    /// Clears needed to fill the current tier, from GetStreakCount, so it can be lower than the
    /// config's streak value.
    /// </summary>
    private int streakCount;
    private int currentSBCount = 0; //当前连胜奖励个数
    /// <summary>
    /// Length of the current unbroken run. It is not reset when a tier completes, only by
    /// breakReward or a recount in reContinueClick, and it drives the click sound and the popup.
    /// </summary>
    private int continueStreakTimes = 0; //不间断l连胜次数
    /// <summary>
    /// Index into sbConfigList of the tier being filled. It goes up in finishStreakAnim and can
    /// step back in finishStreakAnim and reContinueClick.
    /// </summary>
    private int currentSBPointer; //当前奖励配置的指针
    public bool IsRewardingClover; //是否正在奖励四叶草中
    /// <summary>
    /// One entry per cleared card over the whole level, with CardSuit.NONE marking each break. It
    /// stays the same length as streakInstance, which stores -1 at those markers.
    /// </summary>
    private SList<CardSuit> streakList;//存储连胜奖励的牌列表，用于判断是否同色
    private SList<int> streakInstance;//存储牌的唯一ID
    /// <summary>
    /// Entry i is the config used for the i-th tier. getReward grows it lazily, and
    /// calcPointerArray maps history groups onto it by position.
    /// </summary>
    private List<GStreakBonusConfig> sbConfigList;//连胜数组，用于判断不同奖励的分值
    private int _streakFinishCount = 0;//当前连胜完成的次数
    /// <summary>
    /// Set by breakReward so that a running finishStreakAnim leaves currentSBPointer alone;
    /// finishStreakAnim clears it again.
    /// </summary>
    private bool breakWork = false;

    /// <summary>
    /// Set by ShowReward and finishStreakAnim and cleared by ClearCurRewardTypeState.
    /// IsReachAddCardStreakReward reads it.
    /// </summary>
    private int curRewardType = -1; //当前奖励类型
    /// <summary>
    /// Set only in finishStreakAnim, so IsReachKillStreakReward reports only tiers that have
    /// actually completed.
    /// </summary>
    private int realCurRewardType = -1; //用于判断火箭用

    /// <summary>
    /// Builds the tier state from the current scene. A restored game overwrites the fresh defaults
    /// with the saved memento values, and the result is written straight back through
    /// RecordStreamClover.
    /// </summary>
    public GameInnerRewardLogic()
    {
        _scene = HGameC.card.GetCardSceneBase();
        _mapLevelConfig = _scene.getGMapLevelConfig();
        _streakBonusConfig = _mapLevelConfig.streakBonus;
        // enterRate 2, 3 and 4 select the bet-specific arrays. Any other rate keeps the default
        // streakBonus array.
        switch (hme.hrole.getHPartData().enterRate)
        {
            case 2:
                _streakBonusConfig = _mapLevelConfig.streakBonusBet2;
                break;
            case 3:
                _streakBonusConfig = _mapLevelConfig.streakBonusBet3;
                break;
            case 4:
                _streakBonusConfig = _mapLevelConfig.streakBonusBet4;
                break;
        }
        killPosIndex = -1;
        isSingleColor = true;
        currentSBCount = 0;
        continueStreakTimes = 0;
        currentSBPointer = 0;
        isRewardingSpareCard = false;
        IsRewardingClover = false;
        streakList = new SList<CardSuit>();
        streakInstance = new SList<int>();
        sbConfigList = new List<GStreakBonusConfig>(1);
        
        _streakFinishCount = 0;
        // The restored lists and pointer can point past a full tier; InitStreak normalises them
        // later.
        if (HGameC.cardRestore.IsRestored)
        {
            continueStreakTimes = HGameC.cardRestore.GetMemento.continueStreakTimes;
            streakList = HGameC.cardRestore.GetStreakList();
            streakInstance = HGameC.cardRestore.GetStreakInstance();
            currentSBPointer = HGameC.cardRestore.GetMemento.currentSBPointer;
            currentSBCount = HGameC.cardRestore.GetMemento.currentSBCount;
            sbConfigList = HGameC.cardRestore.GetStreakSbConfigList();
            _streakFinishCount = HGameC.cardRestore.GetMemento.streakFinishCount;
        }

        RecordStreamClover();
    }

    /// <summary>
    /// Shows the first tier, or for a restored game moves the pointer past tiers the saved count
    /// already fills. Example: streakCount 3 and saved currentSBCount 7 go to 4 and then 1, with
    /// currentSBPointer raised by 2, assuming the next tiers also need 3.
    /// </summary>
    public void InitStreak()
    {
        //该关卡没有连胜（新手引导的时候没有）
        if (_streakBonusConfig.Length == 0)
        {
            return;
        }

        if (HGameC.cardRestore.IsRestored)
        {
            //注意更新连胜数量，也可以说是动态连胜
            streakCount = GetStreakCount(getReward());
            //当前连胜数等于要求的连胜数，则进入下一档
            if (currentSBCount == streakCount)
            {
                // The exact-fill case starts the next tier empty instead of looping.
                ++currentSBPointer;
                currentSBCount = 0;
                //注意更新连胜数量，也可以说是动态连胜
                streakCount = GetStreakCount(getReward());
            }
            else
            {
                while (currentSBCount >= streakCount)
                {
                    currentSBCount -= streakCount;
                    ++currentSBPointer;
                    //注意更新连胜数量，也可以说是动态连胜
                    streakCount = GetStreakCount(getReward());
                }
            }
        }

        GStreakBonusConfig currentSB = getReward();
        ShowReward(currentSB);

        if (HGameC.cardRestore.IsRestored)
        {
            // Redraws the saved partial run into the tier slots. A fresh game just starts at 0.
            restoreSteamShow();
        }
        else
        {
            currentSBCount = 0;
        }
    }


    //生成连胜奖励
    private GStreakBonusConfig genReward()
    {
        var dynamicStreakReward = GetDynamicStreakBonus();
        if (dynamicStreakReward != null)
        {
            return dynamicStreakReward;
        }

        return GStreakBonusConfig.getG(_streakBonusConfig[currentSBPointer % _streakBonusConfig.Length]);
    }

    /// <summary>
    /// 执行完成后产生的连锁变化
    /// </summary>
    /// <param name="cardIndex"></param>
    /// <returns></returns>
    private IEnumerator finishStreakAnim(int cardIndex)
    {
        VibrationControl.play(VibrationType.STREAK_FINISH);
        _scene.DelayRefreshSpareListCount();
        ++_streakFinishCount;
        
        isRewardingSpareCard = false;
        IsRewardingClover = false;
        breakWork = false;

        GStreakBonusConfig curSbnConfig = getCurStreakBonusConfig();
        //记录当前需要处理的连胜类型
        curRewardType = curSbnConfig.rewardType;
        int tmpRewardType = curRewardType;
        //赋值真正的连胜类型
        realCurRewardType = curRewardType;
        bool singleColor = IsSameColorStreak();
        // Item status 123 makes the reward count as doubled even when the run is not one colour.
        bool isUseDouble = _scene.GetGamePropPart().getItemToolStatus(123);
        switch (tmpRewardType)
        {
            case 2:
            case 3:
            {
                if (!IsTutorial)
                {
                    isRewardingSpareCard = true;
                    GetGameInner().bottomLogic?.SetEndGameAndMoreCardActive(false);
                    yield return new WaitForSeconds(0.1f);
                    int num = curSbnConfig.rewardNum;

                    // Example: rewardNum 2 gives 4 when the run is one colour or item 123 is
                    // active.
                    num = singleColor || isUseDouble ? num * 2 : num; //同色翻倍使用金色魔法牌牌数量翻倍,只有金色魔法牌翻倍的时候也生效
                    _scene.operateStreakReward(tmpRewardType, num);
                }

                break;
            }
            case 4:
            case 5:
            case 6:
            {
                if (!IsTutorial)
                {
                    // For this one frame isGenRocket(cardIndex) returns true, and then GainReward
                    // runs.
                    killPosIndex = cardIndex;
                    isRewardingRocket = true;
                    //等待持续时间结束再奖励火箭
                    yield return new WaitForEndOfFrame();
                    GetGameInner().GainReward(curSbnConfig, IsSameColorStreak());
                    isRewardingRocket = false;
                }

                break;
            }
            default:
            {
                // Type 10 marks a clover reward. If doubled, one extra card is also sent through
                // operateStreakReward.
                if (tmpRewardType == 10)
                    {
                        IsRewardingClover = true;
                    //如果是100牌，则需要飞一张牌给出来
                    if (singleColor || isUseDouble)
                        {
                            isRewardingSpareCard = true;
                        GetGameInner().bottomLogic?.SetEndGameAndMoreCardActive(false);
                        yield return new WaitForSeconds(0.1f);
                            _scene.operateStreakReward(tmpRewardType, 1);
                        }
                    }
                else if (tmpRewardType == 7 || tmpRewardType == 8 || tmpRewardType == 9)
                    {
                        IsRewardingClover = true;
                    }

                break;
            }
        }
        // Locks the undo button while the slot animations play; it is unlocked near the end.
        GetGameInner().bottomLogic?.SetStreakUndoActiveLock(true);
        //播放连胜完成动画
        for (int i = 0; i < streakCount; i++)
        {
            // The wait applies only to slots where the view reports an animation.
            bool isWait = GetGameInner().GameInnerRewardView.PlayFinishStreakAnim(i);
            if (isWait)
            {
                yield return new WaitForSeconds(0.2f);
            }
        }

        GMainC.audio.playSoundByID(37, true);

        if (tmpRewardType == 4 || tmpRewardType == 5 || tmpRewardType == 6)
        {
            //等待火箭消除结束，再清除界面
            yield return new WaitForSeconds(0.3f);
            ++currentSBPointer;
            GetGameInner().GameInnerRewardView.ClearReward(); //清除全部奖励,无奖励也会调用,因为会因为回退操作清理进度条
        }
        else
        {
            yield return new WaitForSeconds(0.1f);
            GetGameInner().GainReward(curSbnConfig, singleColor);
            ++currentSBPointer;
            yield return new WaitForSeconds(1f);
            // Keeps isRewardingSpareCard set when the clicks already made fill the next tier with
            // a type 2 or 3 reward.
            isRewardingSpareCard = nextRewardSpareCard();
            GetGameInner().GameInnerRewardView.ClearReward(); //清除全部奖励,无奖励也会调用,因为会因为回退操作清理进度条
        }
        //计算上一次走的长度
        int lastBackLen = this.currentSBCount - this.streakCount;
        //上一次是打断奖励，这次是2的时候
        if (this.breakWork == true)
        {
            this.breakWork = false;
        }
        else if (lastBackLen < 0)
        {
            //打断奖励的时候，没有改过数量，所以，打断的时候直接设置0
            if (this.currentSBPointer > 0)
            {
                --this.currentSBPointer;
            }
        }
        //记录连胜次数
        var tmpCount = currentSBCount;
        //重设连胜配置
        resetRewardUIData();

        if (lastBackLen >= 0)
        {
            if (lastBackLen < this.streakCount)
            {
                // Redraws the extra clicks into the new tier. Example: 2 extra clicks and a new
                // tier of 3 draw the last 2 suits.
                for (int i = this.streakList.Count - lastBackLen; i < this.streakList.Count; i++)
                {
                    AddReward(streakList[i]);
                }

                this.currentSBCount = lastBackLen;
            }
            else
            {
                // The extra clicks fill the new tier, so only its first streakCount suits are
                // drawn. Example: list Count 10, 4 extra clicks and a tier of 3 draw indices 6 to
                // 8, and the chained run uses streakInstance[8].
                for (int i = this.streakList.Count - lastBackLen; i < this.streakList.Count - lastBackLen + this.streakCount; i++)
                {
                    AddReward(streakList[i]);
                }

                this.currentSBCount = lastBackLen;
                //只回退消除的部分，继续补上回退上一个消除连胜的部分的动画
                cardIndex = streakInstance[this.streakList.Count - lastBackLen + this.streakCount - 1];
                // A -1 is a break marker, and no reward animation is started for it.
                if (cardIndex != -1)
                {
                    _scene.StartCoroutine(this.finishStreakAnim(cardIndex));
                }
            }
        }
        else
        {
            // Negative case: redraws the count saved before the reset, which is 0 after a break.
            for (int i = this.streakList.Count - tmpCount; i < this.streakList.Count; i++)
            {
                AddReward(streakList[i]);
            }

            this.currentSBCount = tmpCount;
        }

        _scene.SpareListCountChange();
        GetGameInner().RefreshStreakProcess();
        GetGameInner().bottomLogic?.SetStreakUndoActiveLock(false);
        HGameC.card.GetCardSceneBase().refreshOperate();
        RecordStreamClover();
        // RecordStreamClover only fills the memento; SaveMemento writes it out.
        HGameC.cardRestore.SaveMemento();
    }

    //增加一个连胜奖励
    private void AddReward(CardSuit InSuit)
    {
        GetGameInner().GameInnerRewardView.AddRewardType(InSuit); //只管画出来
        changeColorState(InSuit); 
    }

    /// <summary>
    /// RED/BLUE and BLACK/ORANGE count as the same colour. Once false, isSingleColor stays false
    /// until resetRewardUIData sets it true again. Suits outside these four leave it unchanged.
    /// </summary>
    private void changeColorState(CardSuit InSuit)
    //改变连胜是否连续同一颜色的区域
    {
        if (isSingleColor && currentSBCount > 0)
        {
            CardSuit curSuit = streakList.getLast();
            switch (InSuit)
            {
                case CardSuit.RED:
                case CardSuit.BLUE:
                    isSingleColor = (curSuit == CardSuit.RED || curSuit == CardSuit.BLUE);
                    break;
                case CardSuit.BLACK:
                case CardSuit.ORANGE:
                    isSingleColor = (curSuit == CardSuit.BLACK || curSuit == CardSuit.ORANGE);
                    break;
            }
        }
    }

    /// <summary>
    /// Prepares the tier at currentSBPointer: it restores the colour flag, shows the tier and
    /// zeroes the count.
    /// </summary>
    private void resetRewardUIData()
    {

        isSingleColor = true;
        //加载下一档连胜配置
        GStreakBonusConfig currentSB = getReward();
        ShowReward(currentSB);
        currentSBCount = 0;
    }
    //显示连胜奖励
    private void ShowReward(GStreakBonusConfig currentSB)
    {
        streakCount = GetStreakCount(currentSB);
        curRewardType = currentSB.rewardType;
        GetGameInner().GameInnerRewardView?.ShowReward(streakCount, currentSB);
        GetGameInner().GameInnerCollectView?.ShowClover(currentSB);
    }
    //获取连胜配置的连胜数量
    private int GetStreakCount(GStreakBonusConfig streakBonus)
    {
        int ret;
        //检测连续失败的动态关卡
        if (streakBonus.failTimes > 0)
        {
            if (levelFailTimes == -1)
            {
                // If the saved string does not parse, TryParse leaves 0, so there is no reduction,
                // and the value is not read again.
                int.TryParse(GameC.playerSave.getString(ConstData.LEVEL_FAIL_TIMES), out levelFailTimes);
            }

            ret = streakBonus.streak - (levelFailTimes / streakBonus.failTimes) * streakBonus.correction;
            if (ret < streakBonus.streakLimited)
            {
                ret = streakBonus.streakLimited;
            }
        }
        else
        {
            ret = streakBonus.streak;
        }

        return ret;
    }
    //获得当前连胜奖励(循环获取)
    private GStreakBonusConfig getReward()
    {
        if (currentSBPointer < 0)
        {
            currentSBPointer = 0;
        }

        if (sbConfigList.Count <= currentSBPointer || sbConfigList[currentSBPointer] == null)
        {
            sbConfigList.Add(genReward());
        }

        return sbConfigList[currentSBPointer];
    }
    /// <summary>
    /// 检测下一个是否是生成备用牌
    /// </summary>
    private bool nextRewardSpareCard()
    {
        bool result = false;
        int lastBackLen = currentSBCount - streakCount;
        if(lastBackLen >= 0 && !IsTutorial)
        {
            GStreakBonusConfig currentSB = getReward();
            int streakCount = GetStreakCount(currentSB);
            if (lastBackLen >= streakCount
                && streakInstance[streakList.Count - lastBackLen + streakCount - 1] != -1)
            {
                int rewardType = sbConfigList[currentSBPointer].rewardType;
                if (rewardType == 2 || rewardType == 3)
                {
                    result = true;
                }
            }
        }
        return result;
    }
    //是否同色连胜
    private bool IsSameColorStreak(int dotCount = -1)
    {
        if (dotCount == -1)
        {
            dotCount = this.streakCount;
        }
        int lastIndex = streakList.Count;
        if (lastIndex < dotCount)
        {
            return false;
        }
        int colorFmLast = GetCardColor(streakList.get(lastIndex - 1));
        //从倒数开始往前数
        for (int i = lastIndex - 1; i >= (lastIndex - dotCount); i--)
        {
            CardSuit tmpSuit = streakList.get(i);
            if (tmpSuit == CardSuit.NONE
                || tmpSuit == CardSuit.MAGICCARD)
            {
                continue;
            }
            if (colorFmLast != GetCardColor(tmpSuit))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 不要直接传入带有"星星"的list
    /// </summary>
    /// <param name="suitList"></param>
    /// <returns></returns>
    private bool IsSameColorStreak(List<CardSuit> suitList)
    {
        //理论上，我是不可能传其它的用于连胜奖励的非连胜的
        int colorFmFirst = GetCardColor(suitList[0]);
        for (int i = 1; i < suitList.Count; i++)
        {
            CardSuit tmpSuit = suitList[i];
            if (tmpSuit == CardSuit.NONE
                || tmpSuit == CardSuit.MAGICCARD)
            {
                continue;
            }
            if (colorFmFirst != GetCardColor(tmpSuit))
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Colour groups: 0 for BLACK/ORANGE, 1 for RED/BLUE, -1 for any other suit.
    /// </summary>
    private int GetCardColor(CardSuit suit)
    {
        if (suit == CardSuit.BLACK || suit == CardSuit.ORANGE)
        {
            return 0;
        }
        if (suit == CardSuit.RED || suit == CardSuit.BLUE)
        {
            return 1;
        }
        return -1;
    }
    
    //只在生成连胜康乃馨的时候调用,生成连胜采果的时候，不可调用该方法
    private GStreakBonusConfig getCurStreakBonusConfig()
    {
        if (currentSBPointer >= 0 && sbConfigList.Count > currentSBPointer)
        {
            return sbConfigList[currentSBPointer];
        }
        currentSBPointer = currentSBPointer % sbConfigList.Count;
        return sbConfigList[currentSBPointer];
    }

    //连胜奖励倒数第二个的时候需要触发的引导以及动效
    private void oneTriggerStreak()
    {
        //如果当前连胜同色
        if (IsSameColorStreak(currentSBCount))
        {
            int haveRecord = System.Convert.ToInt32(HGameC.player.hsystem.getKeepString(ConstData.GUIDE_STREAK_SAME_COLOR));
            if (haveRecord == 0)//说明还没触发过该引导
            {
                GameC.guide.triggerEvent(1116);
                HGameC.player.hsystem.saveKeepStringOffLine(ConstData.GUIDE_STREAK_SAME_COLOR, (++haveRecord).ToString());
            }
        }
        //红桃4和苹果4时播放的倒一动画
        showCloverTipAnim();
    }
    //显示最后一个连胜奖励需要放大的动画
    private void showCloverTipAnim()
    {
        GetGameInner().GameInnerRewardView.ShowCloverTipAnim();
        GetGameInner().showWildCloverTipAnim();
    }


    //获取进度条进度
    public float GetRefreshProcess()
    {
        return (this.currentSBCount * 1f) / this.streakCount;
    }

    //回退方法
    private void afterBackOperate()
    {
        //计算回退后的步道的四叶草数量
        var nowStarCount = this.getStreakStarCount();
        // The feed counter drops by one only when its trigger flag is set and it is positive.
        if (this.hme.hrole.rewardStreakClover > nowStarCount)
        {
            this.hme.hrole.rewardStreakClover = nowStarCount;
            //回退，数字减小
            this.GetGameInner().GameInnerCollectView?.setCoverText();
            this.GetGameInner().GameInnerCollectView?.setCollectText();
            this.hme.dispatch(611, null);
            //回退，减少累积连胜数量
            if(hme.hrole.IsTriggerStreakFeed && hme.hrole.rewardStreakFeed > 0)
            {
                hme.hrole.rewardStreakFeed--;
            }
        }

        this.GetGameInner().RefreshStreakProcess();

        //如果回退后是倒数第二个，需要帮助记录检查奇怪的动效
        checkCloverAnim();
    }

    //如果回退后是倒数第二个，需要帮助记录检查奇怪的动效
    public void checkCloverAnim()
    {
        //检测倒数第二个奖励，
        if (this.currentSBCount == (this.streakCount - 1))
        {
            //检查倒一的动画
            showCloverTipAnim();
        }
    }


    //先写一个方法来获取当前的星星的数量
    private int getStreakStarCount()
    {
        //全部连胜序列对应的奖励配置index，比如长度为3个连胜的奖励，有两组，那么pointerList的内容应该是[1,1,1,2,2,2,3,(3,3)]，逻辑上这个list是银色连胜3个，金色连胜三个，没打开过的连胜，不可能在中间，只有最后一个可以为null，且不存入
        var pointerList = new List<int>(10);
        //和上面一样，连胜（白色由多个2组成）内容应该是[[2, 2, 2], [3, 3, 3], [-1, -1]]，表示打过的牌
        var pointerArray = new List<List<CardSuit>>(10);
        //计算上面的两个list
        calcPointerArray(ref pointerList, ref pointerArray);
        //星星累计
        var starCounter = 0;
        var isDouble = _scene.GetGamePropPart().getItemToolStatus(123);
        //开始计算星星个数
        for (int i = 0; i < pointerArray.Count; i++)
        {
            //遇到被打断的组时，直接跳过
            if (pointerArray[i].Contains(CardSuit.NONE))
            {
                continue;
            }
            //计算时，只有满足连胜条件的才能够加分
            var config = this.sbConfigList[pointerList[i]];
            var contain = this.GetStreakCount(config);
            if (pointerArray[i].Count >= contain)
            {
                //处理四叶草特殊奖励
                if (config.rewardType == 10)
                {
                    starCounter += this.getStarCount(false);
                }
                else
                {
                    //添加奖励分数
                    bool isSingleColor = this.IsSameColorStreak(pointerArray[i]);
                    starCounter += this.getStarCount(isSingleColor || isDouble);
                }
            }
        }
        //如果还使用了星星倍率，则搜寻出来，并赋值
        if (sbConfigList.Count > 0)
        {
            var score = GStreakRewardTypeConfig.getG(sbConfigList[0].rewardType).score;
            starCounter *= score;
        }
        return starCounter;
    }

    /// <summary>
    /// Example: enterRate 3 and doubled give 6.
    /// </summary>
    public int getStarCount(bool isDouble)
    {
        var mapBetRate = this.hme.hrole.getHPartData().enterRate;
        return (isDouble ? 2 : 1) * mapBetRate;
    }
   //计算星星list和星星类型list
    private void calcPointerArray(ref List<int> pointerList,
        ref List<List<CardSuit>> pointerArray)
    {
        int pointer = 0;
        if (sbConfigList.Count == 0)
        {
            return;
        }
        var contain = GetStreakCount(sbConfigList[pointer]);
        var suitList = new List<CardSuit>(10);
        for (int i = 0; i < this.streakList.Count; i++)
        {
            suitList.Add(this.streakList[i]);
            if (this.streakList[i] != CardSuit.NONE)
            {
                if (suitList.Count == contain)//心个奖励
                {
                    pointerList.Add(pointer);
                    pointerArray.Add(suitList);

                    suitList = new List<CardSuit>(10);
                    ++pointer;

                    // Stops when the next tier has no cached config, so later entries are not
                    // grouped.
                    if (sbConfigList.Count <= pointer || sbConfigList[pointer] == null)
                    {
                        return;
                    }
                    contain = GetStreakCount(sbConfigList[pointer]);
                }
                else if (i == this.streakList.Count - 1)//最后一个牌（未满的那个）
                {
                    pointerList.Add(pointer);
                    pointerArray.Add(suitList);
                }
            }
            else//一组完整的牌
            {
                pointerList.Add(pointer);
                pointerArray.Add(suitList);
                suitList = new List<CardSuit>(10);
            }
        }
    }

    private void removeCollectionStar()
    {
        if (needRemove())
        {
            this.GetGameInner().GameInnerCollectView?.removeCollectionStar();
        }
    }

    //记录数量
    private bool needRemove()
    {
        var result = false;
        if (this._mapLevelConfig.useType == 1)
        {
            //判断是否是新的举行参赛榜长度为20的活动
            var starCount = this.getStreakStarCount();
            if (hme.hactivity.checkCanJoinActivityForG(34, false))
            {
                //属于排行榜，而不是任务系统
                if (this.hme.hrole.rewardStreakRankPoints > starCount)
                {
                    this.hme.hrole.rewardStreakRankPoints = starCount;
                    result = true;
                }
            }
            else if (hme.hactivity.checkCanJoinActivityForG(56, false))
            {
                starCount = (starCount * GActivityDotsBoxesConfig.getG(383).streakRatio);
                //属于排行榜，而不是任务系统
                if (this.hme.hrole.rewardDotsBoxesTicket > starCount)
                {
                    this.hme.hrole.rewardDotsBoxesTicket = starCount;
                    result = true;
                }
            }
        }
        return result;
    }

    public void dispose()
    {
    }

    /// <summary>
    /// Does nothing when CheckIsCanRecord is false. Otherwise it copies every field the constructor
    /// restores, plus the clover count.
    /// </summary>
    public void RecordStreamClover()
    {
        if (HGameC.cardRestore.CheckIsCanRecord() == false)
        {
            return;
        }

        HGameC.cardRestore.GetMemento.continueStreakTimes = this.continueStreakTimes;
        HGameC.cardRestore.SetStreakList(this.streakList);
        HGameC.cardRestore.SetStreakInstance(this.streakInstance);
        HGameC.cardRestore.GetMemento.currentSBPointer = this.currentSBPointer;
        HGameC.cardRestore.GetMemento.currentSBCount = this.currentSBCount;
        HGameC.cardRestore.GetMemento.rewardStreakClover = this.hme.hrole.rewardStreakClover;
        HGameC.cardRestore.GetMemento.streakFinishCount = this._streakFinishCount;
        HGameC.cardRestore.SetStreakSbConfigList(this.sbConfigList);
    }
    /// <summary>
    /// 生成动态的连胜奖励
    /// </summary>
    private GStreakBonusConfig GetDynamicStreakBonus()
    {
        if (_mapLevelConfig.useType == 1 && _mapLevelConfig.ifDynamicStreak)
        {
            var dynamicStreakID = _scene.getCardCardDataUtil().GetDynamicStreakID(_streakFinishCount);
            if (dynamicStreakID != 0)
            {
                var configID = GGameLevelStreakConfig.getG(HGameC.player.hrole.getNewAbnTestType(), dynamicStreakID).streakBonusID;
                return GStreakBonusConfig.getG(configID);
            }
        }
        return null;
    }
 
    private HGameInnerUI GetGameInner()
    {
        return HGameC.card.GetGameInnerUI();
    }

    /// <summary>
    /// Walks back from the end, up to currentSBCount entries or to the first NONE, then draws them
    /// in their original order. Example: [R,NONE,B,R,B] with count 2 draws R then B.
    /// </summary>
    private void restoreSteamShow()
    {
        if (streakList.getLast() == CardSuit.NONE)
        {
            return;
        }

        int curSBCount = 0;
        SList<CardSuit> InfoList = new SList<CardSuit>();
        for (int nIndex = streakList.Count - 1; nIndex >= 0; --nIndex)
        {
            if (streakList.get(nIndex) == CardSuit.NONE)
            {
                break;
            }

            ++curSBCount;
            if (curSBCount > currentSBCount)
            {
                break;
            }

            CardSuit tmpSuit = streakList.get(nIndex);
            InfoList.add(tmpSuit);
        }

        for (int nIndex = InfoList.Count - 1; nIndex >= 0; --nIndex)
        {
            CardSuit tmpSuit = InfoList.get(nIndex);
            AddReward(tmpSuit);
        }
        GetGameInner().RefreshStreakProcess();
    }

    /// <summary>
    /// Records one more cleared card. For big nodes, isSecNum uses the second suit. A tier
    /// completes only on an exact match, so clicks made while finishStreakAnim runs go past
    /// streakCount and fall to the else branch.
    /// </summary>
    public void ContinueClick(CardNumNode cardNumNode, bool isSecNum)
    {
        //进行了连续点击，则重设标志位
        isRewardingRocket = false;

        CardSuit suit = cardNumNode.suit();
        if (isSecNum)
        {
            var bigNode = cardNumNode as CardNumBigNode;
            if (bigNode != null)
            {
                suit = bigNode.suitBig();
            }
        }

        // Uses the run length before this click, capped at 8. Example: 11 prior clears play sound
        // 143, and the first clear plays 135.
        int bigIndex = (continueStreakTimes > 8 ? 8 : continueStreakTimes);//音量增强从0到8

        GMainC.audio.playSoundByID(135 + bigIndex, true);

        int instanceID = cardNumNode.instanceID;
        currentSBCount += 1;
        continueStreakTimes += 1;
        showStreak(cardNumNode.transform.position);
        if (streakList == null || streakInstance == null)
        {
            streakList = new SList<CardSuit>();
            streakInstance = new SList<int>();
        }
        AddReward(suit);
        streakList.add(suit);
        streakInstance.add(instanceID);
        GetGameInner().RefreshStreakProcess();

        if (currentSBCount == this.streakCount)//如果已经达到了要求的连胜次数
        {
            GetGameInner().TriggerStreak();
            _scene.StartCoroutine(finishStreakAnim(instanceID));
        }
        else if (currentSBCount == (streakCount - 1))//倒数第二个
        {
            oneTriggerStreak();
        }
        else
        {
            ClearCurRewardTypeState();
        }
        RecordStreamClover();
    }

    //连续点击消除播放动画
    private void showStreak(Vector3 InPos)
    {
        // The popup appears from the third consecutive clear. Runs of 3–5, 6–8 and 9+ use the
        // three resource sets.
        if (continueStreakTimes > 2)
        {
            string resPath = "";
            string imgName = "";
            if (this.continueStreakTimes < 6)
            {
                resPath = CardResource.AWARD_FONT_ONE;
                imgName = CardResource.AWARD_PIC_ONE;
            }
            else if (this.continueStreakTimes < 9)
            {
                resPath = CardResource.AWARD_FONT_TWO;
                imgName = CardResource.AWARD_PIC_TWO;
            }
            else
            {
                resPath = CardResource.AWARD_FONT_Three;
                imgName = CardResource.AWARD_PIC_Three;
            }
            LoadControl.loadOne(resPath, () =>
            {
                var font = LoadControl.getResource(resPath) as Font;
                var go = LoadControl.getAsset(CardResource.STREAK_PREFABS_PATH_S);
                go.transform.Find("StreakAnim/StreakImage").GetComponent<ImageLoader>().load(imgName);
                var txt = go.transform.Find("StreakAnim/StreakText").GetComponent<Text>();
                txt.font = font;
                // Reads the field when the load finishes, not when it was requested.
                txt.text = continueStreakTimes.ToString();

                Utility.SetWorldParent(go.transform, this._scene.streakTrans, InPos);
                GameObject.Destroy(go, 2f);
            }, -1);
        }
    }

    //上一个回退消除成功的牌
    public void ClearCurRewardTypeState()
    {
        curRewardType = -1;
        realCurRewardType = -1;
    }

    //内部调用对象,打断连胜（有可能用到的回退之后的那个情况）
    public void breakReward()
    {
        breakWork = true;
        currentSBCount = 0;
        continueStreakTimes = 0;
        if (streakList == null)
        {
            streakList = new SList<CardSuit>();
            streakInstance = new SList<int>();
        }

        streakList.add(CardSuit.NONE);
        streakInstance.add(-1);
        GetGameInner().breakRewardTip();

        RecordStreamClover();
    }

    //是否达到火箭奖励
    public bool IsReachKillStreakReward()
    {
        //无连胜奖励配置
        if (_streakBonusConfig == null || _streakBonusConfig.Length == 0)
        {
            return false;
        }
        //检查火箭奖励
        if (realCurRewardType == 4
            || realCurRewardType == 5)
        {
            return true;
        }
        return false;
    }

    //火箭是否在生产中
    public bool isGenRocket(int eliminateID)
    {
        if (isRewardingRocket == true && eliminateID == killPosIndex)
        {
            return true;
        }
        return false;
    }

    //获取是否达到备用牌奖励
    public bool IsReachAddCardStreakReward()
    {
        if (curRewardType == 2 || curRewardType == 3)
        {
            return true;
        }
        return false;
    }

    public int getContinueStreakTimes()
    {
        return continueStreakTimes;
    }

    /// <summary>
    /// Removes the last history entry and rebuilds the counts. Levels without streak config only
    /// recount the trailing run since the last NONE. Both paths then lower the stars and activity
    /// counters and record the state.
    /// </summary>
    public void reContinueClick()
    {
        if (this._streakBonusConfig.Length == 0)
        {
            if (streakList.Count > 0)
            {
                //删除的即是最后一个
                int nIndex = streakList.Count - 1;
                streakList.remove(nIndex);
                streakInstance.remove(nIndex);
                this.currentSBCount = 0;
                //查看是否倒数第一有无NULL
                for (int i = this.streakList.Count - 1; i >= 0; i--)
                {
                    if (this.streakList[i] == CardSuit.NONE)
                    {
                        break;
                    }
                    else
                    {
                        ++this.currentSBCount;//进行计数
                    }
                }
                this.continueStreakTimes = this.currentSBCount;
            }
            //回退四叶草
            this.afterBackOperate();
            this.removeCollectionStar();
            RecordStreamClover();
            return;
        }
        if (streakList.Count > 0)
        {
            //删除的即是最后一个
            int nIndex = streakList.Count - 1;
            streakList.remove(nIndex);
            streakInstance.remove(nIndex);
            // The count is not taken below 0, for example when the removed entry was a break
            // marker.
            if (this.currentSBCount > 0)
            {
                this.currentSBCount--;
            }
            GetGameInner().breakRewardTip();

            if (streakList.Count > 0)
            {
                if (streakList.getLast() != CardSuit.NONE)
                {
                    ///说明后面的牌位于最后一个打断奖励末尾
                    //计算回退后连胜情况
                    List<int> curInfoList = new List<int>(10);
                    List<List<CardSuit>> curSuitArray = new List<List<CardSuit>>(10);

                    // The last group from calcPointerArray is the partial tier after the removal,
                    // and its index says which tier it belongs to.
                    calcPointerArray(ref curInfoList, ref curSuitArray);

                    List<CardSuit> suitInfo = curSuitArray[curSuitArray.Count - 1];
                    int pointer = curInfoList[curInfoList.Count - 1];
                    currentSBCount = suitInfo.Count;

                    //判断是否满足下一个连胜值
                    if (GetStreakCount(sbConfigList[pointer]) == currentSBCount)
                    {
                        //如果满足了下一个连胜值，那么则重置为0，重新生成
                        currentSBCount = 0;
                    }
                    else
                    {
                        //否则设置为0，进行退栈上个连胜奖励
                        if (currentSBPointer > pointer)
                        {
                            --currentSBPointer;
                        }
                        GStreakBonusConfig currentSB = sbConfigList[currentSBPointer];
                        ShowReward(currentSB);

                        for (int i = 0; i < currentSBCount; ++i)
                        {
                            AddReward(suitInfo[i]);
                        }
                    }
                }

                // The run length is recounted as the trailing entries after the last NONE.
                continueStreakTimes = 0;
                for (int i = this.streakList.Count - 1; i >= 0; --i)
                {
                    if (streakList[i] == CardSuit.NONE)
                    {
                        break;
                    }
                    else
                    {
                        ++continueStreakTimes;
                    }
                }
            }
            else
            {
                this.continueStreakTimes = 0;
            }
        }

        //回退四叶草数量，返回是否需要记录
        this.afterBackOperate();
        removeCollectionStar();
        RecordStreamClover();
    }

    //返回是否有连胜，主要看步道的星星
    //个数大于0，则有连胜
    //否则认为没有
    public bool hasStreakOne()
    {
        return this.getStreakStarCount() > 0;
    }

}
