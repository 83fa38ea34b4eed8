/*
 * For each id in the IntSet, finds its build item entity and asks BuildItemProxy to clear it as
 * garbage; the completion callback removes the item from its room and destroys it. Any DLC scene
 * counterpart gets RefreshBuildItem(id, 0) right away, without waiting for that callback. Ids with
 * no entity are skipped.
 */
using ShineEngine;

public class Build_RemoveGarbage
{
    public static void Excute(object param)

{
    foreach (int id in (IntSet)param)
    {
        var buildItemEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityById(id);
        if (buildItemEntity != null)
        {
            Singleton<BuildItemProxy>.Instance.ClearGarbage(buildItemEntity, delegate()
            {
                // If the entity has no room entity when the callback runs, it is neither removed
                // nor destroyed.
                if (buildItemEntity.roomEntity != null)
                {
                    buildItemEntity.roomEntity.RemoveItemEntity(buildItemEntity.itemID);
                    buildItemEntity.Destroy();
                }
            });
            var dlcSceneRoomId = Singleton<DlcControl>.Instance.GetDlcSceneRoomId(buildItemEntity.RoomId);
            if (dlcSceneRoomId > 0)
            {
                var dlcEntity = (DlcSceneRoomEntity)Singleton<BuildNewControl>.Instance.GetRoomEntityById(dlcSceneRoomId);
                if (dlcEntity != null)
                {
                    dlcEntity.RefreshBuildItem(buildItemEntity.itemID, 0);
                }
            }
        }
    }
}
}
