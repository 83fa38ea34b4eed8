/*
 * Picks target cells on the maze grid for props and effects, reading the grid size and cells from
 * the ExcavateMazeControl singleton. Each method builds a new list: a 3x3 neighbourhood, every
 * cell on one grid line, the unlocked neighbours, or the uncovered cells outside one item type. x
 * runs from 0 to xMax - 1 and y from 0 to yMax - 1, and no cell outside that range is added.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix{
    public class ExcavateMazeSelectTargetTool
    {

        public SList<ExcavateMazeItemData> ThreeRide(int xPos, int yPos, bool havaSelf = false)    
        {
            SList<ExcavateMazeItemData> list = new SList<ExcavateMazeItemData>();
            // Uses offsets -1, 0 and +1 around the centre, with the outer loop over y and the
            // inner loop over x. Off-grid cells are skipped, so corner (0, 0) without havaSelf
            // yields only (1, 0), (0, 1) and (1, 1).
            for (int i = 0, yLen = 3; i < yLen; i++)
            {
                int offSetY = yPos + (i - 1);
                if (offSetY < 0 || offSetY >= Singleton<ExcavateMazeControl>.Instance.yMax)
                {
                    continue;
                }
                for (int j = 0; j < 3; j++)
                {
                    int offSetX = xPos + (j - 1);
                    if (offSetX >= 0 && offSetX < Singleton<ExcavateMazeControl>.Instance.xMax)
                    {
                        if (xPos == offSetX && yPos == offSetY)
                        {
                            // The centre cell is added only when havaSelf is true.
                            if (havaSelf)
                            {
                                ExcavateMazeItemData data = Singleton<ExcavateMazeControl>.Instance.GetDataByPos(offSetX, offSetY);
                                list.add(data);
                            }
                        }
                        else
                        {
                            ExcavateMazeItemData data = Singleton<ExcavateMazeControl>.Instance.GetDataByPos(offSetX, offSetY);
                            list.add(data);
                        }
                    }
                }
            }
            return list;
        }


        public SList<ExcavateMazeItemData> GetColumnClaerTarget(int xPos, int yPos,bool haveSelf = false)
        {
            SList<ExcavateMazeItemData> list = new SList<ExcavateMazeItemData>();
            // Adds each cell whose y is yPos, for x from 0 to xMax - 1.
            for (int i = 0; i < Singleton<ExcavateMazeControl>.Instance.xMax; i++)
            {
                ExcavateMazeItemData data = Singleton<ExcavateMazeControl>.Instance.GetDataByPos(i, yPos);
                if (i == xPos && haveSelf)
                {
                    list.add(data);
                }
                else
                {
                    list.add(data);
                }
            }
            return list;
        }

        public SList<ExcavateMazeItemData> GetRowClearTarget(int xPos, int yPos, bool haveSelf = false)
        {
            SList<ExcavateMazeItemData> list = new SList<ExcavateMazeItemData>();
            // Adds each cell whose x is xPos, for y from 0 to yMax - 1.
            for (int i = 0; i < Singleton<ExcavateMazeControl>.Instance.yMax; i++)
            {
                ExcavateMazeItemData data = Singleton<ExcavateMazeControl>.Instance.GetDataByPos(xPos, i);
                if (i == yPos && haveSelf)
                {
                    list.add(data);
                }
                else
                {
                    list.add(data);
                }
            }
            return list;
        }

        public SList<ExcavateMazeItemData> GetChainLockTarget(int x, int y)
        {
            // Takes up to eight neighbours, leaving out the centre, through the singleton's tool
            // instance. It then keeps only the cells whose isLock is false.
            SList<ExcavateMazeItemData> list = Singleton<ExcavateMazeControl>.Instance.SelectTargetTool.ThreeRide(x,y,false);
            var arr = new SList<ExcavateMazeItemData>();
            for (int i = 0; i < list.Count; i++)
            {
                if(list[i].isLock == false)
                {
                    arr.add(list[i]);
                }
            }
            return arr;
        }

        public SList<ExcavateMazeItemData> GetBlackHoleTarget(int xPos, int yPos)
        {
            SList<ExcavateMazeItemData> list = new SList<ExcavateMazeItemData>();
            ExcavateMazeItemData[,] map = Singleton<ExcavateMazeControl>.Instance.GetDatas();
            int xLen = Singleton<ExcavateMazeControl>.Instance.xMax;
            int yLen = Singleton<ExcavateMazeControl>.Instance.yMax;
            for (int i = 0; i < yLen; i++)
            {
                for (int j = 0; j < xLen; j++)
                {
                    // Skips only the centre cell. A cell is kept when it is not covered and it
                    // either holds no item (itemId 0 or less) or holds an item whose config
                    // itemType is not 2.
                    if (j != xPos || i != yPos)
                    {
                        // The map is indexed [x, y], matching the xLen and yLen bounds.
                        ExcavateMazeItemData data = map[j, i];
                        if (!data.isCover)
                        {
                            if (data.itemId > 0)
                            {
                                if (GExcavateMazeItemConfig.getG(data.itemId).itemType != 2)
                                {
                                    list.add(data);
                                }
                            }
                            else
                            {
                                list.add(data);
                            }
                        }
                    }
                }
            }
            return list;
        }
    }
}
