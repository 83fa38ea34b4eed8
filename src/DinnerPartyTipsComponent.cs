/*
 * Keeps one dinner-party task bubble per building item, keyed by the entity's itemID, and fills it
 * from the config passed in with the entity. A bubble comes from the pool the first time an item
 * is refreshed and is reused on later refreshes of the same item.
 */
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

public class DinnerPartyTipsComponent : SceneTipsComponent
{
    private readonly Dictionary<int, DinnerPartyTipsData> _dataMap = new Dictionary<int, DinnerPartyTipsData>();
    private readonly List<int> _idList = new List<int>();

    protected override SceneTipsData CreateData()
    {
        var cd = new DinnerPartyTipsData();
        var go =  CreateGameObject();
        cd.transform = go.transform;
        return cd;
    }

    public override void Destory()
    {
        base.Destory();
        _dataMap.Clear();
    }

    public override void RefreshComponent()
    {
        // Expects exactly two parameters: the building entity and its task or merge config.
        if (m_paramArray == null || m_paramArray.Length != 2)
            return;
        var entity = (BuildItemEntity) m_paramArray[0];
        var config = (BaseConfig) m_paramArray[1];
        SetBuildViewItem(entity,config);
    }

    private void SetBuildViewItem(BuildItemEntity entity, BaseConfig config)
    {
        if (entity == null || entity.gameObject == null)
            return;
        DinnerPartyTipsData data;
        if (_dataMap.ContainsKey(entity.itemID))
        {
            data = _dataMap[entity.itemID];
        }
        else
        {
            data = (DinnerPartyTipsData)GetData();
            _idList.Add(entity.itemID);
            _dataMap.Add(entity.itemID, data);
        }
        data.anchorObject = entity.Anchor.gameObject;
        data.SetActive(true);
        data.SetInfo(config,entity.itemID);
        // With an anchor, the bubble sits 0.5 above it. Without one, it uses the entity root plus
        // the global offset; for example, (0, 2, 0) becomes (0, 2.5, 0) once RefreshPos adds 0.5.
        if (null != data.anchorObject)
        {
            data.RefreshPos(Vector3.zero);
        }
        else
        {
            data.anchorObject = entity.gameObject;
            data.RefreshPos(new Vector3(GGlobal.buildItemPositionOffset[0],
                GGlobal.buildItemPositionOffset[1], GGlobal.buildItemPositionOffset[2]));
        }
    }

    void RemovePopItem(int id)
    {
        if (!_dataMap.ContainsKey(id))
        {
            return;
        }
        _dataMap[id].SetActive(false);
        RemoveCurrentData(_dataMap[id]);
        _dataMap.Remove(id);
        _idList.Remove(id);
    }

    public void HideAllPopItems()
    {
        // Iterates backward because RemovePopItem removes the id from _idList.
        for (int i = _idList.Count - 1; i >= 0; i--)
        {
            RemovePopItem(_idList[i]);
        }
    }
}
