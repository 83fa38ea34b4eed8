using ShineEngine;
using UnityEngine;

namespace hotfix
{
    /// <summary>
    /// 黑洞障碍物数据
    /// </summary>
    public class ExcavateMazeBarrierBlackHoleAction : ExcavateMazeBarrierBaseAction
    {
        /// <summary>
        /// 周围区域集合
        /// </summary>
        public SList<ExcavateMazeItemData> itemList;
    }
}
