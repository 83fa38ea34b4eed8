/*
 * Keeps one unlock bubble per decorate area, keyed by area id. RefreshComponent receives an area
 * id and an anchor, and creates or reuses that area's bubble. Removal waits for the bubble's
 * unlock animation before returning it to the pool. HideAllPopItems reports completion only after
 * every bubble present at the time of the call has been removed.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

public class DecorateTipsComponent: SceneTipsComponent
{
    private readonly Dictionary<int, DecorateTipsData> _dataMap = new Dictionary<int, DecorateTipsData>();
    private readonly List<int> _idList = new List<int>();
    /// <summary>
    /// The most recently created bubble object; ShowOrHideAllItems hides it when no bubbles remain.
    /// </summary>
    private GameObject _tipObj;
    
    protected override SceneTipsData CreateData()
    {
        var cd = new DecorateTipsData();
        var go =  CreateGameObject();
        cd.transform = go.transform;
        _tipObj = go;
        return cd;
    }

    public override void Destory()
    {
        base.Destory();
        _dataMap.Clear();
        _idList.Clear();
    }

    public override void RefreshComponent()
    {
        if (m_paramArray == null || m_paramArray.Length != 2)
            return;
        int areaId = (int) m_paramArray[0];
        GameObject areaAnchor = (GameObject) m_paramArray[1];
        
        SetDecorateiewItem(areaId, areaAnchor);
    }

    void SetDecorateiewItem(int areaId, GameObject areaAnchor)
    {
        DecorateTipsData data;
        if (_dataMap.ContainsKey(areaId))
        {
            data = _dataMap[areaId];
        }
        else
        {
            data = (DecorateTipsData)GetData();
            _idList.Add(areaId);
            _dataMap.Add(areaId, data);
        }
        // A reused bubble is renamed and reset through ShowTip each time, so its text always shows
        // the current area.
        data.transform.name = "decoratePopItem_" + areaId;
        data.anchorObject = areaAnchor;
        data.Tick();
        data.ShowTip(areaId);
        data.SetActive(true);
    }

    void RemovePopItem(int id, Action cb = null)
    {
        if (!_dataMap.ContainsKey(id))
        {
            cb?.Invoke();
            return;
        }
        var data = _dataMap[id];
        data.PlayHideSpine(id, () =>
        {
            // The entry may have been removed or replaced while the animation played; in that case
            // only the callback runs.
            if (!_dataMap.ContainsKey(id) || _dataMap[id] != data)
            {
                cb?.Invoke();
                return;
            }
            data.SetActive(false);
            RemoveCurrentData(data);
            _dataMap.Remove(id);
            _idList.Remove(id);
            cb?.Invoke();
        });
    }

    public void HideAllPopItems(Action action = null)
    {
        int count = 0;
        // Counts completions against the number of bubbles at call time: with three bubbles,
        // action runs after the third removal callback.
        int maxCount = _idList.Count;
        if (maxCount == 0)
        {
            action?.Invoke();
            return;
        }
        for (int i = _idList.Count - 1; i >= 0; i--)
        {
            RemovePopItem(_idList[i], () =>
            {
                count++;
                if (count >= maxCount)
                {
                    action?.Invoke();
                }
            });
        }
    }

    /// <summary>
    /// 显隐气泡
    /// </summary>
    public void ShowOrHideAllItems(bool isShow = true)
    {
        if (_tipObj == null)
        {
            return;
        }

        // With no bubbles, the last created object is hidden and isShow is ignored.
        if (_dataMap.Count == 0)
        {
            _tipObj.SetActive(false);
            return;
        }
        foreach (var item in _dataMap.Values)
        {
            item.transform.gameObject.SetActive(isShow);
        }
    }
}
