/*
 * Pipeline step that maps an item to the build id it should show. It uses the room's item group
 * config and whether each linked function or activity is open. For an open entry it adds a
 * BuildFunctionComponent and sets initial visibility; otherwise it falls back to preBuildID. A
 * non-positive id drops the entity.
 */
using UnityEngine;
using hotfix;

public class BuildEntityPipelineIdMapping : BuildEntityPipelineBase
{
    public override BuildItemEntity OnExcute(BuildItemEntity buildItemEntity)
    {
        // Looked up by room and the item's itemIndex. With no config or no function ids, the
        // entity passes through unchanged.
        GBuildingItemGroupConfig config = GBuildingItemGroupConfig.getG(buildItemEntity.RoomId, buildItemEntity.buildingItemConfig.itemIndex);
        if (config != null && config.functionID.Length != 0)
        {
            for (int index = 0; index < config.functionID.Length; index ++)
            {
                int functionId = config.functionID[index];
                // functionID and functionType are read as parallel arrays, and ids beyond
                // functionType's length are skipped.
                if (index < config.functionType.Length)
                {
                    int function_type = config.functionType[index];
                    GFunctionBuildingConfig functionBuildingConfig = GFunctionBuildingConfig.getG(functionId, function_type);
                    bool isOpen = false;
                    // Type 0 checks the player's function unlocks; any other type checks whether
                    // the activity can be joined.
                    if (functionBuildingConfig.type == 0)
                    {
                        isOpen = ((Player)HGameC.player).func.isFunctionOpen(functionId);
                    }
                    else
                    {
                        int level = HGameC.player.hrole.getNormalLeveLevel();
                        isOpen = HGameC.player.hactivity.checkCanJoinActivityForG(functionId);
                    }
                    
                    int buildId = 0;
                    // Function 606 with type 0 takes the open branch whatever the check returned.
                    if (isOpen || ((functionId == 606) && functionBuildingConfig.type == 0))
                    {
                        // resType 0 switches to the function config's buildID; other resource
                        // types keep the current item id.
                        if (GBuildingItemConfig.getG(buildItemEntity.itemID).resType == 0)
                        {
                            buildId = functionBuildingConfig.buildID;
                        }
                        else
                        {
                            buildId = buildItemEntity.itemID;
                        }
                        BuildFunctionComponent component = new BuildFunctionComponent();
                        buildItemEntity.AddComponent(component);
                        if (functionBuildingConfig.id == 32)
                        {
                            bool isVisible = HGameC.playerSave.getBool("monthly_open");
                            buildItemEntity.SetInitVisible(isVisible);
                        }
                        else
                        {
                            buildItemEntity.SetInitVisible(true);
                        }
                    }
                    else
                    {
                        buildId = functionBuildingConfig.preBuildID;
                    }
                    // With several function ids, each pass can refresh the entity to a new build
                    // id. The first pass that yields a non-positive id drops the entity.
                    if (buildId <= 0)
                    {
                        return null;
                    }
                    if (buildItemEntity.itemID != buildId)
                    {
                        buildItemEntity.RefreshBuildEntity(functionBuildingConfig.roomID, buildId);
                    }
                    // For config 426, visibility is finally set by whether its buildID is among
                    // the player's unlocked item sets, overriding the value set above.
                    if (functionBuildingConfig.id == 426)
                    {
                        buildItemEntity.SetInitVisible(HGameC.player.building.getHPartData().unlockItemSets.contains(functionBuildingConfig.buildID));
                    }
                }
            }
        }
        return buildItemEntity;
    }
}
