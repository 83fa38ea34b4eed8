using System.Collections.Generic;
using UnityEngine;

namespace hotfix
{
    /// <summary>
    /// A cell of the block game's grid: where it is and the sprites it can show.
    /// </summary>
    public class TBlockGridCellData
    {
        /// <summary>The column.</summary>
        public int x;
        /// <summary>The row.</summary>
        public int y;
        /// <summary>The sprites of the cell by kind.</summary>
        public Dictionary<int, Sprite> spriteList;
        /// <summary>The second set of sprites of the cell by kind.</summary>
        public Dictionary<int, Sprite> spriteList_1;
        /// <summary>The sprite shown when the cell is empty.</summary>
        public string defaultSprite;
    }
}
