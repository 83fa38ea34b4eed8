/*
 * Holds the outcome of a grid clear check: counts keyed by DestroyType, whether a clear can
 * happen, the cells involved, and a line record holding two index lists.
 */
using System.Collections.Generic;
using UnityEngine;
using static hotfix.TBlockDefine;

namespace hotfix
{
    /// <summary>
    /// 结果
    /// </summary>
	public class CheckDestroyGridResult
    {
        public Dictionary<DestroyType, int> destype;
        public bool candes;
        public List<TBlockGridCell> cells;
        public CheckDestroyGridDestroyLine DestroyLine;
    }

    public class CheckDestroyGridDestroyLine
    {
        public List<int> H;
        public List<int> V;
    }
}
