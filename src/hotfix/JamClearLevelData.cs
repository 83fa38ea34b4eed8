/*
 * Serializable level layout: a LevelData holds one GridData per cell, with its X and Y position
 * and its per-cell type values.
 */
using System;
using System.Collections.Generic;

namespace Hotfix
{
    [Serializable]
    public class LevelData
    {
        public GridData[] Data;
    }

    [Serializable]
    public class GridData
    {
        public int X;
        public int Y;
        public int Type;
        public int KeyType;
        public int AssetType;
        public int LockType;
        public int Towards;
        public int JamAssetType;
        public List<int> JamAssetTypeList;

        /// <summary>
        /// Copies every field into a new GridData with its own list, so changing the clone's
        /// JamAssetTypeList leaves the source alone. A null list becomes an empty one, so a clone
        /// never has a null list.
        /// </summary>
        public GridData Clone()
        {
            GridData newData = new GridData();
            newData.X = X;
            newData.Y = Y;
            newData.Type = Type;
            newData.KeyType = KeyType;
            newData.AssetType = AssetType;
            newData.LockType = LockType;
            newData.Towards = Towards;
            newData.JamAssetType = JamAssetType;
            if (JamAssetTypeList == null)
            {
                newData.JamAssetTypeList = new List<int>(2);
            }
            else
            {
                newData.JamAssetTypeList = new List<int>(JamAssetTypeList.ToArray());
            }

            return newData;
        }
    }
}
