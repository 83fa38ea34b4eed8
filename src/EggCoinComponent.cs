/*
 * Shows the fly-out reward animation for a colour egg at its anchor in the scene. RefreshComponent
 * unpacks egg data, anchor and callback into PlayCoin. PlayCoin keeps one tip per egg id while it
 * plays and returns that tip to the pool when it finishes.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

public class EggCoinComponent : SceneTipsComponent
{
    private Dictionary<int, EggCointTipsData> eggCoinDic = new Dictionary<int, EggCointTipsData>();
    
    protected override SceneTipsData CreateData()
    {
        var data = new EggCointTipsData();
        var obj = CreateGameObject();
        data.transform = obj.transform;
        return data;
    }


    public override void RefreshComponent()
    {
        if (m_paramArray == null || m_paramArray.Length != 3)
            return;
        var eggsOneData = (ColorEggsOneData) m_paramArray[0];
        var anchorObj = (GameObject) m_paramArray[1];
        var callback = (Action) m_paramArray[2];
        PlayCoin(eggsOneData, anchorObj, callback);
    }
    
    public void PlayCoin(ColorEggsOneData eggsOneData, GameObject anchorObj, Action callback)
    {
        // Until the outer game UI is shown and initialized, nothing plays and the callback never
        // runs.
        if (!HGameUI.gameOuter.isShowAndInited)
            return;
        if (eggCoinDic.ContainsKey(eggsOneData.id))
        {
            eggCoinDic[eggsOneData.id].anchorObject = anchorObj;
        }else
        {
            var data = (EggCointTipsData) GetData();
            data.anchorObject = anchorObj;
            data.transform.gameObject.SetActive(true);
            eggCoinDic.Add(eggsOneData.id, data);
        }
        // On completion the tip goes back to the pool and leaves the dictionary before the
        // caller's callback runs, so a later egg with the same id starts a fresh tip.
        eggCoinDic[eggsOneData.id].Play(eggsOneData, () =>
        {
            RemoveCurrentData(eggCoinDic[eggsOneData.id]);
            eggCoinDic.Remove(eggsOneData.id);
            callback?.Invoke();
        });
    }
    
    public override void Destory()
    {
        base.Destory();
        eggCoinDic.Clear();
    }
}
