//================================================
// 
// 骨骼加载器
// 
//================================================

using System;
using ShineEngine;
using Spine.Unity;
using UnityEngine;
[RequireComponent(typeof(SkeletonAnimation))]
public class SkeletonAnimationLoader : MonoBehaviour
{
    public string assetName;
    public int roomId;
    
    private Action m_loadOver;
    
    private void Awake()
    {
        // A roomId of zero or less skips loading, and OnDestroy then skips unloading, so loads and
        // unloads stay paired.
        if (roomId <= 0)
            return;
        
        SkeletonAnimation skeleton = GetComponent<SkeletonAnimation>();
        if (skeleton != null)
        {
            var assetPath   = assetName.Replace("Assets/source/", "");
            LoadControl.loadOne(assetPath, OnLoad);
            // The skeleton is initialized, enabled and the load-over callback run only when
            // getResource returns an object.
            void OnLoad()
            {
                var obj = LoadControl.getResource(assetPath);
                if (obj != null)
                {
                    skeleton.skeletonDataAsset = obj as SkeletonDataAsset;
                    if (skeleton != null)
                    {
                        skeleton.Initialize(true);
                        skeleton.enabled = true;
                        m_loadOver?.Invoke();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only one callback is kept, and it fires only if set before loading finishes.
    /// </summary>
    public void setLoadOver(Action callBack)
    {
        m_loadOver = callBack;
    }

    private void OnDestroy()
    {
        if (roomId > 0)
            Destory();
    }

    private void Destory()
    {
        // Releases the load taken in Awake, under the same stripped path.
        LoadControl.unloadOne(assetName.Replace("Assets/source/", ""));
    }
}
