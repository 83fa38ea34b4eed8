/*
 * Manages one level-up reward bubble per building group, keyed by group id. Bubbles come from the
 * pool either through RefreshComponent, which receives a group id, a level and an anchor object,
 * or through SetVisible, which derives those three from the player's level-up data. PlayRewardAnim
 * flies an effect from a bubble toward the outer UI button before calling back. HasReward reports
 * whether any bubble is showing.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using UnityEngine;

public class BuildingLevelUpComponent : SceneTipsComponent
{
    private Dictionary<int, BuildingLevelUpData> m_dic = new Dictionary<int, BuildingLevelUpData>();

    protected override SceneTipsData CreateData()
    {
        BuildingLevelUpData cd = new BuildingLevelUpData();
        GameObject go =  CreateGameObject();
        cd.transform = go.transform;
        return cd;
    }

    public override void RefreshComponent()
    {
        // Exactly three parameters are expected: group id, level and anchor GameObject. Any other
        // count is ignored.
        if (m_paramArray == null || m_paramArray.Length != 3)
            return;
        int groupId = (int) m_paramArray[0];
        int level = (int) m_paramArray[1];
        GameObject anchorObj = (GameObject) m_paramArray[2];
        SetBuildingLevelUpData(groupId, level, anchorObj);
    }

    private void SetBuildingLevelUpData(int groupId, int level, GameObject anchorObj)
    {
        // An existing bubble is re-anchored and refilled but keeps its current visibility; a new
        // bubble is taken from the pool and activated.
        if (m_dic.ContainsKey(groupId))
        {
            m_dic[groupId].anchorObject = anchorObj;
            m_dic[groupId].SetBuildingLevelUpData(groupId, level);
        }
        else
        {
            var cd = (BuildingLevelUpData)GetData();
            cd.anchorObject = anchorObj;
            cd.SetBuildingLevelUpData(groupId, level);
            cd.SetActive(true);
            m_dic.Add(groupId, cd);
        }
    }

    public void RemoveBuildingUp(int id)
    {
        if (m_dic.ContainsKey(id))
        {
            m_dic[id].SetActive(false);
            RemoveCurrentData(m_dic[id]);
            m_dic.Remove(id);
        }
    }

    public void SetVisible(int groupId, bool visibile)
    {
        if (!m_dic.ContainsKey(groupId))
        {
            // Hiding a group that has no bubble does nothing. Showing one builds it from the
            // player's current level, that level's config and the building item, and stops
            // silently if any of them is missing.
            if(!visibile)return;
            FunctionBuildingLevelUPOneData functionBuildingLevelUpOneData = HGameC.player.functionBuildingLevelUP.GetLevelUpDataById(groupId);
            if (functionBuildingLevelUpOneData == null)
            {
                return;
            }

            GFunctionBuildingLevelUPConfig functionBuildingLevelUpConfig = GFunctionBuildingLevelUPConfig.getG(groupId, functionBuildingLevelUpOneData.level);
            if (functionBuildingLevelUpConfig == null)
            {
                return;
            }

            BuildItemEntity buildItemEntity =
                Singleton<BuildNewControl>.Instance.GetBuildEntityById(functionBuildingLevelUpConfig.buildItemID);
            if (buildItemEntity == null)
            {
                return;
            }
            SetBuildingLevelUpData(groupId, functionBuildingLevelUpOneData.level, buildItemEntity.gameObject);
        }
        else
        {
            m_dic[groupId].SetActive(visibile);
        } 
    }

    public override void Destory()
    {
        base.Destory();
        m_dic.Clear();
    }

    public void PlayRewardAnim(int groupId, Action callback)
    {
        if (!m_dic.ContainsKey(groupId))
        {
            callback?.Invoke();
            return;
        }

        LoadControl.loadOne(GGlobal.fly_effect, delegate
        {
            // The bubble may have been removed while the effect was loading; in that case the
            // callback still runs and the asset is unloaded.
            if (!m_dic.ContainsKey(groupId))
            {
                callback?.Invoke();
                LoadControl.unloadOne(GGlobal.fly_effect);
                return;
            }
            GameObject flyObj = LoadControl.getAsset(GGlobal.fly_effect);
            // The effect is placed in the bubble's parent at the bubble's local position. The end
            // point from the outer UI is used as a local position in that same parent.
            flyObj.transform.SetParent(m_dic[groupId].transform.parent, false);
            flyObj.transform.localPosition = m_dic[groupId].transform.localPosition;

            Vector3 endPos = HGameUI.gameOuter.GetOpenBtnPos();
            Vector3[] pathPoints = new Vector3[3];
            pathPoints[0] = flyObj.transform.localPosition;
            pathPoints[2] = endPos;
            // The middle point bends the path into an arc: from (0, 0, 0) to (400, 200, 0), it is
            // (200, 400, 0), which is 300 above the midpoint.
            pathPoints[1] = (pathPoints[0] + pathPoints[2]) / 2 + Vector3.up * 300;
            flyObj.transform.DOLocalPath(pathPoints, 0.8f, PathType.CatmullRom, PathMode.Full3D, 10).OnComplete(delegate
            {
                // The effect is destroyed before the callback runs, and the asset is unloaded
                // after it.
                UnityEngine.Object.DestroyImmediate(flyObj);
                callback?.Invoke();
                LoadControl.unloadOne(GGlobal.fly_effect);
            });
        });
    }

    public bool HasReward()
    {
        foreach (KeyValuePair<int, BuildingLevelUpData> valuePair in m_dic)
        {
            if (valuePair.Value.Visible)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 红点引导期间隐藏所有建筑icon
    /// </summary>
    public void SetAllIconHide()
    {
        // Icons are only deactivated, not removed, so calling SetVisible with true can show them
        // again.
        foreach (KeyValuePair<int, BuildingLevelUpData> valuePair in m_dic)
        {
            valuePair.Value.SetActive(false);
        }
    }
}
