/*
 * Drives one flower item on a florist disc. Init binds the UI element and remembers its resting
 * local position. SetConfig fills in the icon, the seed count from the player's bag and the total
 * growth time, and a click forwards the pot id and seed id to the registered handler. Open and
 * Close move the inner button between the mirrored offset and the element's center with a 20-unit
 * overshoot, fading it through a CanvasGroup. Both share one sequence field, so each kills a
 * running animation before starting. Init must come before any other call.
 */
using System;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
    public class DreamFloristDiscItemView
    {
        private UIElement_dreamFloristDiscItem _uiElement;
        private GDreamFloristFlowerConfig _flowerConfig;
        private int _functionId;
        private int _potId;
        private DreamFloristPotData _potData;

        private Action<int, int> _clickHandler;
        private Sequence _openSequence;
        private Vector2 _startPosition;
        private CanvasGroup _canvasGroup;

        public HPlayer hme = HGameC.player;

        public void Init(UIElement_dreamFloristDiscItem uiElement)
        {
            _uiElement = uiElement;
            _uiElement.setActive(true);
            _uiElement.Button_item.click = OnButtonItemClick;
            _startPosition = _uiElement.transform.localPosition;
            _canvasGroup = _uiElement.Button_item.transform.gameObject.GetComponent<CanvasGroup>();
        }

        public void Dispose()
        {
            ClearOpenTweener();
        }

        /// <summary>
        /// Example with the element resting at (100,0): the button starts at (-100,0) and is
        /// transparent. It moves to (20,0) in 0.2s, then settles at (0,0) in 0.1s, fading in over
        /// the first 0.2s. If the resting position is zero, its normalized vector is zero and there
        /// is no overshoot.
        /// </summary>
        public void Open()
        {
            ClearOpenTweener();
            _openSequence = DOTween.Sequence();
            Vector2 endPosition = _startPosition.normalized * 20;
            Vector2 stayPosition = Vector3.zero;
            _canvasGroup.alpha = 0;
            _uiElement.Button_item.transform.localPosition = new Vector2(-_startPosition.x, -_startPosition.y);
            _openSequence.Append(_uiElement.Button_item.transform.DOLocalMove(endPosition, 0.2f));
            _openSequence.Append(_uiElement.Button_item.transform.DOLocalMove(stayPosition, 0.1f));
            _openSequence.Insert(0f, _canvasGroup.DOFade(1f, 0.2f));
            _openSequence.OnComplete(() => { }).OnKill(() => { _openSequence = null; });
        }

        /// <summary>
        /// This reverses Open: the button moves from the center to the overshoot in 0.1s, then out
        /// to the mirrored offset in 0.2s, fading out from 0.1s to 0.3s. If another Open or Close
        /// interrupts it, Kill(false) skips OnComplete, so the callback never runs.
        /// </summary>
        public void Close(Action callback)
        {
            ClearOpenTweener();
            _openSequence = DOTween.Sequence();
            Vector2 endPosition = _startPosition.normalized * 20;
            Vector2 stayPosition = new Vector2(-_startPosition.x, -_startPosition.y);
            _canvasGroup.alpha = 1;
            _uiElement.Button_item.transform.localPosition = Vector3.zero;
            _openSequence.Append(_uiElement.Button_item.transform.DOLocalMove(endPosition, 0.1f));
            _openSequence.Append(_uiElement.Button_item.transform.DOLocalMove(stayPosition, 0.2f));
            _openSequence.Insert(0.1f, _canvasGroup.DOFade(0f, 0.2f));
            _openSequence.OnComplete(() => { callback?.Invoke(); }).OnKill(() => { _openSequence = null; });
        }

        public void RegisterListener(Action<int, int> hanlder)
        {
            _clickHandler = hanlder;
        }

        public void SetConfig(int functionId, int potId, GDreamFloristFlowerConfig config)
        {
            _functionId = functionId;
            _flowerConfig = config;
            _potId = potId;
            var flowerConfig = ItemConfig.get(_flowerConfig.flowerItem);
            _uiElement.Image_icon.load(flowerConfig.icon);

            // The seed count is read once here and is not refreshed afterwards.
            var seedNum = hme.hbag.getContainer().getItemNum(_flowerConfig.seedId);
            _uiElement.Text_seedNum.setText(seedNum.ToString());

            var totalTime = 0;
            for (int i = 0; i < _flowerConfig.growthStateElapsedTime.Length; i++)
            {
                totalTime += _flowerConfig.growthStateElapsedTime[i];
            }

            // totalTime is the sum of the growth stages in seconds, so 125 shows as "02:05"; from
            // 6000 seconds on, the minutes take more than two digits.
            var minute = totalTime / 60;
            var second = totalTime - minute * 60;
            _uiElement.Text_time.setText(string.Format("{0:D2}:{1:D2}", minute, second));
        }

        private void OnButtonItemClick()
        {
            _clickHandler?.Invoke(_potId, _flowerConfig.seedId);
        }

        private void ClearOpenTweener()
        {
            if (_openSequence != null && _openSequence.IsPlaying())
            {
                _openSequence.Kill(false);
            }
        }
    }
}
