/*
 * Runs a pick-one panel of constellation items. Open stores a handler, fills one item per
 * constellation config, reusing items from earlier opens, and plays an intro that makes the items
 * clickable only when it finishes. Clicking an item passes its config id to the handler once,
 * fades the items out and closes the panel when the fade ends. The close button instead drops the
 * handler, closes the panel and hides the pvpMultipleRank UI. Intro and fade share one Sequence
 * field, so starting either kills the other if it is still playing.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
    public class PvpMultipleRankConstellationPanel
    {
        private UIModel_pvpMultipleRankUI _uiElement;

        private int _functionId;
        //当前段位
        private int _curDanGrading;

        private GEatChickenMainConfig _mainConfig;

        private GEatChickenDanGradingConfig _danGradingConfig;

        private bool _isMatching;

        /// <summary>
        /// Receives the chosen constellation id. It is cleared after one use or by the close
        /// button, so it fires at most once per Open.
        /// </summary>
        private Action<int> _hideHandler;

        /// <summary>
        /// Gates clicks: items react only while interactable is true, and only a completed intro
        /// sets it.
        /// </summary>
        private CanvasGroup _canvasGroup;

        private Sequence _startAniSequence;

        /// <summary>
        /// Text colour captured at construction and restored by each intro, since the previous
        /// intro faded both texts out.
        /// </summary>
        private Color _startColor;

        private List<ConstellationItem> _constellationItems = new List<ConstellationItem>();

        public HPlayer hme = HGameC.player;

        public PvpMultipleRankConstellationPanel(UIModel_pvpMultipleRankUI uiElement)
        {
            _uiElement = uiElement;
            // The item template stays hidden; the visible items are clones of it.
            _uiElement.constelltionItem.setActive(false);
            _uiElement.constellation_Button_colose.click = OnButtonCloseClick;
            _canvasGroup = _uiElement.constellations.gameObject.GetComponent<CanvasGroup>();
            _startColor = _uiElement.constelltion_Text_start.text.color;
        }

        /// <summary>
        /// Destroys every cloned item and empties the list. The list stays non-null, so a later
        /// Open builds new clones.
        /// </summary>
        public void Dispose()
        {
            if (_constellationItems != null)
            {
                for (int i = 0; i < _constellationItems.Count; i++)
                {
                    _constellationItems[i].Dispose();
                }
                _constellationItems.Clear();
            }
        }

        /// <summary>
        /// The handler is cleared first, so closing by button never reports a choice.
        /// </summary>
        private void OnButtonCloseClick()
        {
            _hideHandler = null;
            Close();
            HGameUI.pvpMultipleRank.hide();
        }

        public void Open(Action<int> hideHandler)
        {
            _hideHandler = hideHandler;
            _uiElement.constellationPanel.setActive(true);
            if (_constellationItems == null)
            {
                _constellationItems = new List<ConstellationItem>();
            }

            _uiElement.constelltion_Text_start.setText(GTextEnum.Magic_school_choose1);
            _uiElement.constelltion_Text_start_2.setText(GTextEnum.Magic_school_choose2);
            _uiElement.constelltion_Text_title.setText(GTextEnum.Magic_school_choose3);
            // Items are reused by position; a new clone is made only when configs outnumber the
            // existing items.
            int itemIndex = 0;
            int itemCount = _constellationItems.Count;
            GConstellationConfig.getGDic().forEachValue(config =>
            {
                ConstellationItem item;
                if (itemCount > itemIndex)
                {
                    item = _constellationItems[itemIndex];
                }
                else
                {
                    item = new ConstellationItem();
                    item.Init(_uiElement.constelltionItem);
                    item.RegisterListen(OnConstellationItemClick);
                    _constellationItems.Add(item);
                }

                itemIndex++;
                item.SetData(config);
            });
            
            PlayStartAni();
        }

        /// <summary>
        /// Clicks during either animation are ignored. The handler runs at once, before the fade
        /// ends, while the panel closes only when the fade completes.
        /// </summary>
        private void OnConstellationItemClick(int constellationId)
        {
            if (!_canvasGroup.interactable)
            {
                return;
            }
            PlayHideAni(Close);
            _hideHandler?.Invoke(constellationId);
            _hideHandler = null;
        }

        /// <summary>
        /// Hides the panel and kills any sequence still playing.
        /// </summary>
        public void Close()
        {
            _uiElement.constellationPanel.setActive(false);
            ClearStartAni();
        }
        
        /// <summary>
        /// Fades the item group from 1 to 0 over 0.8 s with clicks disabled, then restores alpha 1
        /// before invoking the callback.
        /// </summary>
        private void PlayHideAni(Action callback)
        {
            ClearStartAni();
            _canvasGroup.alpha = 1;
            _canvasGroup.interactable = false;
            _startAniSequence = DOTween.Sequence();
            _startAniSequence.Join(_canvasGroup.DOFade(0, 0.8f));
            _startAniSequence.OnComplete(() =>
            {
                _canvasGroup.alpha = 1;
                callback?.Invoke();
            });
            _startAniSequence.OnKill(() =>
            {
                _startAniSequence = null;
            });
        }

        private void ClearStartAni()
        {
            if (_startAniSequence != null && _startAniSequence.IsPlaying())
            {
                _startAniSequence.Kill();
            }
        }
        
        /// <summary>
        /// Timeline: the background goes from clear to white over 0–0.8 s and then shows both start
        /// texts. Both texts fade out over 2.3–2.8 s. The item group fades in over 3.1–3.9 s, after
        /// which alpha is forced to 1 and clicks are enabled.
        /// </summary>
        private void PlayStartAni()
        {
            _canvasGroup.alpha = 0;
            _canvasGroup.interactable = false;
            ClearStartAni();
            _startAniSequence = DOTween.Sequence();
            _uiElement.constelltion_Text_start.setActive(false);
            _uiElement.constelltion_Text_start_2.setActive(false);
            _uiElement.constelltion_Text_start.text.color = _startColor;
            _uiElement.constelltion_Text_start_2.text.color = _startColor;
            _uiElement.constelltion_Image_bg.image.color = Color.clear;
            _startAniSequence.Join(_uiElement.constelltion_Image_bg.image.DOColor(Color.white, 0.8f).OnComplete(() =>
            {
                _uiElement.constelltion_Text_start.setActive(true);
                _uiElement.constelltion_Text_start_2.setActive(true);
            }));
            _startAniSequence.Insert(2.3f, _uiElement.constelltion_Text_start.text.DOFade(0, 0.5f));
            _startAniSequence.Insert(2.3f, _uiElement.constelltion_Text_start_2.text.DOFade(0, 0.5f));
            _startAniSequence.Insert(3.1f, _canvasGroup.DOFade(1, 0.8f));
            _startAniSequence.OnComplete(() =>
            {
                _canvasGroup.alpha = 1;
                _canvasGroup.interactable = true;
            });
            _startAniSequence.OnKill(() =>
            {
                _startAniSequence = null;
            });
        }
        

        /// <summary>
        /// One clone of the template that reports its config id on click. Init must run before
        /// SetData, and SetData before any click, because the click reads _config.
        /// </summary>
        public class ConstellationItem
        {
            private UIElement_constelltionItem _uiElement;

            private Action<int> _clickHandler;

            private GConstellationConfig _config;

            public void Init(UIElement_constelltionItem prefab)
            {
                // The clone is placed beside the template, under the same parent.
                GameObject obj = UnityEngine.Object.Instantiate(prefab.gameObject, prefab.gameObject.transform.parent);
                _uiElement = new UIElement_constelltionItem();
                _uiElement.init(obj);
                _uiElement.setActive(true);
                _uiElement.Button.click = OnButtonClick;
            }

            /// <summary>
            /// Destroys the cloned GameObject, then disposes its UI wrapper.
            /// </summary>
            public void Dispose()
            {
                if (_uiElement.gameObject != null)
                {
                    UnityEngine.Object.Destroy(_uiElement.gameObject);
                }
                _uiElement.doDispose();
            }
            
            public void RegisterListen(Action<int> clickHandler)
            {
                _clickHandler = clickHandler;
            }

            private void OnButtonClick()
            {
                _clickHandler?.Invoke(_config.id);
            }

            public void SetData(GConstellationConfig config)
            {
                _config = config;
                _uiElement.Image.load(config.icon);
                _uiElement.Text_name.setString(config.name);
                _uiElement.Text_date.setString(config.dateInterval);
            }
        }
    }
    
    
}
