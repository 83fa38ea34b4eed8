/*
 * Keeps LTE room tips, keyed by the room item's Id. RefreshComponent reads [RoomItemData,
 * LteFbItemEntity]. SetData reuses or takes a pooled LteTipsData, fills it and anchors it to the
 * entity's "anchor" child with no offset, or to the entity with the global build-item offset.
 * Callers use room ids to read a tip's layout position, forward locked-room clicks and show
 * prosperity gains on the current harvest room. RemovePopItem and HideAllPopItems hide tips and
 * return them to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class LteTipsComponent : SceneTipsComponent
{
    private readonly Dictionary<int, LteTipsData> _dataMap = new Dictionary<int, LteTipsData>();
    private readonly List<int> _idList = new List<int>();

    protected override SceneTipsData CreateData()
    {
        var data = new LteTipsData();
        var obj = CreateGameObject();
        data.transform = obj.transform;
        return data;
    }

    public override void RefreshComponent()
    {
        // [item, entity]

        if (m_paramArray == null || m_paramArray.Length != 2)
            return;

        // Both casts throw if the parameters have other types. A null itemData makes SetData throw
        // when it reads Id.
        var itemData = (LteFbControl.RoomItemData) m_paramArray[0];
        var entity = (LteFbItemEntity) m_paramArray[1];
        SetData(itemData, entity);
    }

    private void SetData(LteFbControl.RoomItemData itemData, LteFbItemEntity entity)
    {
        LteTipsData data;
        if (_dataMap.ContainsKey(itemData.Id))
        {
            data = _dataMap[itemData.Id];
        }
        else
        {
            data = (LteTipsData) GetData();
            _idList.Add(itemData.Id);
            _dataMap.Add(itemData.Id, data);
        }

        // The tip is filled even when the entity has no transform. In that case the entity itself
        // stays the anchor, and no offset is applied.
        data.anchorObject = entity.gameObject;
        data.SetData(itemData);

        if (entity.transform == null) return;
        var pAnchor = entity.transform.Find("anchor");
        if (null != pAnchor)
        {
            data.anchorObject = pAnchor.gameObject;
            data.RefreshPos(Vector3.zero);
            return;
        }

        data.anchorObject = entity.gameObject;
        data.RefreshPos(new Vector3(
            (float) GGlobal.buildItemPositionOffset[0], (float) GGlobal.buildItemPositionOffset[1],
            (float) GGlobal.buildItemPositionOffset[2]));
    }

    /// <summary>
    /// Room ids are used directly as keys here, so item Id and room id are the same value.
    /// Vector3.one is the fallback when no tip exists.
    /// </summary>
    public Vector3 GetLayoutPos(int roomId)
    {
        if (!_dataMap.ContainsKey(roomId)) return Vector3.one;
        var data = _dataMap[roomId];
        if (data != null)
        {
            return (data.GetLayoutPos());
        }

        return Vector3.one;
    }

    public override void Destory()
    {
        base.Destory();
        // HideAllPopItems removes every tracked tip. The Clear calls only reset anything left
        // over.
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

        // HideTip runs before the tip goes back to the pool.
        _dataMap[id].HideTip();
        RemoveCurrentData(_dataMap[id]);
        _dataMap.Remove(id);
        _idList.Remove(id);
    }

    public void HideAllPopItems()
    {
        // Walks backwards because RemovePopItem shrinks _idList during the loop.
        for (var i = _idList.Count - 1; i >= 0; i--)
        {
            RemovePopItem(_idList[i]);
        }
    }

    /// <summary>
    /// Locked-room clicks are ignored for rooms without a tip.
    /// </summary>
    public void OnClickRoomLocked(int roomId)
    {
        if (_dataMap.ContainsKey(roomId))
        {
            _dataMap[roomId].OnClickRoomLock(roomId);
        }
    }

    public void ShowProsperityUp(int delta)
    {
        // Only the tip for the player's current harvest room shows the gain. Nothing happens if
        // that room has no tip.
        var curRoomId = HGameC.player.personalAdventure.GetHarvestCoinRoomId();
        if (!_dataMap.ContainsKey(curRoomId))
        {
            return;
        }

        _dataMap[curRoomId].ShowProsperityUp(delta);
    }
}
