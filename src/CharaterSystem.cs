/*
 * Keeps one character entity per npc id in a singleton, tracking each as live, loading, cached or
 * waiting for removal. CreateEntity looks through those states in order and reuses whatever it
 * finds. Only when nothing is found does it build a new entity through CharaterFactoryNew and
 * start its asset load. GetEntityById answers only for live entities.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CharaterSystem : Singleton<CharaterSystem>
{
    /// <summary>
    /// Live entities. GetEntityById reads only this map.
    /// </summary>
    private Dictionary<int, CharaterEntityNew> m_npcs = new Dictionary<int, CharaterEntityNew>();
    /// <summary>
    /// Entities kept after use, each with a keep time, so a later CreateEntity for the same id can
    /// reuse them instead of reloading.
    /// </summary>
    private Dictionary<int, CacheCharaterEntityNew> m_cacheNpcs = new Dictionary<int, CacheCharaterEntityNew>();
    /// <summary>
    /// Ids queued for removal. CreateEntity drops an id from here when that id is requested again.
    /// </summary>
    private List<int> waitingForRemoveNpcs = new List<int>();
    /// <summary>
    /// Entities whose asset is loading or that came back from the cache. A repeated id gets the
    /// entity from here instead of a second load.
    /// </summary>
    private Dictionary<int, CharaterEntityNew> loadingNpcArray = new Dictionary<int, CharaterEntityNew>();

    public CharaterEntityNew CreateEntity(int npcId, Action callback)
    {
        // A live entity is checked before a loading one, and both before the cache, so a repeated
        // request gets the entity already held.
        if (m_npcs.ContainsKey(npcId))
        {
            if (waitingForRemoveNpcs.Contains(npcId))
            {
                waitingForRemoveNpcs.Remove(npcId);
            }
            return m_npcs[npcId];
        }
        else if (loadingNpcArray.ContainsKey(npcId))
        {
            return loadingNpcArray[npcId];
        }
        else
        {
            // A cached entity moves into the loading map without a new load. The callback passed
            // in is not attached to it.
            if (m_cacheNpcs.ContainsKey(npcId))
            {
                loadingNpcArray.Add(npcId, m_cacheNpcs[npcId].entity);
                m_cacheNpcs.Remove(npcId);
                return loadingNpcArray[npcId];
            }
            else
            {
                // Only a freshly built entity takes the callback. It is set before LoadAsset so it
                // is in place when the load completes.
                CharaterEntityNew charaterEntity = CharaterFactoryNew.CreateCharater(npcId);
                charaterEntity.assetLoadComplete = callback;
                loadingNpcArray.Add(npcId, charaterEntity);
                charaterEntity.LoadAsset();
                return charaterEntity;
            }
        }
    }
    public CharaterEntityNew GetEntityById(int npcId)
    {
        if (m_npcs.ContainsKey(npcId))
        {
            return m_npcs[npcId];
        }
        return null;
    }

    public class CacheCharaterEntityNew
    {
        public CharaterEntityNew entity;
        public float keepTime;

        public CacheCharaterEntityNew(CharaterEntityNew entity)
        {
            this.entity = entity;
            // Every new cache entry starts with a keep time of 10.
            keepTime = 10f;
        }
    }
}
