/*
 * Holds the board constants and layout maths shared by the tile views and the main control: a 12
 * by 5 grid per floor, triples of 3 and a 7-slot tray. It also holds prop id constants for this
 * and other mini-games. CellSize and Spacing are static state set by RegisterModel.
 * CheckMiddlePosition must run after them, because the position helpers subtract its results.
 */
using UnityEngine;

namespace hotfix
{
    public class ThreeClearUtil
    {
        public const int Column = 12;
        public const int Row = 5;
        
        public const int ClearCount = 3;
        public const int SelectCount = 7;
        
        public static Vector2 CellSize ;
        public static Vector2 Spacing ;
        public static Vector2 MiddlePosition;
        public static float SelectMiddleX;
        
        //基础相关
        public static void CheckMiddlePosition()
        {
            // With a step of 110, middleX is 660 - 55 = 605, so column 0 sits at x -605 and column
            // 11 at 605. With a vertical step of 80, middleY is 200, so GetDesktopPosition puts
            // row 0 at y 200 and row 4 at -120.
            float middleX = (CellSize.x + Spacing.x) * Column / 2 - (CellSize.x + Spacing.x) / 2 ;
            float middleY = (CellSize.y + Spacing.y) * Row / 2;
            MiddlePosition = new Vector2(middleX, middleY);

            // The same centring for the 7 tray slots: a step of 110 gives 330.
            SelectMiddleX = (CellSize.x + Spacing.x) * (SelectCount - 1) / 2;
        }

        public static Vector2 GetDesktopPosition(ThreeClearGameItemPos pos)
        {
            Vector2 pPos = new Vector2();
            pPos.x = (CellSize.x + Spacing.x) * pos.x - MiddlePosition.x;
            pPos.y =  - (CellSize.y + Spacing.y) * pos.y + MiddlePosition.y;
            return pPos;
        }

        /// <summary>
        /// Uses the same split as ThreeClearGameItemData.SetData: index 27 gives x 3, y 2. The
        /// index &lt; Column branch gives the same result as the general formula.
        /// </summary>
        public static ThreeClearGameItemPos CreateItemPos(int index, int floor)
        {
            ThreeClearGameItemPos pos;
            pos = new ThreeClearGameItemPos();
            pos.y = index / Column;
            if (index < Column)
            {
                pos.x = index;
            }
            else
            {
                pos.x = index - pos.y * Column;
            }

            pos.z = floor;
            return pos;
        }
        
        public const string GiftDailyKey = "ThreeClearGiftDailyKey";
        
        //道具
        public const int PropItem_undo = 1;
        public const int PropItem_hint = 2;
        public const int PropItem_shuffle = 3;
        public const int GiftPack = 4;
        
        /// <summary>
        /// These use a separate numbering whose values overlap the three-clear props, so a prop id
        /// is only meaningful together with its game.
        /// </summary>
        public const int KlondikePropItem_magic = 1;
        public const int KlondikePropItem_shuffle = 2;
        public const int KlondikePropItem_undo = 3;
        public const int KlondikePropItem_hint = 5;
        
        //打砖块
        public const int BricksBreakerPropItem_shake = 1;
        public const int BricksBreakerPropItem_clearOneLine = 2;
        public const int BricksBreakerPropItem_guideLineSupter = 3;
        public const int BricksBreakerPropItem_addBallCount = 5;

        public const int UndoUseCount = 3;
    }
}
