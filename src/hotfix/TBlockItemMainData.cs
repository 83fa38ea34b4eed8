/*
 * Describes one tray piece: sprite tables, cell coordinates, stone choice, starting rotation and
 * spawn position. TBlockItem reads it and rewrites cellpos in place when it normalizes or rotates
 * the shape.
 */
using System.Collections.Generic;
using UnityEngine;
using static hotfix.TBlockDefine;

namespace hotfix
{
    /// <summary>
    /// 方块数据结构
    /// </summary>
	public class TBlockItemMainData
    {
		public int stoneType;
		public int blockType;
		public List<int> cell;
		public Vector3 pos;
		public int id;
        public int size;
		public Dictionary<int, Sprite> spriteList;
		public Dictionary<int, Sprite> spriteList_1;
		public List<Vector3> cellpos;
		public int stoneindex;
		public int rotetype;
		public bool refresh;
		public int percentage;//概率
		public Dictionary<DestroyType, int> desType;
        public int itemType;
        public string blockshape;//形状 数字
    }
}
