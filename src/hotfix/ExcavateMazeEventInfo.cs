/*
 * Holds one maze event: function id, cell position, type code and grid data.
 */
namespace hotfix
{
    using ShineEngine;

    /// <summary> 事件信息 </summary>
    public class ExcavateMazeEventInfo
    {
        public int funcId;
        public int x;
        public int y;
        public int type;
        public ExcavateMazeGridData GridData;
    }
}
