/*
 * Keeps LTE reward tips, keyed by reward id (1 or 2 in LteRewardTipsData). RefreshComponent reads
 * [id, LteFbItemEntity]. SetData reuses the tip for that id or takes a new one from the pool,
 * fills it and anchors it either to the entity's "anchor" child or to the entity with the global
 * offset. The tips' own countdown calls back here to refresh themselves. RemovePopItem and
 * HideAllPopItems stop each tip's timer, hide it and return it to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class LteRewardTipsComponent : SceneTipsComponent
{
    private readonly Dictionary<int, LteRewardTipsData> _dataMap = new Dictionary<int, LteRewardTipsData>();
    private readonly List<int> _idList = new List<int>();

    protected override SceneTipsData CreateData()
    {
        var data = new LteRewardTipsData();
        var obj = CreateGameObject();
        data.transform = obj.transform;
        return data;
    }

    public override void RefreshComponent()
    {
        // Extra parameters beyond two are ignored. A second parameter of the wrong type becomes
        // null through the "as" cast and is rejected in SetData.
        if (m_paramArray == null || m_paramArray.Length < 2)
            return;

        var id = (int) m_paramArray[0];
        var entity = m_paramArray[1] as LteFbItemEntity;
        SetData(id, entity);
    }

    private void SetData(int id, LteFbItemEntity entity)
    {
        // Stops before touching the map when the entity or its transform is null.
        if (entity?.transform == null)
        {
            return;
        }

        LteRewardTipsData data;
        if (_dataMap.ContainsKey(id))
        {
            data = _dataMap[id];
        }
        else
        {
            data = (LteRewardTipsData) GetData();
            _idList.Add(id);
            _dataMap.Add(id, data);
        }

        data.anchorObject = entity.gameObject;
        // SetData runs before the anchor is chosen, and it reactivates the tip's root object.
        data.SetData(id, entity);
        var pAnchor = entity.transform.Find("anchor");
        if (null != pAnchor)
        {
            data.anchorObject = pAnchor.gameObject;
            data.RefreshPos(UnityEngine.Vector3.zero);
        }
        else
        {
            data.anchorObject = entity.gameObject;
            data.RefreshPos(new UnityEngine.Vector3(
                (float) GGlobal.buildItemPositionOffset[0], (float) GGlobal.buildItemPositionOffset[1],
                (float) GGlobal.buildItemPositionOffset[2]));
        }
    }

    public LteRewardTipsData GetData(int id)
    {
        // Throws KeyNotFoundException for an id that has no tip.
        return _dataMap[id];
    }

    public override void Destory()
    {
        base.Destory();
        // HideAllPopItems already empties both collections. The Clear calls only reset them in
        // case anything remains.
        HideAllPopItems();
        _idList.Clear();
        _dataMap.Clear();
    }

    private void RemovePopItem(int id)
    {
        if (!_dataMap.ContainsKey(id)) return;
        // HideTip stops the tip's interval timer, so a removed tip cannot keep refreshing itself.
        _dataMap[id].HideTip();
        RemoveCurrentData(_dataMap[id]);
        _dataMap.Remove(id);
        _idList.Remove(id);
    }

    public void HideAllPopItems()
    {
        for (var i = _idList.Count - 1; i >= 0; i--)
        {
            RemovePopItem(_idList[i]);
        }
    }
}
