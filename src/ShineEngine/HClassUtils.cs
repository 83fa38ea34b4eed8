/*
 * Plain data holders and one enum, nested in HClassUtils. LevelDropItem works as a stack of drop
 * entries. Its curItemNum and originalNum fields always equal the sums of the entries currently in
 * dropList, because push and pop update the totals together with the list. randomItemNum is not
 * touched by either method.
 */
namespace ShineEngine
{
    public class HClassUtils
    {
        /// <summary>
        /// NPC 检查后返回数据
        /// </summary>
        public class CheckReturn
        {
            public bool isValid;
            public NpcBranchData data;
            public GNPCBranchOptionConfig optionsConfig;

            public DIntData costData;
            public CurrencyConfig Currency;
            public int discountCoin;
        }
        
        /// <summary>
        /// 模拟关卡掉落数值数据
        /// </summary>
        public class LevelDropItem
        {
            public int randomItemNum; //经过折扣调整后实际掉落数量
            public int curItemNum; //能随机出来的数量
            public int originalNum;


            /// <summary>
            /// Appends an entry and adds its counts to the running totals. For example, push(5, 8)
            /// and then push(3) give curItemNum 8 and originalNum 8, because oriNum defaults to 0.
            /// </summary>
            public void push(int num, int oriNum = 0)
            {
                var data = new LevelDropItemNumData {curItemNum = num, originalNum = oriNum};
                dropList.add(data);
                curItemNum += data.curItemNum;
                originalNum += data.originalNum;
            }

            /// <summary>
            /// Removes the most recent entry and subtracts its counts. After the example above, pop
            /// leaves curItemNum 5 and originalNum 8.
            /// </summary>
            public void pop()
            {
                var data = dropList.pop();
                curItemNum -= data.curItemNum;
                originalNum -= data.originalNum;
            }

            /// <summary>
            /// Reads the newest entry without removing it, so the totals stay the same.
            /// </summary>
            public LevelDropItemNumData GetLastAdd()
            {
                return dropList.getLast();
            }

            public SList<LevelDropItemNumData> dropList = new SList<LevelDropItemNumData>();
        }

        /// <summary>
        /// This is a struct, so GetLastAdd hands back a copy. Changing its fields does not change
        /// dropList or the totals.
        /// </summary>
        public struct LevelDropItemNumData
        {
            public int curItemNum;
            public int originalNum;
        }

        public class ActivityTaskLocalData
        {
            /** 活动id */
            public int parentId;
            /** 活动子任务Id */
            public int subId;
            /** 活动任务需求 */
            public int needNum;
            /** 活动任务当前进度 */
            public int num;
            /** 活动任务等级 */
            public int level;
            /** 奖励id */
            public int rewardId;
            /** 奖励Icon */
            public string rewardIcon;
            /** 是否为奖励宝箱 */
            public bool isRewardBox;
            /** 是否是SpineIcon */
            public bool isSpineIcon;
            /** 奖励数量 */
            public int rewardNum;
            /** 任务图片 */
            public string icon;

            /** 最大等级 */
            public int maxLv;
            
            /** 下标 */
            public int index;

            /** 开始时间错 */
            public long startTime;
        }

        public class ActivityTaskProgressAnimData
        {
            public float toNum;
            public float needNum;
            public int subId;
            public int level;
            public float num;
            public int parentId;
        }
        
        public class ActivityTaskBattleEndData
        {
            public string icon;
            public int num;
        }
        
        public enum CompleteTaskStepType
        {
            None = 0,
            FlyCurrency = 1,
            StageReward = 2,
            RoomComplete = 3,
            Guide = 4,
            Done = 5
        }
    }
    
}
