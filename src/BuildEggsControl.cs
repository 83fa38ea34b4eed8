/*
 * Creates one EggItemEntity for each colour-egg record in the data returned by getHPartData, and
 * starts its asset load. Entries are keyed by egg id.
 */
using ShineEngine;

public class BuildEggsControl : Singleton<BuildEggsControl>
{
    public void Init()
    {
        var eggHPartData = HGameC.player.hsystem.getHPartData();
        for (int i = 0; i < eggHPartData.colorEggsDataList.size(); i++)
        {
            var eggData = eggHPartData.colorEggsDataList[i];
            CreateEggs(eggData);
        }
    }

    System.Collections.Generic.Dictionary<int, EggItemEntity> itemEntityDic = new System.Collections.Generic.Dictionary<int, EggItemEntity>();
    public void CreateEggs(ColorEggsOneData eggData)
    {
        // A repeated id is ignored, so calling Init again does not load a second copy of the same
        // egg.
        if (itemEntityDic.ContainsKey(eggData.id))
        {
            return;
        }
        
        var itemEntity = new EggItemEntity(eggData);
        itemEntity.LoadAsset();
        itemEntityDic.Add(eggData.id, itemEntity);
    }

    /// <summary>
    /// Destroys every egg object and then empties the map.
    /// </summary>
    public void Destory()
    {
        foreach (var itemEntity in itemEntityDic)
        {
            itemEntity.Value.Destroy();
        }

        itemEntityDic.Clear();
    }

    /// <summary>
    /// Only forgets the entry; the egg's object is not destroyed here.
    /// </summary>
    public void RemoveItemEntityById(int eggId)
    {
        if (itemEntityDic.ContainsKey(eggId))
        {
            itemEntityDic.Remove(eggId);
        }
    }
}
