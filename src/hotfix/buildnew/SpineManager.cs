/*
 * Warms up Spine skeleton data for NPC configs flagged for preloading. PreloadSpineResource starts
 * one asynchronous load per flagged config. When a load completes, the callback builds a throwaway
 * SkeletonGraphic, initializes it with the loaded data and destroys it.
 */
using ShineEngine;
using Spine.Unity;
using UnityEngine;

namespace hotfix.buildnew
{
    public class SpineManager : Singleton<SpineManager>
    {
#pragma warning disable
        public void PreloadSpineResource()
        {
            foreach (var config in GGameNPCConfig.getGDic())
            {
                if (config.isSpinePreload)
                {
                    new SpineItem(config.path);
                }
            }
        }

        public class SpineItem
        {
            private LoadTool _loadTool;

            public SpineItem(string path)
            {
                 _loadTool = new LoadTool(onLoadOver);
                _loadTool.loadOne<UnityEngine.Object>(LoadControl.getResourceIDByName(path));
            }
            
            private void onLoadOver()
            {
                // The asset is looked up by the resource id the tool just loaded. If it comes back
                // null, the object is still created and destroyed, but never initialized.
                SkeletonDataAsset asset = LoadControl.getUnityObjectByType<SkeletonDataAsset>(_loadTool.getResourceID());
                SkeletonGraphic skeletonGraphic = new GameObject("New Spine GameObject").AddComponent<SkeletonGraphic>();
                if (asset != null)
                {
                    skeletonGraphic.skeletonDataAsset = asset;
                    skeletonGraphic.startingAnimation = "";
                    skeletonGraphic.Initialize(true);
                }

                UnityEngine.Object.Destroy(skeletonGraphic.gameObject);
            }
        }
    }
}
