using System.Collections.Generic;
using System.Linq;
using ShineEngine;
using Framework.Tools;
using TriPeaks.EnumDeclare;

namespace TriPeaks.Card.Observer
{
    /// <summary>
    /// 普通Streak测试监控
    /// </summary>
    public class TesterStreakNormal
    {
        #region 预配置常量
        
        /// <summary>
        /// Combo奖励配表
        /// </summary>
        protected int[] streakBonusConfig;
        /// <summary>
        /// Combo权重配表
        /// </summary>
        private Dictionary<int,float> weightsDict;
        /// <summary>
        /// Combo奖励
        /// </summary>
        private Dictionary<int, GStreakBonusConfig> bonusDict;
        
        /// <summary>
        /// 动态Combo配置
        /// </summary>
        private List<GStreakBonusConfig> sbConfigList;
        #endregion

        #region 关卡配置参数
        /// <summary>
        /// 获得当前召回的牌
        /// </summary>
        public int killPosIndex { get; private set; }
        /// <summary>
        /// 获得当前Reward类型
        /// </summary>
        public int curRewardType { get; private set; }
        #endregion

        #region 运行时参数
        /// <summary>
        /// 当前操作指针
        /// </summary>
        protected int currentSBPointer;
        /// <summary>
        /// 花色记录
        /// </summary>
        private SList<CardSuit> streakList;
        /// <summary>
        /// 当前奖励计数
        /// </summary>
        private int currentSBCount;
        /// <summary>
        /// 单色带
        /// </summary>
        private bool isSingleColor;
        /// <summary>
        /// Streak计数
        /// </summary>
        private int streakCount;
        //重开关检测参数
        
        /// <summary>
        /// 太长时间不开始 重开关使用
        /// </summary>
        private int levelFailTimes;
        /// <summary>
        /// 连击次数 重开关使用
        /// </summary>
        public int continueStreakTimes;
        #endregion
        #region 引用参数
        private CardTestCase _cardTestCase;
        protected GMapLevelConfig _mapLevelConfig;//关卡配置表
        #endregion
        /// <summary>
        /// Reward setup runs only when both the bonus table and the weight table are non-empty.
        /// Otherwise streakCount stays 0, and because ContinueClick raises the count before
        /// comparing, no reward is ever reached.
        /// </summary>
        public TesterStreakNormal(CardTestCase Case)
        {
            _cardTestCase = Case;
            _mapLevelConfig = _cardTestCase.Config;
            levelFailTimes = -1;
            continueStreakTimes = 0;
            streakBonusConfig = _mapLevelConfig.streakBonus;
            sbConfigList = new List<GStreakBonusConfig>(1);
            killPosIndex = -1;

            int configLength = streakBonusConfig.Length;
            bonusDict = new Dictionary<int, GStreakBonusConfig>(configLength);
            weightsDict = new Dictionary<int, float>(configLength);
            streakList = new SList<CardSuit>();
            
            if (streakBonusConfig.Length > 0 && _mapLevelConfig.streakWeight.Length > 0)
            {
                // Each bonus id is drawn with the weight at its index.
                for (int i = 0; i < configLength; i++)
                {
                    bonusDict[streakBonusConfig[i]] = GStreakBonusConfig.getG(streakBonusConfig[i]);
                    weightsDict[streakBonusConfig[i]] = _mapLevelConfig.streakWeight[i];
                }
                InitRewardUIData();
            }
        }

        /// <summary>
        /// 玩消除Streak类型：随机一组Reward 和 准备一条Streak
        /// </summary>
        private void InitRewardUIData()
        {
            // Every new streak starts as single colour with a count of zero.
            isSingleColor = true;
            GStreakBonusConfig bonus = getReward();
            streakCount = GetStreakCount(bonus);
            currentSBCount = 0;
        }


        /// <summary>
        /// 准备一条Reward-组成包括Reward奖励，Streak条
        /// 有原本不会出现的Reward-例如特殊奖励，那么应该是重写该方法，专门实现
        /// </summary>
        /// <returns></returns>
        protected virtual GStreakBonusConfig genReward()
        {
            var TemList = Enumerable.ToArray(weightsDict.Values);
            // The drawn id must be a key in bonusDict, or the indexer throws KeyNotFoundException.
            int rewardsId = Utility.RandomWithWeight(streakBonusConfig,TemList);
            return bonusDict[rewardsId];
        }

        /// <summary>
        /// 获得一条Reward-组成包括Reward奖励，Streak条
        /// </summary>
        /// <returns></returns>
        private GStreakBonusConfig getReward()
        {
            // One reward per pointer position; once generated, it is reused until the pointer
            // moves on.
            if (sbConfigList.Count <= currentSBPointer || sbConfigList[currentSBPointer] == null)
            {
                sbConfigList.Add(genReward());
            }
            return sbConfigList[currentSBPointer];
        }

