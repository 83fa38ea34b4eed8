namespace hotfix
{
    using ShineEngine;

    /// <summary> 锁链 </summary>
    public class ExcavateMazeBarrierChainData : ExcavateMazeBarrierBaseData
    {
        /// <summary> 当前圈数 </summary>
        public int layer;
        /// <summary> 锁链锁定的物品列表 </summary>
        public SList<ExcavateMazeItemData> lockList;
        /// <summary>
        /// Like the stone copy, layer is set here. lockList is assigned as it is, not rebuilt
        /// item by item.
        /// </summary>
        public ExcavateMazeBarrierChainData Copy(ExcavateMazeBarrierChainData data)
        {
            var barrier = new ExcavateMazeBarrierChainData();
            barrier.layer = data.layer;
            barrier.lockList = data.lockList;
            Copy(data, barrier);
            return barrier;
        }
    }

    public class ExcavateMazeBarrierChainAction : ExcavateMazeBarrierBaseAction
    {
        public int afterLayer;
        public int layer;
        public SList<ExcavateMazeItemData> lockList;
    }
}
