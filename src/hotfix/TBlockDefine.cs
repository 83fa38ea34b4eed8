/*
 * Shared constants and enums for the block game. Most fields are static but not readonly, so any
 * code can overwrite them at run time; only the three Init counts are fixed. TBlockGridCell and
 * TBlockItem read CellSize for placement. TBlockItem compares SepcialType against a piece id to
 * pick a smaller display scale.
 */
using UnityEngine;

namespace hotfix
{
    /// <summary>
    /// 定义
    /// </summary>
	public static class  TBlockDefine
    {
        public static int CellScore = 0;
        /// <summary>
        /// The two score tables hold seven entries each, so valid indexes run from 0 to 6.
        /// </summary>
        public static int[] StreakScore = new int[] { 0, 10, 20, 30, 40, 50, 60 };
        public static int[] ComboScore = new int[] { 10, 11, 12, 13, 14, 15, 16 };
        public static int[] ComboAppraise = new int[0];
        public static int[] MapWidthType = new int[] { 9, 8 };
        public static int[] MapHeightType = new int[] { 9, 8 };
        public static int MapWidth = 8;
        public static int MapHeight = 8;
        public static int MapItemCellCount = 5;
        public static int MapItemCellItemCount = 16;
        /// <summary>
        /// CellSize is in local UI units; a board cell at column x is centered at x*96+48.
        /// </summary>
        public static int CellSize = 96;
        public static int[] SepcialType = new int[] { 35, 37 };
        public static int SepcialType2 = 12;
        public static int LevelMapCellSizeX = 65;
        public static int LevelMapCellSizeY = 65;
        public static readonly int InitItemCellCount = 64;
        public static readonly int InitMapItemCount = 3;
        public static readonly int InitEffectCount = 16;

        public enum DestroyType
        {
            none = 0,
            row = 1,
            column = 2,
            grid = 3,
        }

        /// <summary>
        /// 状态
        /// </summary>
        public enum GameState
        {
            none,
            playing ,
            pause ,
            win ,
            failed ,
        }
        //道具状态
        public enum GameStateTool
        {
            none = 0,
            useToolsBomb = 5,
            useToolsRote = 6,
        }

        public enum GenGroupType
        {
            none = 0,
            put = 1,
            put1AndNot2 = 2,
            refreshItem = 3,
            randInLib = 4,
            rand = 5,
            put2AndNot1 = 6,
            destory2AndNot1 = 7,
            putAll = 8,
            destory2AndNot1All = 9,
        }

        /// <summary>
        /// Cells treat any itemType above 0 as filled, so none must stay 0. SetType turns bomb into
        /// none before storing it.
        /// </summary>
        public enum ItemType
        {
            none = 0,
            block = 1,
            stone1 = 2,
            stone2 = 3,
            stone3 = 4,
            bomb = 99999,
        }

        public enum ToolsType
        {
            refresh = 1,
            revoke = 2,
            bomb = 3,
            stoneSet = 4,
            stoneGet = 5,
            rote = 6,
            refreshAD = 7,
            all = 8,
            hammer = 9,
        }

        /// <summary>
        /// Picks which occupancy test TBlockGridCell.isFulledType runs: real items only, items or a
        /// shown tip, or items or a temporary mark. Any other value reads as empty.
        /// </summary>
        public enum isFulledType
        {
            none = 0,
            normal = 1,
            tips = 2,
            temp = 3,
        }
    }
}
