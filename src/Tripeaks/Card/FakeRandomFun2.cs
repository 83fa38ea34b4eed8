/*
 * Desk-dealing variant of FakeRandomFun1. While the in-game view is shown and the streak reaches
 * the global noMatchAtAllStreakNum, it forces a fully non-matching desk set and resets the desk
 * rate; otherwise it uses BaseFakeRandom's no-match random choice. Spare-card dealing and all rate
 * handling are inherited.
 */
using NCommon;
using ShineEngine;

namespace TriPeaks.Card{
    /// <summary>
    /// 伪随机方法2：偏易模式（概率+配置库方案的前作）
    /// </summary>
    public class FakeRandomFun2:FakeRandomFun1{
       
        public FakeRandomFun2(BaseFakeRandom baseFakeRandom) : base(baseFakeRandom){
            
        }

        public override void initNumValueFakeRandomForDesktop(SList<CardNumNode> list, bool hasBackDeskNumCard,
            float deskPercent, bool streakNotMatch) {
            if(list==null || list.Count==0){
                return;
            }
            baseFakeRandom.print("桌面牌2：伪随机概率（原完全不匹配算法） ： "+baseFakeRandom.curFakeDesktop);
            // With a threshold of 5, for example, a streak of 5 or more takes the forced branch,
            // and the reset means the next desk deal starts again from the starting desk rate.
            if(HGameUI.gameInner.isShow&&HGameUI.gameInner.rewardLogic.getContinueStreakTimes()>=GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType(),1).noMatchAtAllStreakNum){
                // 如果满足条件了
                baseFakeRandom.print("桌面牌2：连击数达标:"+HGameUI.gameInner.rewardLogic.getContinueStreakTimes()+",找到完全不匹配");
                FakeRandomUtil.findOneNotMatchArray(list, true);
                resetFakeRateDesktop();
            } else {
                baseFakeRandom.deskFindNoMatchRandom("桌面牌2",list);
            }
        }
        
        /// <summary>
        /// Same behaviour as the base hand method apart from the log label.
        /// </summary>
        public override void initNumValueFakeRandomForHand(SList<CardNumNode> list,bool hasBackDeskNumCard, float deskPercent){
            if (list == null || list.Count == 0) {
                return;
            }
            baseFakeRandom.print("手牌2：伪随机概率 ： "+baseFakeRandom.curFakeHand);
            baseFakeRandom.spareFindMatchNoMatch("手牌2",list);
        }
    }
}
