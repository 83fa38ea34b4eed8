/// <summary>
/// Builds room items. CreateEntity picks the subclass by checking roomType 3, roomType 4,
/// isNewLoadType, roomType 6 and roomType 11 in that order, so isNewLoadType wins over types 6 and
/// 11. CreateBuildEntity returns null when the item has no config, then runs InitData, IdMapping
/// and Package in order, stopping at the first null. Filtering runs before id mapping, and Package
/// creates the item only for the final mapped id. Init builds the three steps once, on first use.
/// </summary>
public class BuildEntityPipelineManager : Singleton<BuildEntityPipelineManager>
{
    private BuildEntityPipelineBase[] pipeline;

    public void Init()
    {
        if (pipeline == null)
        {
            pipeline = new BuildEntityPipelineBase[3];
            pipeline[0] = new BuildEntityPipelineInitData();
            pipeline[1] = new BuildEntityPipelineIdMapping();
            pipeline[2] = new BuildEntityPipelinePackage();
        }
    }

    public BuildItemEntity CreateBuildEntity(int roomId, int buildId)
    {
        Init();
        BuildItemEntity entity = CreateEntity(roomId, buildId);
        if (entity.buildingItemConfig == null)
        {
            return null;
        }
        for (int index = 0; index < pipeline.Length; index++)
        {
            entity = pipeline[index].OnExcute(entity);
            if (entity == null)
            {
                return null;
            }
        }
        return entity;
    }
    
    public BuildItemEntity CreateEntity(int roomId, int buildId)
    {
        GBuildingMainConfig buildingMainConfig = GBuildingMainConfig.getG(roomId);
        if (buildingMainConfig.roomType == 3)
        {
            return new BuildLevelUpItemEntity(roomId, buildId);
        }

        if (buildingMainConfig.roomType == 4)
        {
            
            return new AdventureItemEntity(roomId, buildId);
        }

        if (buildingMainConfig.isNewLoadType)
        {
            return new Fast_BuildEntity(roomId, buildId);
        }

        if (buildingMainConfig.roomType == 6)
        {
            return new LteFbItemEntity(roomId, buildId);
        }

        if (buildingMainConfig.roomType == 11)
        {
            return new NewTownItemEntity(roomId, buildId);
        }
        
        return new BuildItemEntity(roomId, buildId);
    }
}
