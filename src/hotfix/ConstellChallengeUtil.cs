/*
 * Holds the pre-game snapshot for a constellation challenge: the chosen challenge id, the record
 * id, the points and the reward progress, all four of which ToString prints.
 */
using EngineCore;
using ShineEngine;

namespace hotfix
{
    public class ConstellChallengeUtil
    {
        public class EnterGameBeforeData
        {
            public int Id;
            public int SelectChallengeId;       // 选择的星座挑战Id
            public int AccPoints;          // 积分
            public int CurReward;          // 当前领取的奖励
						
            public override string ToString()
            {
                return string.Format("星座Id:{0}, Id:{1}, 积分：{2}, 进度：{3}", SelectChallengeId, Id, AccPoints, CurReward);
            }
        }
    }
}
