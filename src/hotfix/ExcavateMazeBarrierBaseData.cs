/*
 * Shared fields of a maze barrier: function, id, type, config, grid coordinates and pending
 * action.
 */
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class ExcavateMazeBarrierBaseData
    {
        public int funcId ; //功能ID
        public int id; //障碍物ID
        public int BarrierType; //障碍物类型
        public GExcavateMazeBarrierConfig config; //障碍物配置表
        public int x;//坐标X
        public int y;//坐标Y
        public ExcavateMazeBarrierBaseAction actionData;
        /// <summary>
        /// Copies every field except config; actionData is the same object afterwards.
        /// </summary>
        protected void Copy(ExcavateMazeBarrierBaseData data ,ExcavateMazeBarrierBaseData copyTo)
        {
            copyTo.funcId = data.funcId;
            copyTo.id = data.id;
            copyTo.BarrierType = data.BarrierType;
            copyTo.x = data.x;
            copyTo.y = data.y;
            copyTo.actionData = data.actionData;
        }
    }
}
