/*
 * Keeps one pooled tip per adventure item id, taking the item entity from the single parameter
 * that RefreshComponent reads, anchoring the tip to the item's "anchor" child or to the item
 * itself, and removing it again on request. _dataMap holds the tip for each id and _idList keeps
 * the ids in the order they were first shown, so both must change together. Tips are layered in
 * ascending id order, then transparency is checked in descending id order, skipping ids that are
 * not above zero.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AdventureTipsComponent : SceneTipsComponent
{
    private readonly Dictionary<int, AdventureTipsData> _dataMap = new Dictionary<int, AdventureTipsData>();
    private readonly List<int> _idList = new List<int>();
    
    /// <summary>
    /// Builds new tip data backed by a freshly cloned object, keeping that object's transform on
    /// the data.
    /// </summary>
    protected override SceneTipsData CreateData()
    {
        var _AdventureTipsData = new AdventureTipsData();
        var cloneObj = CreateGameObject();
        _AdventureTipsData.transform = cloneObj.transform;
        return _AdventureTipsData;
    }

    public override void Destory()
    {
        base.Destory();
        _dataMap.Clear();
    }

    public override void RefreshComponent()
    {
        // Only a parameter array of exactly one element is used; an element that is not an
        // AdventureItemEntity becomes null, which SetBuildViewItem logs as an error.
        if (m_paramArray == null || m_paramArray.Length != 1)
            return;
        var entity = m_paramArray[0] as AdventureItemEntity;
        SetBuildViewItem(entity);
    }
    
    private void SetBuildViewItem(AdventureItemEntity entity)
    {
        if (entity == null)
        {
            Debug.LogError("Build is null");
            return;
        }

        AdventureTipsData buildTipsData;
        // An id already shown reuses its existing tip, so refreshing the same item again adds no
        // second entry to either collection.
        if (_dataMap.ContainsKey(entity.itemID))
        {
            buildTipsData = _dataMap[entity.itemID];
            buildTipsData.anchorObject = entity.gameObject;
            buildTipsData.ShowTip();
        }
        else
        {
            buildTipsData = (AdventureTipsData)GetData();
            _idList.Add(entity.itemID);
            buildTipsData.anchorObject = entity.gameObject;
            buildTipsData.ShowTip();
            _dataMap.Add(entity.itemID, buildTipsData);
        }
        
        // The anchor chosen here replaces the one set above: an "anchor" child gets a zero offset,
        // otherwise the item object gets the three-component global offset.
        buildTipsData.BuildEntity = entity;
        var clickColider = entity.transform.Find("anchor");
        if (null != clickColider)
        {
            buildTipsData.anchorObject = clickColider.gameObject;
            buildTipsData.RefreshPos(Vector3.zero);
        }
        else
        {
            buildTipsData.anchorObject = entity.gameObject;
            buildTipsData.RefreshPos(new Vector3(GGlobal.buildItemPositionOffset[0], GGlobal.buildItemPositionOffset[1], GGlobal.buildItemPositionOffset[2]));
        }
    }
    
    /// <summary>
    /// Ids that are not shown are ignored. Hides the tip, detaches the item's
    /// BuildAdventureComponent, returns the tip data to the pool, then drops the id from both
    /// collections.
    /// </summary>
    public void RemovePopItem(int id)
    {
        if (!_dataMap.ContainsKey(id)) return;
        AdventureTipsData entity = _dataMap[id];
        AdventureItemEntity item = entity.BuildEntity;
        entity.HideTip();
        BuildAdventureComponent comp = item.GetComponent<BuildAdventureComponent>();
        item.RemoveComponent(comp);
        RemoveCurrentData(_dataMap[id]);
        _dataMap.Remove(id);
        _idList.Remove(id);
    }

    public void HideAllPopItems()
    {
        // Runs backwards because each RemovePopItem call removes that id from _idList during the
        // loop.
        for (int i = _idList.Count - 1; i >= 0; i--)
        {
            RemovePopItem(_idList[i]);
        }
    }
    
    /// <summary>
    /// 调整排序
    /// </summary>
    public void ReorderTips()
    {
        // In ascending id order, higher ids call SetUpLayer later; ids of zero or below are
        // skipped, and transparency is checked afterwards.
        foreach (var id in _dataMap.Keys.OrderBy(k => k))
        {
            if(id > 0)
                _dataMap[id].SetUpLayer();
        }
        CheckTransparent();
    }
    
    public void CheckTransparent()
    {
        foreach (var id in _dataMap.Keys.OrderByDescending(k => k))
        {
            if(id > 0)
                _dataMap[id].CheckTransparent();
        }
    }
}
