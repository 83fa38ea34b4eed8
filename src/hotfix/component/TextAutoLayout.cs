/*
 * Caps a RectTransform driven by a ContentSizeFitter at MaxWidth and MaxHeight, in edit mode too
 * because of ExecuteAlways. Each size change, and each OnEnable or OnDisable, checks both axes
 * separately. On an axis above its cap, the fitter is set to Unconstrained and the size is
 * clamped; otherwise the fitter goes back to PreferredSize.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace src.hotfix.component {
    /// <summary>
    /// 文字组件自动布局组件
    /// </summary>
    [ExecuteAlways]
    [RequireComponent(typeof(ContentSizeFitter))]
    public class TextAutoLayout : UIBehaviour
    {
    
    
        public float MaxWidth;
        public float MaxHeight;

        private LayoutElement _layoutElement;
        private ContentSizeFitter _fitter;
        private RectTransform _RectTran;

        protected override void OnEnable()
        {
            OnRectTransformDimensionsChange();
        }

        protected override void OnDisable()
        {
            OnRectTransformDimensionsChange();
        }

        protected void OnRectTransformDimensionsChange()
        {
            if (_RectTran == null) {
                _RectTran = GetComponent<RectTransform>();
            }

            if (_fitter == null) {
                _fitter = transform.GetComponent<ContentSizeFitter>();
            }

            // Example with MaxWidth 200: a preferred width of 260 is clamped to 200 and fitting
            // stops. On the next check 200 is not above 200, so fitting resumes, and the width is
            // clamped again if the content is still wider. If MaxWidth is left at 0, any positive
            // width becomes 0.
            if (_RectTran.sizeDelta.x > MaxWidth) {
                _fitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
                _RectTran.sizeDelta = new Vector2(MaxWidth, _RectTran.sizeDelta.y);
            } else {
                _fitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
            }


            if (_RectTran.sizeDelta.y > MaxHeight) {
                _fitter.verticalFit = ContentSizeFitter.FitMode.Unconstrained;
                _RectTran.sizeDelta = new Vector2(_RectTran.sizeDelta.x, MaxHeight);
            }
            else {
                _fitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
            }
        }
    }
}
