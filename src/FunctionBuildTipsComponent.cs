/*
 * Shows one clickable function-building tip per function id in the scene. RefreshComponent unpacks
 * the parameters it was given and passes them to SetBuildingLevelUpData. That method either
 * re-anchors and refreshes the tip already cached for that id, or takes a new one from the base
 * pool, activates it and caches it. The cache lives until Destory clears it.
 */
using System.Collections.Generic;
using UnityEngine;

public class FunctionBuildTipsComponent : SceneTipsComponent
{
    /// <summary>
    /// Builds each pooled entry: a FunctionBuildTipsData bound to a freshly created scene object's
    /// transform.
    /// </summary>
    protected override SceneTipsData CreateData()
    {
        FunctionBuildTipsData data = new FunctionBuildTipsData();
        GameObject obj = CreateGameObject();
        data.transform = obj.transform;
        return data;
    }

    /// <summary>
    /// Function id to its tip. At most one tip exists per id.
    /// </summary>
    private Dictionary<int, FunctionBuildTipsData> tipsDataArray = new Dictionary<int, FunctionBuildTipsData>();

    public override void RefreshComponent()
    {
        //[functionId, type,UnityEngine.GameObject]
        if (m_paramArray == null || m_paramArray.Length != 3)
        {
            return;
        }

        // Expects [functionId, type, anchor GameObject]. A boxed value of another type makes the
        // casts throw before anything changes.
        SetBuildingLevelUpData((int) m_paramArray[0], (int) m_paramArray[1], (UnityEngine.GameObject) m_paramArray[2]);
    }

    private void SetBuildingLevelUpData(int functionId, int type, GameObject anchorObj)
    {
        if (tipsDataArray.ContainsKey(functionId))
        {
            tipsDataArray[functionId].anchorObject = anchorObj;
            // The anchor is set before SetData, so the tip follows the new object even if SetData
            // returns early for a missing config.
            tipsDataArray[functionId].SetData(functionId, type);
        }
        else
        {
            var tipsData = (FunctionBuildTipsData) GetData();
            tipsData.anchorObject = anchorObj;
            tipsData.SetData(functionId, type);
            tipsData.SetActive(true);
            tipsDataArray.Add(functionId, tipsData);
        }
    }

    public override void Destory()
    {
        base.Destory();
        // Clears only the local cache, after the base teardown has run.
        tipsDataArray.Clear();
    }
}