        /// <summary>
        /// 获得所需连续花色数量
        /// </summary>
        /// <param name="streakBonus"></param>
        /// <returns></returns>
        private int GetStreakCount(GStreakBonusConfig streakBonus)
        {
            return streakBonus.streak;
        }

        public void ContinueClick(CardSuit InSuit,int cardIndex = -1)
        {
            // Count, colour flag and suit history are updated before the goal check, so the click
            // that reaches the goal counts as part of the streak. The colour is compared with the
            // previous card's suit before this one is appended.
            currentSBCount++;
            continueStreakTimes++;
            changeColorState(InSuit);
            streakList.add(InSuit);
            if (currentSBCount == streakCount)
            {
                // curRewardType and killPosIndex stay set until ClearCurRewardTypeState runs,
                // which the next non-completing click does.
                curRewardType = sbConfigList[currentSBPointer].rewardType;
                killPosIndex =cardIndex;

                GainReward(sbConfigList[currentSBPointer]);
                currentSBPointer++;
                InitRewardUIData();
            }
            else
            {
                // Resetting to -1 makes the IsReach queries true only right after a completing
                // click.
                ClearCurRewardTypeState();
            }
        }
        
        /// <summary>
        /// 改变颜色标记
        /// </summary>
        /// <param name="InSuit"></param>
        private void changeColorState(CardSuit InSuit)
        {
            // Spade and Club form one colour, Heart and Diamond the other. The first card of a
            // streak has no card of the streak before it to compare with. Once false, the flag
            // stays false until ClearReward or the next streak. Any other suit leaves it
            // unchanged.
            if (isSingleColor == true && currentSBCount > 1)
            {
                CardSuit sourceSuit = streakList.getLast();
                switch (InSuit)
                {
                    case CardSuit.Spade:
                    case CardSuit.Club:
                        isSingleColor = (sourceSuit == CardSuit.Spade || sourceSuit == CardSuit.Club);
                        break;
                    case CardSuit.Heart:
                    case CardSuit.Diamond:
                        isSingleColor = (sourceSuit == CardSuit.Heart || sourceSuit == CardSuit.Diamond);
                        break;
                }
            }
        }
        /// <summary>
        /// 清除
        /// </summary>
        public void ClearCurRewardTypeState()
        {
            curRewardType = -1;
        }
        
        /// <summary>
        /// 获得连击Streak除颜色外 其他奖励是否命中
        /// </summary>
        /// <returns></returns>
        public bool IsReachKillStreakReward()
        {
            if (streakBonusConfig.Length == 0)
            {
                return false;
            }
            else
            {
                // Types 4 and 5 are not paid in GainReward; callers act on them through this
                // check.
                if (curRewardType == 4 || curRewardType == 5 )
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// 这个适用于额外发牌类型检测
        /// </summary>
        /// <returns></returns>
        public bool IsReachAddCardStreakReward()
        {
            // These are the same types that GainReward pays through AddRewardCard.
            if (curRewardType == 2 || curRewardType == 3)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 消除Combo后 Streak数量相关数据初始化 和清除
        /// </summary>
        public void BreakReward()
        {
            if (streakBonusConfig.Length == 0)
            {
                return;
            }
            // None marks the break in the suit history. Unlike ClearReward, the colour flag is
            // kept.
            streakList.add(CardSuit.None);
            currentSBCount = 0;
            continueStreakTimes = 0;
        }
        /// <summary>
        /// 其他原因导致Combo 颜色数据清除
        /// </summary>
        public void ClearReward()
        {
            if (streakBonusConfig.Length == 0)
            {
                return;
            }
            // Unlike BreakReward, this keeps continueStreakTimes and the suit history.
            isSingleColor = true;
            currentSBCount = 0;
        }
        
        /// <summary>
        /// 奖励发放
        /// </summary>
        /// <param name="InBonus">奖励数据</param>
        private void GainReward(GStreakBonusConfig InBonus)
        {
            int rewardNum = InBonus.rewardNum;
            // A single-colour streak doubles the amount, so 3 becomes 6.
            rewardNum = isSingleColor == true ? 2 * rewardNum : rewardNum;//根据Combo奖励组成发出不同数量的奖励
            
            switch (InBonus.rewardType)
            {
                case 2:
                {
                    _cardTestCase.AddRewardCard(InBonus.rewardType,rewardNum);
                    break;
                }
                case 3:
                {
                    _cardTestCase.AddRewardCard(InBonus.rewardType,rewardNum);
                    break;
                }
                
                //召唤Streak种类 单心三叶
                case 7:
                {
                    // Passes 2 for a single-colour streak and 1 otherwise; rewardNum is not used.
                    _cardTestCase.AddStreakClover(isSingleColor == true ? 2 : 1);
                    break;
                }
            }
        }
    }
}
