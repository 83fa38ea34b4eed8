using ShineEngine;
using UnityEngine;

namespace hotfix
{
    /// <summary>
    /// Plain record of one barrier action at cell (x, y).
    /// </summary>
    public class ExcavateMazeBarrierBaseAction
    {
        public int funcId ; //功能ID
        public int id; //障碍物ID
        public int x;//坐标X
        public int y;//坐标Y
        public int actionType;//行动类型
    }
}
