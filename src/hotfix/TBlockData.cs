/*
 * Plain data holders for the block game. They cover stone random counters, queued score positions,
 * clear-effect objects for grid lines, integer grid coordinates with an index, the last piece
 * placed, and stone positions. None of them holds logic; their callers fill and read the fields.
 */
using System.Collections.Generic;
using UnityEngine;

namespace hotfix
{
    /// <summary>
    /// 石头随机数据
    /// </summary>
    public class TBlockStoneRan
    {
        public int start;
        public int addTimes;
        public int addPre;
        public int baseValue;
        public int current;
        public int getTimes;
        public int preAddTime;
    }

    /// <summary>
    /// 分数存储
    /// </summary>
    public class TBlockScoreStore
    {
        public int type;
        public int index;
        public Vector3 pos;
    }

    /// <summary>
    /// 格子消除特效
    /// </summary>
    public class MapGridEffectData
    {
        /// <summary>
        /// Each dictionary maps an int key to an effect set, and MapGridEffectSystemData groups one
        /// GameObject with four particle systems.
        /// </summary>
        public Dictionary<int, MapGridEffectSystemData> H;
        public Dictionary<int, MapGridEffectSystemData> V;
    }

    public class MapGridEffectSystemData
    {
        public GameObject obj;
        public ParticleSystem eff1;
        public ParticleSystem eff2;
        public ParticleSystem eff3;
        public ParticleSystem eff4;
    }

    public class TBlockCalcMapGridIntData
    {
        public int x;
        public int y;
        public int z;
        public int index;
    }

    /// <summary>
    /// 上一次放下的方块
    /// </summary>
    public class TBlockLstPutDownItemData
    {
        public int itemID;
        public List<Vector3Int> mapCells;
    }

    public class TBlockStoneitemData
    {
        public int type;
        public Vector3 pos;
    }
}
