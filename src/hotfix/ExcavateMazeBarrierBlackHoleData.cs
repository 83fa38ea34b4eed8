/*
 * Black-hole barrier data with the list of surrounding cells; Copy builds a new instance holding
 * the same itemList and base fields.
 */
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    /// <summary>
    /// 黑洞障碍物数据
    /// </summary>
    public class ExcavateMazeBarrierBlackHoleData : ExcavateMazeBarrierBaseData
    {
        /// <summary>
        /// 周围区域集合
        /// </summary>
        public SList<ExcavateMazeItemData> itemList;

        public ExcavateMazeBarrierBlackHoleData Copy(ExcavateMazeBarrierBlackHoleData data)
        {
            ExcavateMazeBarrierBlackHoleData data1 = new ExcavateMazeBarrierBlackHoleData();
            data1.itemList = data.itemList;
            Copy(data,data1);
            return data1;
        }
    }
}
