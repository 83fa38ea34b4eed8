/*
 * Shows short-lived click effects under a parent transform, reusing instances through an
 * ObjectCachePool keyed by the effect's resource id. ShowOneEff takes an item from the pool, whose
 * create callback loads the asset and wraps it, then positions and activates it. Activation starts
 * an 800 ms timer, after which the item hides itself and returns to the pool. Dispose clears the
 * pool, and the pool's release callback destroys each item and unloads its resource.
 */
using System;
using DG.Tweening;
using EngineCore;
using ShineEngine;
using UnityEngine;
using Object = System.Object;

namespace hotfix
{
    public class ScreenClickEffTool
    {
        ObjectCachePool<int, ClickEffItem> _effClickObjectPool; //资源池
        /// <summary>
        /// Wraps one effect instance together with its return timer; _timeKey is -1 while no timer
        /// is pending.
        /// </summary>
        class ClickEffItem
        {
            public GameObject _EffObj;
            Action<ClickEffItem> _recycleHandler;
            private int _timeKey = -1;
            
            public ClickEffItem(Transform parent, GameObject EffObj, Action<ClickEffItem> recycleHandler)
            {
                _recycleHandler = recycleHandler;
                _EffObj = EffObj;
                _EffObj.transform.SetParent(parent);
                _EffObj.transform.GetComponent<RectTransform>().localScale = Vector3.one;
            }
            
            public void SetPosition(Vector3 pos)
            {
                _EffObj.transform.GetComponent<RectTransform>().anchoredPosition3D = pos;
            }
            
            public void Dispose()
            {
                if(_EffObj!=null)
                {
                    UnityEngine.Object.Destroy(_EffObj);
                }

                // OnTimeOut invokes the handler with ?., so after Dispose a firing timer no longer
                // returns the item.
                _recycleHandler = null;

                if (_timeKey != -1)
                {
                    TimeDriver.instance.clearTimeOut(_timeKey);
                }
            }

            public void SetActive(bool b)
            {
                _EffObj.SetActive(b);
                if (b)
                {
                    // Restarting replaces any pending timer, so a reused item gets a full 800 ms
                    // each time it is shown.
                    if (_timeKey > 0)
                    {
                        TimeDriver.instance.clearTimeOut(_timeKey);
                    }
                    _timeKey = TimeDriver.instance.setTimeOut(OnTimeOut, 800);
                }
            }

            private void OnTimeOut()
            {
                // Reset before recycling, so a later Dispose does not clear a timer that has
                // already fired.
                _timeKey = -1;
                _recycleHandler?.Invoke(this);
            }
        }

        private Transform _parent;
        
        private const string _clickEff = "uiEffect/effct/FX/FX_yindaodianji02.prefab";

        public ScreenClickEffTool(Transform parent)
        {
            _parent = parent;
            //创建资源池
            _effClickObjectPool = new ObjectCachePool<int, ClickEffItem>(OnCreateEffClickElement, OnReleaseEffClickElement, null,20);
        }

        private void OnReleaseEffClickElement(int id, ClickEffItem item)
        {
            item.Dispose();
            // Each released item unloads the resource once.
            LoadControl.unloadOne(id);
        }

        private void OnCreateEffClickElement(int id, Action<ClickEffItem> call)
        {
            LoadControl.loadOne<UnityEngine.Object>(id, () =>
            {
                // The item is built from the _clickEff asset once the load for id completes; the
                // constructor sets its parent and unit scale.
                ClickEffItem item = new ClickEffItem(_parent,LoadControl.getAsset(_clickEff), RecycleClickEff);
                call(item);
            });
        }

        //回收释放
        void RecycleClickEff(ClickEffItem item)
        {
            item.SetActive(false);
            // Returned under the same id ShowOneEff requests, so the next getOne can hand it out
            // again.
            int resId = LoadControl.getResourceIDByName(_clickEff, true);
            _effClickObjectPool.returnOne(resId, item);
        }
        
        public void ShowOneEff(Vector2 tempPos)
        {
            int resId = LoadControl.getResourceIDByName(_clickEff, true);
            _effClickObjectPool.getOne(resId, v =>
            {
                // tempPos is applied as the RectTransform's anchored position, with z fixed at 0.
                v.SetPosition(new Vector3 (tempPos.x,tempPos.y,0));
                v.SetActive(true);
            });
        }

        public void Dispose()
        {
            _effClickObjectPool.clear();
        }
    }
}
