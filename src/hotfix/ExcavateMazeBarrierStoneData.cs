/*
 * Stone barrier data adds a current layer count to the base data. The stone action carries the
 * layer plus afterLayer, which is the value passed to RemoveStone.
 */
namespace hotfix
{
    /// <summary> 石板 </summary>
    public class ExcavateMazeBarrierStoneData : ExcavateMazeBarrierBaseData
    {
        /// <summary> 当前圈数 </summary>
        public int layer;
        /// <summary>
        /// layer is set here, and the base Copy(data, barrier) fills in the shared fields.
        /// </summary>
        public ExcavateMazeBarrierStoneData Copy(ExcavateMazeBarrierStoneData data)
        {
            var barrier = new ExcavateMazeBarrierStoneData();
            barrier.layer = data.layer;
            Copy(data, barrier);
            return barrier;
        }
    }

    public class ExcavateMazeBarrierStoneAction : ExcavateMazeBarrierBaseAction
    {
        public int afterLayer;
        public int layer;
    }
}
