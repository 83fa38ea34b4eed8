/*
 * Resolves a function-building config entry to the building entity placed in the scene, either to
 * get its screen position or to make sure it is shown. Both methods read GFunctionBuildingConfig
 * with the same (functionId, type) pair and then find the entity through BuildNewControl.
 */
using ShineEngine;
using UnityEngine;
using static ShineEngine.Ctrl;

public class BuildEntityFunctionManager : Singleton<BuildEntityFunctionManager>
{
    /// <summary>
    /// The entity is looked up by building id first and, failing that, by the config's room id and
    /// the building item's index. Returns Vector3.zero when the config or entity is missing, and
    /// otherwise the camera's screen point, whose z is the depth in front of the camera.
    /// </summary>
    public Vector3 GetTargetScreenPosition(int functionId, int type)
    {
        var functionCof = GFunctionBuildingConfig.getG(functionId, type);
        if (functionCof == null)
        {
            localLog("build Function error :" + functionId + "   type : " + type);
            return Vector3.zero;
        }
        int buildId = functionCof.buildID;
        var build = Singleton<BuildNewControl>.Instance.GetBuildEntityById(buildId);
        if (build == null)
        {
            var buildCor = GBuildingItemConfig.getG(buildId);
            build = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(functionCof.roomID,
                buildCor.itemIndex);
        }

        if (build == null || build.transform == null)
        {
            localLog("unlock item is null : functionId:" + functionId + "  type:" + type);
            return Vector3.zero;
        }

        return Singleton<CameraMoveControl>.Instance.mainCamera.WorldToScreenPoint(build.transform.position);
    }

    /// <summary>
    /// When the slot at (roomID, itemIndex) is empty or holds a different item,
    /// BuildItemChangeProxy is asked to place the configured item there. When the slot already
    /// holds that item, it is only set visible.
    /// </summary>
    public void ShowTargetBuild(int functionId, int type)
    {
        var functionCof = GFunctionBuildingConfig.getG(functionId, type);
        var buildConf = GBuildingItemConfig.getG(functionCof.buildID);
        
        var build = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(functionCof.roomID, buildConf.itemIndex);
        if (build == null || build.itemID != functionCof.buildID)
        {
            Singleton<BuildItemChangeProxy>.Instance.ChangeBuildItemDirect(buildConf.roomId, buildConf.itemIndex, buildConf.id,
                true, false, true);
        }
        else if (build != null && build.itemID == functionCof.buildID)
        {
            build.Visible = true;
        }
    }
}
