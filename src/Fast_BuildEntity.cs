/*
 * Loads a building item at once. The prefab is instantiated from "assets/source/" plus its
 * resPath, parented under the room's item root, and then each related item entity is loaded the
 * same way.
 */
using Cfg;
using ShineEngine;
using Tripeaks.Utils;
using UnityEngine;
/// <summary>
/// 快速加载的物件
/// </summary>
public class Fast_BuildEntity : BuildItemEntity
{
    /// <summary>
    /// Shared by all instances and incremented on every LoadAsset, including loads that failed.
    /// </summary>
    private static int buildCount = 0;

    public Fast_BuildEntity(int roomId, int itemId) : base(roomId, itemId)
    {
    }

    public void RefreshBuildItem(GameObject obj)
    {
        // Swaps in an existing GameObject without loading anything.
        this.SetGameObject(obj);
    }

    public override void LoadAsset()
    {
        GameObject ob = LoadBuildItemGameObject(itemID);
    
        SetGameObject(ob);
        buildCount++;

        if(relationBuildItemEntity!=null)
        {
            for (int i = 0; i < relationBuildItemEntity.Count; i++)
            {
                relationBuildItemEntity[i].LoadAsset();
            }

        }
    }

    private GameObject LoadBuildItemGameObject(int buildId)
    {
        GBuildingItemConfig gBuildTable = GBuildingItemConfig.getG(buildId);
        string preId = "assets/source/";
        string path = preId + gBuildTable.resPath;
        GameObject loadObject = Singleton<BuildLoadManager>.Instance.InstatiteGameObject(path);
        // A missing prefab is logged and null is returned, so LoadAsset then stores null.
        if (loadObject == null)
        {
            Debug.LogError("不存在资源," + gBuildTable.resPath);
            return null;
        }

        loadObject.transform.SetParent(m_roomEntity.ItemRoot, false);
        return loadObject;
    }
}
