/*
 * Drives a PvP rank-selection panel: Open fills one selectable card per child function id that
 * GPvpMultipleRankConfig lists for the chosen function, reusing the sibling cells of the card
 * template in the hierarchy. It marks the card whose id matches the passed rank id as selected,
 * and it can slide the panel in from above. Clicking a card sends its id back to the panel, which
 * animates the old card closed and the new one open. The join button sends the function id and the
 * selected id as a join request after a click cooldown and an online check. Nested SelectRankItem
 * and ConstellationItem wrap one card and one constellation badge.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class PvpMultipleRankSelectPanel
    {
        /// <summary>
        /// Generated UI bindings for the whole panel; the join and close buttons are wired once in
        /// the constructor, not on each Open.
        /// </summary>
        private UIModel_pvpMultipleRankUI _uiElement;
        private int _functionId;
        /// <summary>
        /// Child function id of the card shown as selected; it is also the key used to find that
        /// card in _selectRankMap when the selection moves.
        /// </summary>
        private int _curSelectRankId;
        private Action<int> _hideHandler;
        private Sequence _startAniSequence;
        
        public HPlayer hme=HGameC.player;
        /// <summary>
        /// Throttle for the join button: a click is ignored until this timer reports it is over,
        /// and every accepted click restarts it.
        /// </summary>
        private TimePassData _clickTimePassData = TimePassData.createForOver(100);
        /// <summary>
        /// Card wrappers kept across Open calls, so that the index in this list matches the index
        /// in the config's child id list.
        /// </summary>
        private List<SelectRankItem> _selectRankItems = new List<SelectRankItem>();
        /// <summary>
        /// Looks up cards by child function id, so that OnSelectItemClick can reach the previously
        /// selected card.
        /// </summary>
        private IntObjectMap<SelectRankItem> _selectRankMap = new IntObjectMap<SelectRankItem>();
        
        public PvpMultipleRankSelectPanel(UIModel_pvpMultipleRankUI uiElement)
        {
            _uiElement = uiElement;
            _uiElement.select_Button_join.click = OnButtonJoinClick;
            _uiElement.select_Button_colose.click = OnButtonCloseClick;
        }

        /// <summary>
        /// Disposes every card, which releases its UI binding and destroys its cloned constellation
        /// badges, then empties both collections.
        /// </summary>
        public void Dispose()
        {
            if (_selectRankItems != null)
            {
                for (int i = 0; i < _selectRankItems.Count; i++)
                {
                    _selectRankItems[i].Dispose();
                }
                _selectRankItems.Clear();
            }
            if (_selectRankMap != null)
            {
                _selectRankMap.clear();
            }
        }

        /// <summary>
        /// Cards are reused by position: on a second Open with three child ids where two cards
        /// exist, cards 0 and 1 get new data and card 2 is created on uiCells[2]. Each card's
        /// selection state is snapped with SetSelect and not animated.
        /// </summary>
        public void Open(int functionId,int rankId,bool isAni = false)
        {
            _curSelectRankId = rankId;
            _functionId = functionId;
            _uiElement.selectPanel.setActive(true);
            _uiElement.select_Text_title .setText(GTextEnum.Magic_school_choose4);
            _uiElement.select_Button_join.setTextString(GTextEnum.Magic_school_join);
            var childFunIds = GPvpMultipleRankConfig.FunctionMap.get(functionId);
            var itemNum = _selectRankItems.Count;
            // Every child under the template's parent, the template included, is wrapped as a
            // possible card cell, in hierarchy order.
            var uiCells = new List<UIElement_pvpMultipleRankSelectItem>();
            var cellCount = _uiElement.pvpMultipleRankSelectItem.transform.parent.childCount;
            for (var i = 0; i < cellCount; i++)
            {
                var item = _uiElement.pvpMultipleRankSelectItem.transform.parent.GetChild(i);
                var ui = new UIElement_pvpMultipleRankSelectItem();
                ui.init(item.gameObject);
                uiCells.Add(ui);
            }

            for (var i = 0; i < childFunIds.length(); i++)
            {
                var config = GPvpMultipleRankConfig.getG(_functionId, childFunIds[i]);
                SelectRankItem selectRankItem;
                if (itemNum > i)
                {
                    selectRankItem = _selectRankItems[i];
                }
                else
                {
                    selectRankItem = new SelectRankItem();
                    selectRankItem.Init(uiCells[i]);
                    selectRankItem.RegisterListen(OnSelectItemClick);
                    _selectRankItems.Add(selectRankItem);
                }
                // The map entry is rewritten on each Open, so a reused card is keyed by its
                // current config.
                _selectRankMap.put(config.childFuncID,selectRankItem);
                selectRankItem.SetData(config);
                if (_curSelectRankId == childFunIds[i])
                {
                    selectRankItem.SetSelect(true);
                }
                else
                {
                    selectRankItem.SetSelect(false);
                }
            }

            // The slide-in is optional; without it the root keeps whatever position it already
            // has.
            if (isAni)
            {
                PlayEnterPanelAni();
            }
            
        }

        /// <summary>
        /// Only a sequence that is still playing is killed; the OnKill callback then clears the
        /// field.
        /// </summary>
        private void ClearStartAni()
        {
            if (_startAniSequence != null && _startAniSequence.IsPlaying())
            {
                _startAniSequence.Kill();
            }
        }

        /// <summary>
        /// Moves the root up by its own height (a 600-unit-tall root starts at y = 600) and tweens
        /// it back to the origin over 0.8 seconds.
        /// </summary>
        private void PlayEnterPanelAni()
        {
            Vector2 size = _uiElement.selectPanel_root.transform.rect.size;
            _uiElement.selectPanel_root.transform.localPosition = new Vector2(0f, size.y);
            ClearStartAni();
            _startAniSequence = DOTween.Sequence();
            _startAniSequence.Join(_uiElement.selectPanel_root.transform.DOLocalMove(Vector3.zero, 0.8f));

            _startAniSequence.OnComplete((() =>
            {
            }));

            _startAniSequence.OnKill((() =>
            {
                _startAniSequence = null;
            }));
        }

        public void Close()
        {
            _uiElement.selectPanel.setActive(false);
        }

        /// <summary>
        /// A click on the card that is already selected does nothing. Otherwise the old card
        /// animates closed, if it is in the map, and the new one animates open.
        /// </summary>
        private void OnSelectItemClick(int rankId)
        {
            if (_curSelectRankId == rankId)
            {
                return;
            }
            if (_selectRankMap.contains(_curSelectRankId))
            {
                _selectRankMap.get(_curSelectRankId).SelectAni(false);
            }
            _curSelectRankId = rankId;
            _selectRankMap.get(_curSelectRankId).SelectAni(true);
        }

        /// <summary>
        /// Hides both this sub-panel and the whole pvpMultipleRank UI.
        /// </summary>
        private void OnButtonCloseClick()
        {
            _hideHandler = null;
            Close();
            HGameUI.pvpMultipleRank.hide();
        }

        /// <summary>
        /// The cooldown restarts before the online check, so a click made while offline still
        /// blocks the next one until the timer runs out.
        /// </summary>
        private void OnButtonJoinClick()
        {
            if (!_clickTimePassData.isOver())
            {
                return;
            }
            _clickTimePassData.reStart();
            if (!hme.hsystem.checkOnline(true))
            {
                return;
            }
            hme.pvpMultipleRank.JoinRankRequest(_functionId, _curSelectRankId);
        }

        /// <summary>
        /// One card. Init records two layouts, taken from visible elements for the unselected state
        /// and from hidden reference elements for the selected state. SetSelect snaps between them
        /// and SelectAni tweens between them.
        /// </summary>
        public class SelectRankItem
        {
            /// <summary>
            /// Duration in seconds of every tween in SelectAni.
            /// </summary>
            private const float OpenOrCloseTime = 0.5f;

            private UIElement_pvpMultipleRankSelectItem _uiElement;
            private Action<int> _clickHandler;
            private GPvpMultipleRankConfig _config;
            private List<ConstellationItem>  _constellationItems = new List<ConstellationItem>();
            private CanvasGroup _canvasGroup;
            private Vector2 _noSelect_bg_height;
            private Vector2 _select_bg_height;
            private Vector2 _noSelect_icon_point;
            private Vector2 _select_icon_point;
            private Vector2 _noSelect_name_point;
            private Vector2 _select_name_point;

            private Sequence _startAniSequence;
            private Color _startColor;
             
            public int GetRankId => _config.childFuncID;


            /// <summary>
            /// Image_bg_select and Image_point are hidden because they only supply the selected
            /// size and positions. Their values are read once here, so later changes to them are
            /// not seen.
            /// </summary>
            public void Init(UIElement_pvpMultipleRankSelectItem prefab)
            {
                _uiElement = prefab;
                _uiElement.setActive(true);
                _uiElement.Button.click = OnButtonClick;
                _canvasGroup = _uiElement.detail.gameObject.GetComponent<CanvasGroup>();
                _uiElement.Image_bg_select.setActive(false);
                _uiElement.Image_point.setActive(false);
                _noSelect_bg_height =  _uiElement.Image_bg.transform.sizeDelta;
                _select_bg_height = _uiElement.Image_bg_select.transform.sizeDelta;
                _noSelect_icon_point = _uiElement.Image.transform.localPosition;
                _select_icon_point = _uiElement.Image_point.transform.localPosition;
                _noSelect_name_point = _uiElement.Text_name.transform.localPosition;
                _select_name_point = _uiElement.Text_name_point.transform.localPosition;
            }

            public void Dispose()
            {
                if (_constellationItems!=null)
                {
                    for (int i = 0; i < _constellationItems.Count; i++)
                    {
                        _constellationItems[i].Dispose();
                    }
                    _constellationItems.Clear();
                }

                _uiElement.doDispose();
            }
            
            private void OnButtonClick()
            {
                // Reports the card's child function id; with no listener registered the click is
                // ignored.
                _clickHandler?.Invoke(_config.childFuncID);
            }

            public void RegisterListen(Action<int> clickHandler)
            {
                _clickHandler = clickHandler;
            }

            /// <summary>
            /// Constellation badges are reused by index and one is cloned from the template for
            /// each extra id; the template itself is hidden.
            /// </summary>
            public void SetData(GPvpMultipleRankConfig config)
            {
                _config = config;
                _uiElement.Image.load(config.icon);
                _uiElement.Image_bg.load(config.select_bg);
                _uiElement.Text_name.setString(config.name);
                _uiElement.Text_describe.setString(config.describe);
                _uiElement.constelltion2Item.setActive(false);

                var ConstellationItem_num = _constellationItems.Count;

                for (int i = 0; i < config.constellationIds.Length; i++)
                {
                    ConstellationItem conItem;
                    var conConfig = GConstellationConfig.getG(config.constellationIds[i]);
                    if (ConstellationItem_num > i)
                    {
                        conItem = _constellationItems[i];
                    }
                    else
                    {
                        conItem = new ConstellationItem();
                        conItem.Init(_uiElement.constelltion2Item);
                        _constellationItems.Add(conItem);
                    }

                    conItem.SetData(conConfig);
                }
            }

            /// <summary>
            /// isInit is false only from SelectAni, which sets effect_bg itself. The canvas group
            /// alpha shows the detail area fully (1) when selected and hides it (0) when not.
            /// </summary>
            public void SetSelect(bool select,bool isInit = true)
            {
                if (isInit)
                {
                    _uiElement.effect_bg.setActive(select);
                }
                if (select)
                {
                    _canvasGroup.alpha = 1f;
                    _uiElement.Image.transform.localPosition = _select_icon_point;
                    _uiElement.Image_bg.transform.sizeDelta = _select_bg_height;
                    _uiElement.Text_name.transform.localPosition = _select_name_point;
                }
                else
                {
                    _canvasGroup.alpha = 0f;
                    _uiElement.Image.transform.localPosition = _noSelect_icon_point;
                    _uiElement.Image_bg.transform.sizeDelta = _noSelect_bg_height;
                    _uiElement.Text_name.transform.localPosition = _noSelect_name_point;
                }
            }

            void ClearStartAni()
            {
                if(_startAniSequence!=null && _startAniSequence.IsPlaying()) {
                    _startAniSequence.Kill();
                }
            }
            
            /// <summary>
            /// Snaps to the opposite state first so that the tween always starts from the full
            /// other layout, then runs the size, fade and two moves together. Join on an empty
            /// sequence makes all four start at time zero.
            /// </summary>
            public void SelectAni(bool select)
            {
                _uiElement.effect_bg.setActive(select);
                ClearStartAni();
                _startAniSequence = DOTween.Sequence();
                if (select)
                {
                    SetSelect(false,false);
                    _startAniSequence.Join(_uiElement.Image_bg.transform.DOSizeDelta(_select_bg_height, OpenOrCloseTime));
                    _startAniSequence.Join(_canvasGroup.DOFade(1, OpenOrCloseTime));
                    _startAniSequence.Join(_uiElement.Image.transform.DOLocalMove(_select_icon_point, OpenOrCloseTime));
                    _startAniSequence.Join(_uiElement.Text_name.transform.DOLocalMove(_select_name_point, OpenOrCloseTime));
                }
                else
                {
                    SetSelect(true,false);
                    _startAniSequence.Join(_uiElement.Image_bg.transform.DOSizeDelta(_noSelect_bg_height, OpenOrCloseTime));
                    _startAniSequence.Join(_canvasGroup.DOFade(0, OpenOrCloseTime));
                    _startAniSequence.Join(_uiElement.Image.transform.DOLocalMove(_noSelect_icon_point,OpenOrCloseTime));
                    _startAniSequence.Join(_uiElement.Text_name.transform.DOLocalMove(_noSelect_name_point,OpenOrCloseTime));
                }
                
                _startAniSequence.OnComplete((() =>
                {
                   
                }));
                
                _startAniSequence.OnKill((() =>
                {
                    _startAniSequence = null;
                }));
            }



        }
        
        /// <summary>
        /// A constellation badge drawn on its own clone of the template object, created under the
        /// template's parent.
        /// </summary>
        public class ConstellationItem
        {
            private UIElement_constelltion2Item _uiElement;
            private GConstellationConfig _config;
            public void Init(UIElement_constelltion2Item prefab)
            {
                GameObject go = GameObject.Instantiate(prefab.gameObject, prefab.gameObject.transform.parent);
                _uiElement = new UIElement_constelltion2Item();
                _uiElement.init(go);
                _uiElement.setActive(true);

            }

            /// <summary>
            /// Destroys the clone when it still exists, then releases the binding.
            /// </summary>
            public void Dispose()
            {
                if (_uiElement.gameObject != null)
                {
                    GameObject.Destroy(_uiElement.gameObject);
                }
                _uiElement.doDispose();
            }

            public void SetData(GConstellationConfig config)
            {
                _config = config;
                _uiElement.Image.load(config.icon_small);
                _uiElement.Text_name.setString(config.name);
            }
        }
    }
}
