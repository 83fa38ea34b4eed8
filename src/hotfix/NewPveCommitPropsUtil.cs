/*
 * Holds the commit-props view caches and helpers. It has two serializable cache types for
 * per-track view state and pre-view totals, functions that build per-function cache key strings,
 * and FlyIconTrailItem, which moves an icon along a track. A FlyIconTrailItem either instantiates
 * its own copy of a prefab or takes over an existing object. SetIconInfo then chooses between a
 * loaded icon and a plain image, and PlayMoveAni runs the move. Dispose ends a running move and
 * destroys the object whichever constructor built it.
 */
using System;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
    //积分赛视图缓存的数据
    [Serializable]
    public class NewPveCommitPropsViewCache
    {
        public int TrackId;
        public int Score;
        public int RealScore;
        public int Rank;
        public int Likability;
        public int PropNum;

        /// <summary>
        /// Defaults are score 0 and rank 1; the other fields stay 0.
        /// </summary>
        public NewPveCommitPropsViewCache()
        {
            Score = 0;
            Rank = 1;
        }
    }

    [Serializable]
    public class NewPveCommitPropsBeforeCache
    {
        public int Likability;
        public int PropNum;
        public int RealPropNum; //实际物品

        /// <summary>
        /// Formats all three fields on one line.
        /// </summary>
        public override string ToString()
        {
            return $"Likability:{Likability}, PropNum：{PropNum}, RealPropNum:{RealPropNum}";
        }
    }


    public class NewPveCommitPropsUtil
    {
        /// <summary>
        /// {0} is filled with the function id, so each function gets its own key, e.g. id 5 gives
        /// NewPveCommitPropsViewCache_5.
        /// </summary>
        private const string ViewCacheDefine = "NewPveCommitPropsViewCache_{0}";
        private const string BeforeCacheDefine = "NewPveCommitPropsBeforeCache_{0}";

        /// <summary>
        /// Unlike the other two templates this one is public; GetViewCacheIsAutoOpenUIDefine
        /// formats it the same way.
        /// </summary>
        public const string ViewCacheIsAutoOpen = "NewPveCommitPropsIsAutoOpen_{0}";

        public static string GetViewCacheDefine(int functionId)
        {
            var key = string.Format(NewPveCommitPropsUtil.ViewCacheDefine, functionId.ToString());
            return key;
        }

        public static string GetBeforeCacheDefine(int functionId)
        {
            var key = string.Format(NewPveCommitPropsUtil.BeforeCacheDefine, functionId.ToString());
            return key;
        }

        public static string GetViewCacheIsAutoOpenUIDefine(int functionId)
        {
            var key = string.Format(NewPveCommitPropsUtil.ViewCacheIsAutoOpen, functionId.ToString());
            return key;
        }
        #region 轨道上的飞行物
        public class FlyIconTrailItem
        {
            private GameObject _obj;
            private Sequence _sequence;
            /// <summary>
            /// Makes Dispose act once, so repeated calls destroy the object only one time.
            /// </summary>
            private bool _isDispose;
            private RectTransform _rectTransform;
            private ImageLoader _imageLoader;
            private Image _image;
            private GameObject _effTrail;
            private string _iconPath;

            public GameObject Obj => _obj;
            
            public RectTransform RectTransform => _rectTransform;

            /// <summary>
            /// 正常创建
            /// </summary>
            /// <param name="name"></param>
            /// <param name="prefab"></param>
            /// <param name="parent"></param>
            public FlyIconTrailItem(string name, GameObject prefab,Transform parent)
            {
                _obj = UnityEngine.Object.Instantiate(prefab, parent);
                _obj.SetActive(true);
                // Instantiate has already placed the copy under parent; this sets the same parent
                // again.
                _obj.transform.SetParent(parent);
                // Expects children named Image_loader and Image. Both start hidden until
                // SetIconInfo picks one of them.
                _imageLoader = _obj.transform.Find("Image_loader")?.GetComponent<ImageLoader>();
                _image = _obj.transform.Find("Image")?.GetComponent<Image>();
                // The trail object is the same child as _image.
                _effTrail = _obj.transform.Find("Image")?.gameObject;
                if(_imageLoader != null)
                {
                    // Loaded icons are fitted to 100 by 100.
                    _imageLoader.isAutoNativeSpriteSize = true;
                    _imageLoader.spriteWidth = 100;
                    _imageLoader.spriteHeigh = 100;
                }
                _rectTransform = _obj.GetComponent<RectTransform>();
                _imageLoader.gameObject.SetActive(false);
                _image.gameObject.SetActive(false);
            }
            /// <summary>
            /// 复用创建
            /// </summary>
            /// <param name="name"></param>
            /// <param name="prefab"></param>
            public FlyIconTrailItem(string name, GameObject prefab)
            {
                // Takes over the given object itself instead of copying it, so Dispose destroys
                // that object.
                _obj = prefab;
                _obj.SetActive(true);
                _imageLoader = _obj.transform.Find("Image_loader")?.GetComponent<ImageLoader>();
                _image = _obj.transform.Find("Image")?.GetComponent<Image>();
                _effTrail = _obj.transform.Find("Image")?.gameObject;
                if(_imageLoader != null)
                {
                    _imageLoader.isAutoNativeSpriteSize = true;
                    _imageLoader.spriteWidth = 100;
                    _imageLoader.spriteHeigh = 100;
                }
                _rectTransform = _obj.GetComponent<RectTransform>();
                _imageLoader.gameObject.SetActive(false);
                _image.gameObject.SetActive(false);
            }
            
            public void Dispose()
            {
                if (_isDispose)
                {
                    return;
                }

                _isDispose = true;
                if (_sequence != null && _sequence.IsPlaying())
                {
                    // Kill(false) skips completion, so an unfinished move fires neither the
                    // vibration nor endCallback.
                    _sequence.Kill(false);
                }

                //直接删掉
                UnityEngine.Object.Destroy(_obj);
            }

            public void SetIconInfo(string iconPath)
            {
                _iconPath = iconPath;
                //图标为空
                if (string.IsNullOrEmpty(_iconPath))
                {
                    _imageLoader.gameObject.SetActive(false);
                    _image.gameObject.SetActive(true);
                    return;
                }

                _imageLoader.gameObject.SetActive(true);
                _imageLoader.load(iconPath);
                _image.gameObject.SetActive(false);
            }

            public void PlayMoveAni(Vector3 end, float duration, float delay, Action startCallback = null, Action endCallback = null)
            {
                _sequence = DOTween.Sequence();
                // Reset to opaque white at the start of each move.
                _image.color = Color.white;
                // Both visuals are hidden when the move ends.
                _sequence.Append(_rectTransform.DOLocalMove(end, duration).SetEase(Ease.Linear).OnComplete(() =>
                {
                    _image.gameObject.SetActive(false);
                    _imageLoader.gameObject.SetActive(false);
                }));
                    
                // The delay postpones the whole sequence, so startCallback fires only after it.
                _sequence.SetDelay(delay);
                _sequence.OnKill(() =>
                {
                    _sequence = null;
                });
                _sequence.OnStart(() =>
                {
                    startCallback?.Invoke();
                });
                _sequence.OnComplete(() =>
                {
                    // A medium vibration plays before endCallback on each completed move.
                    VibrationControl.play(VibrationType.Medium);
                    endCallback?.Invoke();
                });
            }
        }
        #endregion
    }
}
