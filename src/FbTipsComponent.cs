/*
 * Keeps one floating tip per building id, each following its building entity in the scene.
 * RefreshComponent passes a building record and its entity to SetData, which reuses or pools a
 * tip, fills it and anchors it. _dataMap and _idList hold the same ids, and RemovePopItem takes an
 * id out of both and returns its tip to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class FbTipsComponent : SceneTipsComponent
{
    private readonly Dictionary<int, FbTipsData> _dataMap = new Dictionary<int, FbTipsData>();
    private readonly List<int> _idList = new List<int>();
    
    protected override SceneTipsData CreateData()
    {
        var data = new FbTipsData();
        var obj = CreateGameObject();
        data.transform = obj.transform;
        return data;
    }
    
    public override void RefreshComponent()
    {
        if (m_paramArray == null || m_paramArray.Length != 2)
            return;
        var itemData = (LteFbControl.FbData) m_paramArray[0];
        var entity = (LteFbItemEntity) m_paramArray[1];
        SetData(itemData, entity);
    }
    
    private void SetData(LteFbControl.FbData itemData, LteFbItemEntity entity)
    {
        if (itemData == null || entity == null
                             || entity.transform == null)
            return;
        
        FbTipsData data;
        // A new id is registered in both collections as soon as a tip is taken from the pool.
        if (_dataMap.ContainsKey(itemData.Id))
        {
            data = _dataMap[itemData.Id];
        }
        else
        {
            data = (FbTipsData) GetData();
            _idList.Add(itemData.Id);
            _dataMap.Add(itemData.Id, data);
        }

        if (data == null)
        {
            return;
        }
        
        data.anchorObject = entity.gameObject;
        data.SetData(itemData);

        // 设置位置
        var anchorTransform = entity.transform.Find("anchor");
        if (null != anchorTransform)
        {
            data.anchorObject = anchorTransform.gameObject;
            data.RefreshPos(Vector3.zero);
        }
        else
        {
            data.anchorObject = entity.gameObject;
            data.RefreshPos(new Vector3(GGlobal.buildItemPositionOffset[0], GGlobal.buildItemPositionOffset[1],
                GGlobal.buildItemPositionOffset[2]));
        }
    }
    
    public override void Destory()
    {
        base.Destory();
        HideAllPopItems();
        _idList.Clear();
        _dataMap.Clear();
    }
    
    public void RemovePopItem(int id)
    {
        if (!_dataMap.ContainsKey(id))
        {
            return;
        }
        _dataMap[id].HideTip();
        RemoveCurrentData(_dataMap[id]);
        _dataMap.Remove(id);
        _idList.Remove(id);
    }
    
    public void HideAllPopItems()
    {
        // Walks backward because RemovePopItem removes each id from _idList during the loop.
        for (var i = _idList.Count - 1; i >= 0; i--)
        {
            RemovePopItem(_idList[i]);
        }
    }
    
    /// <summary>
    /// Uses the dictionary indexer, so an id with no tip throws KeyNotFoundException.
    /// </summary>
    public FbTipsData GetData(int id)
    {
        return _dataMap[id];
    }
}
