/*
 * Loads and instantiates building item prefabs, with one BuildingAssetLoader per item id kept in
 * loaderDic. In fast mode, the default, new ids collect in m_fastQueue. Switching isFast off loads
 * them all at once and counts completions in fastCount, and a full count tells BuildNewControl
 * that loading is done. Outside fast mode, ids wait in buildList. TickBuildQueue then starts their
 * loads on a fixed interval and limits in-flight loads through cacheObj. A loaded object is
 * instantiated under its room's ItemRoot and handed to the item entity, fading in when it is on
 * screen.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using UnityEngine;

public class BuildItemAssetManager : Singleton<BuildItemAssetManager>
{
    //每一帧最大加载数量
    public int maxLoadNum = 10;
    private int tickIndex;
    private bool m_isFast = true;

    private Dictionary<int, BuildingAssetLoader> loaderDic = new Dictionary<int, BuildingAssetLoader>(128);
    private IntSet cacheObj = new IntSet();
    private List<int> buildList = new List<int>(4);
    private IntSet m_fastQueue = new IntSet();

    private int fastCount = 0;


    public bool isFast
    {
        set
        {
            // Clearing first keeps a single tick however often isFast is set. No tick exists until
            // this setter has run once.
            ClearTick();
            tickIndex = TimeDriver.instance.setIntervalFixed(TickBuildQueue, 60);
            m_isFast = value;
            if (!m_isFast)
            {
                // fastCount restarts so that LoadBuildItemAssetOver counts this batch from zero.
                fastCount = 0;
                if (m_fastQueue.Count > 0)
                {
                    m_fastQueue.forEach((buildId) =>
                    {
                        LoadBuildItemAsset(buildId);
                    });
                }

                // An empty batch gets no load callbacks, so completion is reported here instead.
                if (m_fastQueue.Count == 0)
                {
                    Singleton<BuildNewControl>.Instance.BuildLoadComplete();
                }

            }
        }

    }

    /// <summary>
    /// The id stays in m_fastQueue and cacheObj. A load still in flight then finds no loader, and
    /// StartInstantiateObj returns without instantiating.
    /// </summary>
    public void DeleteBuildItem(int buildId)
    {
        if (loaderDic.ContainsKey(buildId))
        {
            loaderDic.Remove(buildId);
        }

        if (buildList.Contains(buildId))
        {
            buildList.Remove(buildId);
        }
    }
    void LoadBuildItem(int buildId, bool addFirst)
    {

        BuildingAssetLoader loader = new BuildingAssetLoader();
        // Add throws on a duplicate id. RefreshBuildItem only calls this for ids that have no
        // loader.
        loaderDic.Add(buildId, loader);
        if (m_isFast)
        {
            //因为加载方法添加是顺序添加的 不需要顶层添加
            m_fastQueue.add(buildId);
        }
        else
        {
            if (addFirst)
            {
                buildList.Insert(0, buildId);
            }
            else
            {
                buildList.Add(buildId);
            }
        }
    }

    void LoadBuildItemAsset(int buildId)
    {
        GBuildingItemConfig itemConfig = GBuildingItemConfig.getG(buildId);

        // An id whose loader was deleted still counts as finished, so the batch can complete.
        if (loaderDic.ContainsKey(buildId))
        {
            loaderDic[buildId].LoadAsset(itemConfig.resPath,
            (UnityEngine.Object obj) =>
            {
                LoadBuildItemAssetOver(buildId, obj);
            });
        }
        else
        {
            LoadBuildItemAssetOver(buildId, null);
        }
    }

    void LoadBuildItemAssetOver(int buildId, UnityEngine.Object obj)
    {
        fastCount++;

        if (obj != null)
        {
            StartInstantiateObj(buildId, obj);
        }
        // Example: with 3 queued ids, the third completion matches the count. After a timeout of
        // 60, the queue is cleared and loading is reported complete.
        if (m_fastQueue.Count == fastCount)
        {
            TimeDriver.instance.setTimeOut(() =>
            {
                m_fastQueue.clear();
                fastCount = 0;
                Singleton<BuildNewControl>.Instance.BuildLoadComplete();
            }, 60);

        }
    }
    void StartInstantiateObj(int buildId, UnityEngine.Object obj)
    {
        BuildItemEntity buildItemEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityById(buildId);
        // Bails out when nothing loaded or when the item was deleted while its load was in flight.
        if (obj == null || !loaderDic.ContainsKey(buildId))
        {
            return;
        }

        GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
        GBuildingItemConfig itemConfig = GBuildingItemConfig.getG(buildId);//城建物品对应配置信息
        RoomEntity room = Singleton<BuildNewControl>.Instance.GetRoomEntityById(itemConfig.roomId);//物品所在的房间Entity
        go.transform.SetParent(room.ItemRoot, false);
        if (loaderDic.ContainsKey(buildId))
        {
            loaderDic[buildId].gameObject = go;
            if (buildItemEntity != null)
            {
                buildItemEntity.SetGameObject(go);
                // Only outside fast mode and only on screen: alpha is tweened from 0 to 1 over 0.4
                // s and applied to the entity on each update.
                if (!m_isFast&&buildItemEntity.gameObject!=null)
                {
                    if (BuildUtils.IsInScreen(buildItemEntity.transform.position))
                    {
                        float alpha = 0f;
                        DOTween.To(() => alpha, x => alpha = x, 1, 0.4f).OnUpdate(() => {
                            buildItemEntity.SetAlpha(alpha);
                        });
                    }

                }
            }
        }
    }

    private void ClearTick()
    {
        if (tickIndex > 0)
        {
            TimeDriver.instance.clearInterval(tickIndex);
            tickIndex = -1;
        }
    }
    private void TickBuildQueue()
    {
        // Waits while a fast batch is pending, and idles when nothing is queued and nothing is in
        // flight.
        if (m_fastQueue.Count > 0 || (buildList.Count==0 && cacheObj.Count ==0))
        {
            return;
        }

        if (cacheObj.Count < maxLoadNum)
        {
            // The bound is recomputed as cacheObj grows inside the loop. With maxLoadNum 10,
            // nothing in flight and callbacks that are not synchronous, one tick starts at most 5
            // loads: i reaches 5 as the bound falls to 5.
            for (int i = 0; i < maxLoadNum - cacheObj.Count; i++)
            {
                if (buildList.Count > 0)
                {
                    int buildId = buildList[0];

                    buildList.RemoveAt(0);
                    if (loaderDic.ContainsKey(buildId))
                    {
                        GBuildingItemConfig itemConfig = GBuildingItemConfig.getG(buildId);
                       
                        BuildingAssetLoader loader = loaderDic[buildId];
                        cacheObj.add(buildId);
                        loader.LoadAsset(itemConfig.resPath,
                        (UnityEngine.Object obj) => {
                            if (obj != null)
                            {
                                StartInstantiateObj(buildId,obj);
                            }
                            // Removing the id after instantiation frees a slot for later ticks.
                            cacheObj.remove(buildId);
                        });
                    }

                }

            }
        }
    }

    public void RefreshBuildItem(BuildItemEntity itemEntity, bool addFirst = false)
    {
        if (!loaderDic.ContainsKey(itemEntity.itemID))
        {
            LoadBuildItem(itemEntity.itemID, addFirst);
        }
        else
        {
            if (!m_isFast)
            {
                // Outside fast mode, a refresh with addFirst moves an already queued id to the
                // front so it loads next.
                if (buildList.Contains(itemEntity.itemID) && addFirst)
                {
                    buildList.Remove(itemEntity.itemID);
                    buildList.Insert(0, itemEntity.itemID);
                }
            }
        }
        // A loader always exists here, because LoadBuildItem has just added one when it was
        // missing.
        itemEntity.SetAssetLoader(loaderDic[itemEntity.itemID]);
    }

    /// <summary>
    /// Only the slow queue and the in-flight set are reset. Loaders, the fast queue and the tick
    /// stay as they are.
    /// </summary>
    public void Clear()
    {
        cacheObj.clear();
        buildList.Clear();
    }   
}
