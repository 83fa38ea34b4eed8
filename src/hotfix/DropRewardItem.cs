/*
 * Wraps one cloned reward icon. Both constructors instantiate the prefab under the parent, load
 * the icon by path, reset the scale and leave the object hidden. The first places it at the given
 * position, while the second copies the prefab's own local position. FlyTopAni shows the icon,
 * raises it 200 units while fading it out, and then destroys it through Dispose. The coin and
 * energy fields only carry data for callers.
 */
using DG.Tweening;
using EngineCore;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
     public class DropRewardItem
    {
        private GameObject _obj;
        public RectTransform RectTransform;
        private ImageLoader _imageLoader;

        public bool IsCoin;
        public bool IsBossEnergy;
        public int CoinNum;
        public string Icon;
        private Vector3 _startPos;

        public GameObject Obj
        {
            get { return _obj; }
        }
        
        public DropRewardItem(GameObject prefab, Transform parent, string path, Vector2 tempPosition)
        {
            _obj = GameObject.Instantiate(prefab, parent);
            _startPos = tempPosition;
            RectTransform = _obj.GetComponent<RectTransform>();
            RectTransform.localPosition =tempPosition;
            _obj.transform.SetParent(parent);
            _imageLoader = GameObjectUtil.GetOrAddComponent<ImageLoader>(_obj);
            Icon = path;
            _imageLoader.load(path);
            _obj.transform.localScale = Vector3.one;
            _obj.SetActive(false);
        }
        
        public DropRewardItem(GameObject prefab, Transform parent, string path)
        {
            _obj = GameObject.Instantiate(prefab, parent);
            _startPos = prefab.GetComponent<RectTransform>().localPosition;
            RectTransform = _obj.GetComponent<RectTransform>();
            RectTransform.localPosition = _startPos;
            _obj.transform.SetParent(parent);
            // The ImageLoader is looked up in the object and its children, and none is added if it
            // is missing.
            _imageLoader = _obj.GetComponentInChildren<ImageLoader>();
            Icon = path;
            _imageLoader.load(path);
            _obj.transform.localScale = Vector3.one;
            _obj.SetActive(false);
        }

        public void SetParent(Transform parent)
        {
            _obj.transform.SetParent(parent);
        }

        /// <summary>
        /// Unity treats a destroyed object as null here, so a second call skips Destroy.
        /// </summary>
        public void Dispose()
        {
            if (_obj != null)
            {
                GameObject.Destroy(_obj);
            }
        }

        public void SetCoin(int coinNum)
        {
            IsCoin = true;
            CoinNum = coinNum;
        }

        public void FlyTopAni()
        {
            _obj.SetActive(true);
            var canvasGroup = _obj.GetComponent<CanvasGroup>();
            canvasGroup.alpha = 1;
            var sequence = DOTween.Sequence();//创建动画组
            // The target is measured from the stored start position, not from wherever the object
            // currently is.
            sequence.Join(Obj.GetComponent<RectTransform>().DOLocalMove(_startPos + new Vector3(0, 200, 0), 1.5f));
            // The fade starts at 1.2s and lasts 0.3s, so it ends together with the 1.5s move.
            sequence.Insert(1.2f,canvasGroup.DOFade(0,0.3f));
            sequence.OnComplete(Dispose);
        }

        public void SetText(string str)
        {
            var txt = _obj.GetComponentInChildren<Text>();
            if (txt != null)
            {
                txt.text = str;
            }
        }
    }
}
