/*
 * Drives a layered boss health bar. Init stores the health of each layer and sums it into the
 * maximum. CalculateLayer maps a health value to a layer index, the number of layers still holding
 * health, and the fill fraction inside that layer. SetCurBlood applies a value at once, while
 * SetCurBloodAni tweens from _curBlood to the target over one second and recomputes the layer on
 * every step. SetProgressAndColor swaps textures only when the layer changes and rewrites the
 * label only when the layer count changes, comparing against fields that the callers update
 * afterwards. Init must run before either setter.
 */
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
    public class BossBloodBarComponent
    {
        private UIImageLoader _progressUp;
        private UIImageLoader _progressBottom;
        private Text _txtLayer;
        private Text _txtProgress;
        /// <summary>
        /// Health is used up from the last index toward index 0, so full health sits in layer 0.
        /// </summary>
        private int[] _bloods;
        private int _maxBlood;
        private float _curBlood;
        private string [] _layerTexture;
        private Sequence _tweener;
        private int _curLayer;
        private int _finalLayer;
        private int _hasLayer;

        /// <summary>
        /// Set to the target layer as soon as SetCurBloodAni starts, while _curLayer follows the
        /// animation step by step.
        /// </summary>
        public int FinalLayer
        {
            get { return _finalLayer; }
        }

        public BossBloodBarComponent(UIImageLoader up, UIImageLoader bottom, Text layer, Text progress)
        {
            _progressUp = up;
            _progressBottom = bottom;
            _txtLayer = layer;
            _txtProgress = progress;
        }

        public void Init(int[] bloods, string[] textures)
        {
            _bloods = bloods;
            _maxBlood = 0;
            for (int i = 0; i < _bloods.Length; i++)
            {
                _maxBlood += bloods[i];
            }

            _layerTexture = textures;
            // Setting the state to -1 makes the first setter call always load textures and write
            // the layer label.
            _curBlood = -1;
            _curLayer = -1;
            _hasLayer = -1;
        }

        public void OnExit()
        {
            ClearTweener();
        }

        public void ClearTweener()
        {
            if (_tweener != null && _tweener.IsPlaying()) _tweener.Kill();
        }
        


        public void SetCurBlood(int blood)
        {
            int layer = 0;
            int hasLayer = 0;
            float progress = 0;
            CalculateLayer(blood, out layer, out hasLayer, out progress);
            SetProgressAndColor(progress, layer,hasLayer, blood);
            _curBlood = blood;
            _curLayer = layer;
            _finalLayer = layer;
            _hasLayer = hasLayer;
        }

        public void SetCurBloodAni(int blood)
        {
            int layer = 0;
            int hasLayer = 0;
            float layerProgress = 0;

            // The tween reads and writes this local copy, starting from the current shown value.
            float tempBlood = _curBlood;

            CalculateLayer(blood, out layer, out hasLayer, out layerProgress);
            _finalLayer = layer;
            ClearTweener();
            _tweener = DOTween.Sequence().Append(DOTween.To(()=> tempBlood, (x)=>
            {
                tempBlood = x;

                CalculateLayer(tempBlood, out layer, out hasLayer, out layerProgress);
                SetProgressAndColor(layerProgress, layer,hasLayer, (int)tempBlood);
                _curBlood = tempBlood;
                _curLayer = layer;
                _hasLayer = hasLayer;
            }, blood, 1))
                .OnComplete(()=>
                {
                    // Recomputes at the exact integer target so the final display matches blood,
                    // whatever value the last tween step left.
                    CalculateLayer(blood, out layer, out hasLayer, out layerProgress);
                    SetProgressAndColor(layerProgress, layer, hasLayer, blood);
                    _curBlood = blood;
                    _curLayer = layer;
                    _hasLayer = hasLayer;
                });
        }

        /// <summary>
        /// Example with bloods [100,200,300] and blood 450: at i=2 the total is 300, which is less
        /// than 450, so curHasBlood becomes 150. At i=1 the total is 500, so the result is layer 1,
        /// hasLayer 2 and progress 150/200 = 0.75. Blood 0 gives layer 2 with progress 0.
        /// </summary>
        private void CalculateLayer(float blood, out int layer, out int hasLayer,out float progress)
        {
            var totalBlood = 0;
            var curHasBlood = blood;
            layer = 0;
            hasLayer = 0;
            progress = 0;
            for (int i = _bloods.Length - 1; i >= 0; i--)
            {
                totalBlood += _bloods[i];
                hasLayer++;
                if (blood <= totalBlood)
                {
                    layer = i;
                    break;
                }

                curHasBlood -= _bloods[i];
            }

            var curLayerMaxBlood = _bloods[layer];
            progress = ((float) curHasBlood / curLayerMaxBlood);
        }

        private void SetProgressAndColor(float progress, int curLayer, int hasLayer, int blood)
        {
            _progressUp.image.fillAmount = progress;
            if (_curLayer != curLayer)
            {
                // The bottom image shows the next index's texture at half alpha, and it is hidden
                // on the last index, which has no layer after it.
                _progressUp.load(_layerTexture[curLayer]);
                if (curLayer == _bloods.Length - 1)
                {
                    _progressBottom.setActive(false);
                }
                else
                {
                    _progressBottom.setActive(true);
                    _progressBottom.image.color = new Color(1f, 1f, 1, 0.5f);
                    _progressBottom.load(_layerTexture[curLayer + 1]);
                }
            }

            // The value is shown as a percentage of the current layer, so 0.75 prints as "75.00".
            _txtProgress.text = (progress * 100).ToString("0.00");
            if (blood <= 0)
            {
                // With no health left, the label shows x0 instead of the one layer that
                // CalculateLayer still counts.
                hasLayer = 0;
            }

            if (_hasLayer != hasLayer)
                _txtLayer.text = "x" + hasLayer;
        }
    }
}
