/*
 * BuildLoadManager caches AssetBundles by bundle name and loaded assets by asset path, loading
 * bundles synchronously from disk and assets either synchronously or through a queue. Queued
 * requests sit in m_loadingArray and m_loadingDic. On each TimeDriver tick, TickAssetLoad starts
 * an async request for every entry not yet loading and maps the AsyncOperation to its request.
 * AssetLoadComplete then stores the result in assetCacheDic, runs the gathered callbacks and
 * dequeues the request. GetObject hands out cached assets while counting references, and sprite
 * sheets are cached per sub-sprite under pack name plus sprite name, the same key LoadSprite
 * checks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ShineEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

public class BuildLoadManager : Singleton<BuildLoadManager>
{
    /// <summary>
    /// Keyed by the bare bundle name, without the "bundle/" prefix used only for the path lookup;
    /// entries are added here but never removed.
    /// </summary>
    Dictionary<string, AssetBundle> bundleCacheDic = new Dictionary<string, AssetBundle>();
    /// <summary>
    /// Keyed by asset path, or by pack name plus sprite name for sprites; each entry carries the
    /// reference count that GetObject raises and DestoryObject lowers.
    /// </summary>
    Dictionary<string, BuildLoad.BuildAssetCacheData> assetCacheDic = new Dictionary<string, BuildLoad.BuildAssetCacheData>();
    /// <summary>
    /// Pending queued loads in request order; AssetLoadComplete removes an entry once its asset is
    /// cached.
    /// </summary>
    private List<BuildLoadData> m_loadingArray = new List<BuildLoadData>();
    /// <summary>
    /// The same pending requests keyed by asset path, so a repeated request for a path only adds
    /// its callback.
    /// </summary>
    private Dictionary<string, BuildLoadData> m_loadingDic = new Dictionary<string, BuildLoadData>();
    /// <summary>
    /// Links each started request back to its load data, since the completed event passes only the
    /// AsyncOperation.
    /// </summary>
    private Dictionary<AsyncOperation, BuildLoadData> m_loadingAsync = new Dictionary<AsyncOperation, BuildLoadData>();
    private int tickAssetIndex = -1;

    /// <summary>
    /// Callbacks waiting for one sprite, keyed by pack name plus sprite name; the list is run and
    /// dropped when the pack finishes loading, or dropped unrun by DestorySprite.
    /// </summary>
    private Dictionary<String, List<Action>> m_spriteLoadCallback = new Dictionary<string, List<Action>>();

    public BuildLoadManager()
    {
        // Registers TickAssetLoad with TimeDriver, which is what starts queued loads; no other
        // call is needed.
        tickAssetIndex = TimeDriver.instance.setUpdate(TickAssetLoad);
    }

    public void OnDestory()
    {
        // Only the pending queues are cleared; a request already in m_loadingAsync still caches
        // its asset on completion, but finds no m_loadingDic entry and runs no callback.
        m_loadingArray.Clear();
        m_loadingDic.Clear();
    }

    /// <summary>
    /// Loads a bundle from disk at most once; on an empty path or a failed load nothing is cached,
    /// so callers check GetAssetBundleByName afterwards.
    /// </summary>
    public void PreLoadBundleBySync(string bundleName)
    {
        if (bundleCacheDic.ContainsKey(bundleName))
            return;
        
        string path = "bundle/"+bundleName;
        path = GetAssetBundlePath(path);
        if (string.IsNullOrEmpty(path))
            return;
        var bundle = AssetBundle.LoadFromFile(path);
        if (bundle == null)
            return;
        
        bundleCacheDic.Add(bundleName,bundle);
    }
    
    public void PreLoadAllAssetBySync(string bundleName)
    {
        PreLoadBundleBySync(bundleName);
        var bundle = GetAssetBundleByName(bundleName);
        if (bundle == null)
        {
            Debug.LogError("不应该不存在AssetBundle," + bundleName);
            return;
        }
        //全部加载
        TimeDebugManager.Instance.BeginSample(bundleName);
        var objs = bundle.LoadAllAssets();
        TimeDebugManager.Instance.EndSample(bundleName);
        TimeDebugManager.Instance.DebugLog(bundleName,",",objs.Length.ToString());
        //添加缓存
        var assetPaths = bundle.GetAllAssetNames();
        for (int i = 0; i < assetPaths.Length; i++)
        {
            var assetPath = assetPaths[i];
            
            BuildLoad.BuildAssetCacheData data = new BuildLoad.BuildAssetCacheData(assetPath, objs[i], BuildAssetType.Prefab);
            // An existing entry is replaced by new data, so the old entry's reference count is not
            // carried over.
            if (assetCacheDic.ContainsKey(assetPath))
                assetCacheDic[assetPath] = data;
            else
                assetCacheDic.Add(assetPath, data);
        }
    }
    
    /// <summary>
    /// Despite the name, this overload loads and caches the asset synchronously; an asset already
    /// cached is left untouched.
    /// </summary>
    public void LoadObjectAsync(string assetName, string bundleName, BuildAssetType assetType)
    {
        if (assetCacheDic.ContainsKey(assetName))
            return;

        PreLoadBundleBySync(bundleName);

        var bundle = GetAssetBundleByName(bundleName);
        if (bundle == null)
        {
            Debug.LogError("不应该不存在AssetBundle," + bundleName);
            return;
        }
        var obj = bundle.LoadAsset(assetName);
        BuildLoad.BuildAssetCacheData data = new BuildLoad.BuildAssetCacheData(assetName, obj, assetType);
        if (assetCacheDic.ContainsKey(assetName))
            assetCacheDic[assetName] = data;
        else
            assetCacheDic.Add(assetName, data);
    }

    /// <summary>
    /// Runs the callback at once when cached; otherwise it joins a pending request for the path or
    /// queues a new one, so each path loads once while any number of callbacks wait.
    /// </summary>
    public void LoadObjectAsync(string assetPath, string bundleName, BuildAssetType assetType, Action callback)
    {
        if (assetCacheDic.ContainsKey(assetPath))
        {
            if (callback != null)
                callback();
            return;
        }

        if (m_loadingDic.ContainsKey(assetPath))
        {
            // The later caller's bundleName and assetType are ignored; the first request's values
            // are used.
            m_loadingDic[assetPath].callback += callback;
            return;
        }

        var ld = new BuildLoadData(assetPath, bundleName, assetType, callback);

        m_loadingDic.Add(assetPath, ld);
        m_loadingArray.Add(ld);
    }
    
    //加载图片
    public void LoadSprite(string spriteName, string spritePackName, string bundleName, Action callback)
    {
        var spriteAssetkey = spritePackName + spriteName;
        // The check goes through GetObject, so a hit also raises that sprite's reference count.
        if (GetObject(spriteAssetkey) != null)
        {
            if (callback != null)
                callback();
            return;
        }

        if (m_spriteLoadCallback.ContainsKey(spriteAssetkey))
        {
            m_spriteLoadCallback[spriteAssetkey].Add(callback);
        }
        else
        {
            m_spriteLoadCallback.Add(spriteAssetkey,new List<Action>(){callback});
        }
        
        // Repeated requests for the pack merge in LoadObjectAsync; the first lambda to run fires
        // every callback for the key and removes it, so later lambdas find nothing to do.
        LoadObjectAsync(spritePackName, bundleName, BuildAssetType.SpriteMutile, () =>
        {
            if (m_spriteLoadCallback.ContainsKey(spriteAssetkey))
            {

                foreach (var action in m_spriteLoadCallback[spriteAssetkey])
                {
                    if (action != null)
                        action();
                }

                
                m_spriteLoadCallback.Remove(spriteAssetkey);
            }
        });
    }

    public void DestoryObject(string assetName)
    {
        if (!assetCacheDic.ContainsKey(assetName))
            return;
        var bd = assetCacheDic[assetName];
        // Counts references taken by GetObject. At zero the data is destroyed and its entry is
        // removed from assetCacheDic.
        bd.depencyCount--;
        if (bd.depencyCount <= 0)
        {
            bd.Destory();
            assetCacheDic.Remove(assetName);
        }
    }

    /// <summary>
    /// Drops callbacks still waiting on the key without running them; cached sprites and a pending
    /// pack load are left as they are.
    /// </summary>
    public void DestorySprite(string spriteAssetKey)
    {
        if (m_spriteLoadCallback.ContainsKey(spriteAssetKey))
            m_spriteLoadCallback.Remove(spriteAssetKey);
    }


    /// <summary>
    /// Each non-null return counts as one reference for DestoryObject to release; a miss returns
    /// null and counts nothing.
    /// </summary>
    public Object GetObject(string assetPath)
    {
        if (assetCacheDic.ContainsKey(assetPath))
        {
            var cache = assetCacheDic[assetPath];
            cache.depencyCount++;
            return cache.obj;
        }

        return null;
    }

    public GameObject InstatiteGameObject(string assetPath)
    {
        // Each call adds a reference even when the asset is not a GameObject and null is returned.
        Object obj = GetObject(assetPath);

        if (obj == null)
            return null;
        return Object.Instantiate(obj) as GameObject;
    }

    void TickAssetLoad()
    {
        // Started entries are skipped inside LoadAssetAsync, so walking the whole queue starts
        // only new requests.
        for (int i = 0; i < m_loadingArray.Count; i++)
        {
            LoadAssetAsync(m_loadingArray[i]);
        }
    }

    void LoadAssetAsync(BuildLoadData ld)
    {
        if (ld.isLoading)
            return;

        // If the bundle cannot be loaded, the entry stays queued with isLoading false and is
        // retried on the next tick.
        if (!bundleCacheDic.ContainsKey(ld.bundleName))
        {
            PreLoadBundleBySync(ld.bundleName);
            var bundle = GetAssetBundleByName(ld.bundleName);
            if (bundle == null)
                return;
        }
        AssetBundleRequest request;
        // Sprite sheets load all their Sprite sub-assets so each sprite can be cached under its
        // own key.
        if (ld.assetType == BuildAssetType.SpriteMutile)
        {
            request = bundleCacheDic[ld.bundleName].LoadAssetWithSubAssetsAsync<Sprite>(ld.assetName);
        }
        else
        {
            request = bundleCacheDic[ld.bundleName].LoadAssetAsync(ld.assetName);
        }
        request.completed += AssetLoadComplete;
        m_loadingAsync.Add(request, ld);
        // Setting the flag stops the next tick from starting a second request for the same entry.
        ld.isLoading = true;
    }

    void AssetLoadComplete(AsyncOperation op)
    {
        // Operations not started by LoadAssetAsync are ignored.
        if (!m_loadingAsync.ContainsKey(op))
            return;
        var request = op as AssetBundleRequest;
        request.completed -= AssetLoadComplete;
        var ld = m_loadingAsync[op];
        if (ld.assetType == BuildAssetType.SpriteMutile)
        {
            //加入Sprite缓存
            foreach (var obj in request.allAssets)
            {
                // Example: pack "ui" holding sprites "a" and "b" caches "uia" and "uib".
                var spriteAssetName = ld.assetName + obj.name;
                var bd = new BuildLoad.BuildAssetCacheData(spriteAssetName, obj, BuildAssetType.SpriteMutile);
                if (!assetCacheDic.ContainsKey(spriteAssetName))
                    assetCacheDic.Add(spriteAssetName, bd);
                else
                    assetCacheDic[spriteAssetName] = bd;
            }
        }
        else
        {
            //加入缓存
            var bd = new BuildLoad.BuildAssetCacheData(ld.assetName, request.asset, ld.assetType);
            assetCacheDic[ld.assetName] = bd;
        }

        m_loadingAsync.Remove(op);
        // Callbacks run after the asset is cached and before the request leaves the queues.
        if (m_loadingDic.ContainsKey(ld.assetName))
        {
            if (m_loadingDic[ld.assetName].callback != null)
                m_loadingDic[ld.assetName].callback();
            m_loadingDic.Remove(ld.assetName);
        }

        m_loadingArray.Remove(ld);
    }
    
    
    private AssetBundle GetAssetBundleByName(string bundleName)
    {
        if (bundleCacheDic.ContainsKey(bundleName))
        {
            return bundleCacheDic[bundleName];
        }
        return null;
    }
    
    /// <summary>
    /// Chooses the file location from the record's state: 2 uses the streaming assets path, 1 the
    /// persistent path; any other state or a missing record gives an empty string, which
    /// PreLoadBundleBySync treats as no bundle.
    /// </summary>
    private string GetAssetBundlePath(string bundleName)
    {
        ResourceSaveData resourceSaveData = ResourceInfoControl.getResourceSaveData(bundleName);
        if (resourceSaveData == null)
        {
            Ctrl.throwError("不该找不到资源数据", bundleName);
            return String.Empty;
        }
        
        if (resourceSaveData.state == 2)
        {
            return ResourceInfoControl.getStreamingAssetsPath(bundleName, false);
        }
        else if (resourceSaveData.state == 1)
        {
            return ResourceInfoControl.getPersistentPath(bundleName, false);
        }

        return String.Empty;

    }

    /// <summary>
    /// One queued load; callback gathers every waiting caller, and isLoading marks that its async
    /// request has started.
    /// </summary>
    public class BuildLoadData
    {
        public string bundleName;
        public string assetName;
        public Action callback;
        public BuildAssetType assetType;
        public bool isLoading;
        
        public BuildLoadData(string assetName, string bundleName, BuildAssetType assetType, Action callback)
        {
            this.bundleName = bundleName;
            this.assetName = assetName;
            this.callback = callback;
            this.assetType = assetType;
        }
        
    }
    
}
