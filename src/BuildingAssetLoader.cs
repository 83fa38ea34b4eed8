 /*
  * Loads one resource by path through a LoadTool and passes the resulting Object to a callback. It
  * also holds the GameObject instantiated from that resource. LoadComplete marks the loader
  * finished and hands the callback the resource, or null when none is found.
  */
 using System;
using ShineEngine;
using UnityEngine;

public class BuildingAssetLoader : IBuildAsset
{
    private UnityEngine.Object obj;
    private LoadTool loadTool;
    private bool isLoadComplete=false;
    private Action<UnityEngine.Object> callback;
    private int m_resId = -1;
    private string m_resPath = null;
    public GameObject gameObject;

    public BuildingAssetLoader()
    {
        loadTool = new LoadTool(LoadComplete, -1);
    }

    public void LoadAsset(string resPath, Action<UnityEngine.Object> callback)
    {
        this.callback = callback;
        m_resPath = resPath;
        int resId = LoadControl.getResourceIDByName(resPath,true);
        // Asking again for the resource id already requested gives the callback null at once and
        // nothing is reloaded. UnLoadAsset resets m_resId to -1 so the resource can be requested
        // again.
        if (m_resId == resId)
        {
            if(callback!=null)
                callback(null);
            return;
        }
        m_resId = resId;
        
        loadTool.loadOne<UnityEngine.Object>(resId);
    }

    public void UnLoadAsset()
    {
        gameObject = null;
        loadTool.clear();
        obj = null; 
        isLoadComplete = false;
        m_resId = -1;
    }

    public bool HasLoadComplete()
    {
        return isLoadComplete;
    }


    public void AddCallBack(Action<UnityEngine.Object> callback)
    {
         // Adds to the current callback, but the next LoadAsset replaces the whole delegate.
         this.callback += callback;
    }

    void LoadComplete()
    {
        isLoadComplete = true;
        if (callback != null)
        {
            var resObj = LoadControl.getResource(loadTool.getResourceID());
            if (resObj == null)
            {
                obj = null;
                callback(null);
                return;
            }
            obj = resObj as UnityEngine.Object;
            callback(obj);
        }
    }

    public string GetResPath()
    {
        return m_resPath;
    }
}
