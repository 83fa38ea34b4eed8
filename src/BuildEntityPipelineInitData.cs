/*
 * Pipeline step that drops an entity when it has no item config, when saved init data marks it
 * invisible, or when there is no saved entry and the config has needHide set.
 */
using UnityEngine;

public class BuildEntityPipelineInitData : BuildEntityPipelineBase
{
    public override BuildItemEntity OnExcute(BuildItemEntity buildItemEntity)
    {
        if (buildItemEntity == null || buildItemEntity.buildingItemConfig == null)
        {
            return null;
        }
        
        BuildingInitBuildItemStatus data = ((BuildingInitDataBuildItemData)Singleton<BuildingInitDataController>.Instance.GetBuildingInitDataByType(4)).GetData(buildItemEntity.itemID);

        if (data != null && !data.isVisible)
        {
            return null;
        }

        if (data == null && buildItemEntity.buildingItemConfig.needHide)
        {
            return null;
        }

        return buildItemEntity;
    }
}
