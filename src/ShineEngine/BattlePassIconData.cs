/*
 * Plain data holder for one icon entry: name, type, action code, config, count and item id.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ShineEngine
{
    public class BattlePassIconData
    {
        public string IconName;
        public ICON_TYPE Icon_type;
        public int ItemActionType;
        public object ConfigData;
        public int ItemCount;
        public int ItemID;
    }
}
