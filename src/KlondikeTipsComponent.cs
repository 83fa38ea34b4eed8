/*
 * Keeps Klondike tips above build items, keyed by item id. RefreshComponent takes a single
 * BuildItemEntity and shows its tip. When an id appears for the first time, every tip already in
 * the map is hidden, so only the new one stays visible. Each tip is anchored to the entity's
 * "anchor" child with no offset when that child exists, and otherwise to the entity itself with
 * the global build-item offset. HideAllPopItems deactivates every tip, removes the entity's
 * BuildKlondikeComponent and returns the tip to the base.
 */
using System.Collections.Generic;
using hotfix;

public class KlondikeTipsComponent : SceneTipsComponent
{


    private readonly Dictionary<int, KlondikeTipsData> _dataMap = new Dictionary<int, KlondikeTipsData>();
    /// <summary>
    /// Item ids in insertion order. HideAllPopItems walks this list.
    /// </summary>
    private readonly List<int> _idList = new List<int>();

    protected override SceneTipsData CreateData()
    {
        var data = new KlondikeTipsData();
        var obj = CreateGameObject();
        data.transform = obj.transform;
        return data;
    }

    public override void Destory()
    {
        base.Destory();
        _dataMap.Clear();
    }

    public override void RefreshComponent()
    {
        // Needs exactly one parameter, a BuildItemEntity.
        if (m_paramArray == null || m_paramArray.Length != 1)
            return;

        var entity = (BuildItemEntity) m_paramArray[0];
        SetBuildViewItem(entity);
    }

    private void SetBuildViewItem(BuildItemEntity entity)
    {
        if (entity == null)
        {
            UnityEngine.Debug.LogError("Build is null");
            return;
        }

        KlondikeTipsData data;
        if (_dataMap.ContainsKey(entity.itemID))
        {
            // A known id is re-anchored and shown again, without hiding the other tips.
            data = _dataMap[entity.itemID];
            data.anchorObject = entity.gameObject;
            data.SetActive(true);
        }
        else
        {
            data = (KlondikeTipsData) GetData();
            _idList.Add(entity.itemID);
            // This loop runs before the new entry is added, so the new tip is not touched by it.
            foreach (var value in _dataMap.Values)
            {
                value.SetActive(false);
            }

            data.anchorObject = entity.gameObject;
            data.SetActive(true);
            _dataMap.Add(entity.itemID, data);
        }

        data.BuildEntity = entity;
        // These anchor settings replace the ones set in the branches above. Example: with no
        // "anchor" child, an offset array of [0, 1.5, 0] places the tip 1.5 units above the
        // entity's position.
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

    private void RemovePopItem(int id)
    {
        if (!_dataMap.ContainsKey(id))
        {
            return;
        }
        _dataMap[id].SetActive(false);
        // Assumes BuildEntity was set by SetBuildViewItem. The entity's Klondike component is
        // removed together with its tip.
        var buildComponent = _dataMap[id].BuildEntity.GetComponent<BuildKlondikeComponent>();
        _dataMap[id].BuildEntity.RemoveComponent(buildComponent);
        RemoveCurrentData(_dataMap[id]);
        _dataMap.Remove(id);
        _idList.Remove(id);
    }

    public void HideAllPopItems()
    {
        // Walks the list backwards because RemovePopItem removes from _idList during the loop.
        for (var i = _idList.Count - 1; i >= 0; i--)
        {
            RemovePopItem(_idList[i]);
        }
    }
}
