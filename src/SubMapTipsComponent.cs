/*
 * Keeps one clickable map-building tip per BuildItemEntity, keyed by its itemID, and reuses that
 * tip on later refreshes. RefreshComponent reads the entity, config and entry flag from
 * m_paramArray. It places the tip on the entity's anchor child, or on the entity with a global
 * offset, and can set the star state. Removal hides the tip, strips BuildKlondikeComponent from
 * the entity and hands the tip back through RemoveCurrentData.
 */
using System.Collections.Generic;
using hotfix;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 地图建筑按钮
/// </summary>
public class SubMapTipsComponent : SceneTipsComponent
{
    private readonly Dictionary<int, SubMapTipsData> _dataMap = new Dictionary<int, SubMapTipsData>();
    /// <summary>
    /// Ids in insertion order, so HideAllPopItems can walk them while RemovePopItem deletes
    /// entries.
    /// </summary>
    private readonly List<int> _idList = new List<int>();

    protected override SceneTipsData CreateData()
    {
        SubMapTipsData Icon = new SubMapTipsData();
        GameObject icon = CreateGameObject();
        Icon.transform = icon.transform;
        return Icon;
    }

    public override void Destory()
    {
        base.Destory();
        _dataMap.Clear();
    }

    public override void RefreshComponent()
    {
        var paramArray = m_paramArray;
        if (paramArray == null || paramArray.Length < 3)
        {
            return;
        }

        var entity = paramArray[0] as BuildItemEntity;
        var config = paramArray[1] as GBuildingSubMapMainConfig;
        // Parameters are [0] entity, [1] submap config, [2] entry flag and an optional [3] star
        // flag; arrays shorter than three are ignored.
        var isEntry = (bool) paramArray[2];

        SetBuildViewItem(entity, config, isEntry);

        if (paramArray.Length <= 3)
            return;

        {
            if (entity == null)
                return;
            var isHasStar = (bool) paramArray[3];

            // SetBuildViewItem has already added this itemID when entity is not null, so the
            // lookup finds the tip.
            ShowStar(_dataMap[entity.itemID], isHasStar);
        }
    }

    private void ShowStar(SubMapTipsData data, bool isShow)
    {
        if (data == null)
            return;
        data.IsShowStar = isShow;
    }

    private void SetBuildViewItem(BuildItemEntity entity, GBuildingSubMapMainConfig config, bool isEntry)
    {
        if (entity == null)
        {
            Debug.LogError("Build is null");
            return;
        }

        SubMapTipsData tips;
        if (_dataMap.ContainsKey(entity.itemID))
        {
            tips = _dataMap[entity.itemID];
            tips.anchorObject = entity.gameObject;
            tips.SetActive(true);
        }
        else
        {
            tips = (SubMapTipsData) GetData();
            _idList.Add(entity.itemID);
            tips.anchorObject = entity.gameObject;
            tips.SetActive(true);
            _dataMap.Add(entity.itemID, tips);
        }

        // The config is assigned before IsEntry because the IsEntry setter loads the entry or exit
        // icon from SubMapConfig and does nothing while it is null.
        tips.Entity = entity;
        tips.SubMapConfig = config;
        tips.IsEntry = isEntry;
        Transform transform = entity.transform.Find("anchor");
        if (null != transform)
        {
            tips.anchorObject = transform.gameObject;
            tips.RefreshPos(Vector3.zero);
        }
        else
        {
            tips.anchorObject = entity.gameObject;
            // Without an anchor child the tip sits on the entity root, lifted by the three
            // components of GGlobal.buildItemPositionOffset.
            tips.RefreshPos(new Vector3(GGlobal.buildItemPositionOffset[0], GGlobal.buildItemPositionOffset[1],
                GGlobal.buildItemPositionOffset[2]));
        }
        
        
    }

    private void RemovePopItem(int id)
    {
        if (!_dataMap.ContainsKey(id))
        {
            return;
        }

        _dataMap[id].SetActive(false);
        var buildTaskComp = _dataMap[id].Entity.GetComponent<BuildKlondikeComponent>();
        _dataMap[id].Entity.RemoveComponent(buildTaskComp);
        RemoveCurrentData(_dataMap[id]);
        _dataMap.Remove(id);
        _idList.Remove(id);
    }

    public void HideAllPopItems()
    {
        // Iterates from the end because each RemovePopItem call removes that id from _idList.
        for (var i = _idList.Count - 1; i >= 0; i--)
        {
            RemovePopItem(_idList[i]);
        }
    }
}
