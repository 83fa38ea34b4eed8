/*
 * Turns one (task id, progress step) pair into store updates. It looks up the step's controller
 * config for the active scope, then resolves each listed data config and passes it to the store
 * for its type. DLC data configs are copied into the shared data config type first, because
 * RefreshData takes only that type. The refreshType for each data entry comes from the matching
 * index of excuteType and defaults to 0 (merge).
 */
using UnityEngine;


public class BuildingInitDataParseFactory
{
    public static void ParseData(int controllerConfigId , int progress)
    {
        // A DLC takes priority over sub-map detection. The sub-map check uses SubMapControl here,
        // while the controller's store lookup uses the game state machine.
        if (Singleton<BuildingInitDataController>.Instance.m_currentDlcId > 0)
        {
            ParseDlcData(controllerConfigId , progress);
        }
        else
        {
            //检查是否是子地图
            if (Singleton<SubMapControl>.Instance.IsInSubMap)
            {
                ParseSubMapData(controllerConfigId , progress);
            }
            else
            {
                ParseNormalData(controllerConfigId , progress);     
            }
        }
    }

    public static void ParseNormalData(int controllerConfigId , int progress)
    {
        // A step with no controller config changes nothing, so callers can replay step indices
        // that have no config.
        GBuildingInitControllerConfig gBuildingInitControllerConfig = GBuildingInitControllerConfig.getG(controllerConfigId , progress);
        if (gBuildingInitControllerConfig == null)
        {
            return;
        }

        for (int i = 0; i < gBuildingInitControllerConfig.initDataId.Length; i++)
        {
            int dataId = gBuildingInitControllerConfig.initDataId[i];
            GBuildingInitDataConfig gBuildingInitDataConfig = GBuildingInitDataConfig.getG(dataId);
            if (gBuildingInitDataConfig == null)
            {
                // A missing data id is logged and skipped; the other entries of the step are still
                // applied.
                Debug.LogError("GBuildingInitDataConfig 初始建筑时,id错误 " + dataId);
                continue;
            }

            var type = gBuildingInitDataConfig.type;
            var initBase = Singleton<BuildingInitDataController>.Instance.GetBuildingInitDataByType(type);
            // excuteType is read in parallel with initDataId; entries beyond its length are merged
            // with type 0.
            if (gBuildingInitControllerConfig.excuteType.Length > i)
            {
                initBase.RefreshData(gBuildingInitDataConfig , gBuildingInitControllerConfig.excuteType[i]);    
            }
            else
            {
                initBase.RefreshData(gBuildingInitDataConfig , 0);    
            }
        }
    }

    public static void ParseSubMapData(int controllerConfigId , int progress)
    {
        GBuildingInitSubMapControllerConfig gBuildingInitControllerConfig = GBuildingInitSubMapControllerConfig.getG(controllerConfigId , progress);
        if (gBuildingInitControllerConfig == null)
        {
            return;
        }

        for (int i = 0; i < gBuildingInitControllerConfig.initDataId.Length; i++)
        {
            int dataId = gBuildingInitControllerConfig.initDataId[i];
            GBuildingInitDataConfig gBuildingInitDataConfig = GBuildingInitDataConfig.getG(dataId);
            if (gBuildingInitDataConfig == null)
            {
                Debug.LogError("GBuildingInitDataConfig 初始建筑时,id错误 " + dataId);
                continue;
            }

            var type = gBuildingInitDataConfig.type;
            var initBase = Singleton<BuildingInitDataController>.Instance.GetBuildingInitDataByType(type);
            if (gBuildingInitControllerConfig.excuteType.Length > i)
            {
                initBase.RefreshData(gBuildingInitDataConfig , gBuildingInitControllerConfig.excuteType[i]);    
            }
            else
            {
                initBase.RefreshData(gBuildingInitDataConfig , 0);    
            }
        }
    }

    /// <summary>
    /// 解析
    /// </summary>
    /// <param name="controllerConfigId"></param>
    public static void ParseDlcData(int controllerConfigId , int progress)
    {
        // Same flow as ParseNormalData but with the DLC controller and data config tables.
        GBuildingDlcInitControllerConfig gBuildingInitControllerConfig = GBuildingDlcInitControllerConfig.getG(controllerConfigId , progress);
        if (gBuildingInitControllerConfig == null)
        {
            return;
        }
        for (int i = 0; i < gBuildingInitControllerConfig.initDataId.Length; i++)
        {
            int dataId = gBuildingInitControllerConfig.initDataId[i];
            GBuildingDlcInitDataConfig gBuildingInitDataConfig = GBuildingDlcInitDataConfig.getG(dataId);
            if (gBuildingInitDataConfig == null)
            {
                Debug.LogError("GBuildingInitDataConfig 初始建筑时,id错误 " + dataId);
                continue;
            }

            var type = gBuildingInitDataConfig.type;
            var initBase = Singleton<BuildingInitDataController>.Instance.GetBuildingInitDataByType(type);
            var data = new GBuildingInitDataConfig();//需要复制一个
            data.id = gBuildingInitDataConfig.id;
            // Only the fields listed here are carried over, and the arrays are assigned by
            // reference, so the copy shares its row data with the DLC config.
            data.param_int_0 = gBuildingInitDataConfig.param_int_0;
            data.param_int_2 = gBuildingInitDataConfig.param_int_2;
            data.param_string = gBuildingInitDataConfig.param_string;
            data.type = gBuildingInitDataConfig.type;
            if (gBuildingInitControllerConfig.excuteType.Length > i)
            {
                initBase.RefreshData(data , gBuildingInitControllerConfig.excuteType[i]);    
            }
            else
            {
                initBase.RefreshData(data , 0);    
            }
        }
    }
}
