/*
 * Moves jams out of the eliminate area into the storage area. UseProp asks for as many jams as
 * storage has free slots and adds whatever list comes back, so it relies on IsCanUseProp having
 * confirmed both areas first.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using static Hotfix.JamClearActivityManager;

namespace Hotfix
{
    /// <summary>
    /// 翻译名字：道具移出
    /// </summary>
    public class JamClearLevelMoveOutProp : JamClearLevelPropBase
    {
        public override (bool, UsePropErrorCode) UseProp()
        {
            var storageArea = Singleton<JamClearActivityManager>.Instance.levelManager.GetStorageAreaModule();
            // The request size is the storage area's free slot count, so with 2 free slots at most
            // 2 jams are asked for and storage is never asked to hold more than it has room for.
            var eliminateAreaEmptyGridCount = storageArea.GetRemainSpace();
            var jamList = Singleton<JamClearActivityManager>.Instance.levelManager.MoveOutJamFormEliminateAreaByCount(eliminateAreaEmptyGridCount);
            for (var i = 0; i < jamList.Count; i++)
            {
                storageArea.AddJamToStorageArea(jamList[i].jamType, jamList[i].gameObject);
            }

            return (true, UsePropErrorCode.None);
        }

        public override (bool, UsePropErrorCode) IsCanUseProp()
        {
            var error = UsePropErrorCode.NotEnough;
            // The eliminate area is checked before storage, so an empty eliminate area reports
            // EliminateAreaEmpty even when storage is also full.
            if (Singleton<JamClearActivityManager>.Instance.levelManager.GetEliminateAreaCount() <= 0)
            {
                error = UsePropErrorCode.EliminateAreaEmpty;
                return (false, error);
            }

            var storageArea = Singleton<JamClearActivityManager>.Instance.levelManager.GetStorageAreaModule();
            if (storageArea.GetRemainSpace() <= 0)
            {
                error = UsePropErrorCode.StorageAreaFull;
                return (false, error);
            }

            return (true, error);
        }
    }
}
