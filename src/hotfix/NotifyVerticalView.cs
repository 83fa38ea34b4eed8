/*
 * Shows queued notifications as text rows that rise one after another through a background area.
 * NotifyShow queues a parameter and, unless a row is still entering, CheckNotify hands the head of
 * the queue to a pooled NotifyViewItem. Each row drives its own per-frame update through
 * TimeDriver. When a row first reaches y 0 it calls back so the next queued entry can start, and
 * when it passes the top it recycles itself. The root is hidden again once the queue is empty and
 * no row is still showing.
 */
using System;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
    public class NotifyVerticalView
    {
        private UIElement_notifyVerticalView _uiElement;
        private ObjectPool<NotifyViewItem> _commonObjectPool;
        /// <summary>
        /// Every item the pool has ever created, whether idle or showing; RecycleElement scans it
        /// for a visible row, and Close and Dispose walk it.
        /// </summary>
        private SList<NotifyViewItem> _notifyViewItems;
        private float _contentHeight;

        /// <summary>
        /// Pending parameters, consumed from index 0; created lazily by the first NotifyShow call.
        /// </summary>
        private SList<GameNotify.NotifyVerticalParameter> _notifyList;
        /// <summary>
        /// Rise speed in anchored-position units per second, copied into each item when the pool
        /// creates it, so SetParameter only affects items created afterwards.
        /// </summary>
        private int _itemSpeed;
        private bool _isShow;

        private ViewStatus _viewStatus;
        
        public NotifyVerticalView(UIElement_notifyVerticalView uiElement)
        {
            _uiElement = uiElement;
            // The content object is only a template for cloning and stays hidden.
            _uiElement.content.setActive(false);
            _contentHeight = _uiElement.contentBg.transform.rect.height;
            // Items the pool creates come from OnCreateCommonNotifyViewElement, which also records
            // them in _notifyViewItems.
            _commonObjectPool = new ObjectPool<NotifyViewItem>(OnCreateCommonNotifyViewElement);
            _commonObjectPool.setReleaseFunc(OnReleaseNotifyViewElement);
            _notifyViewItems = new SList<NotifyViewItem>();
            _isShow = false;
            _viewStatus = ViewStatus.Close;
        }

        /// <summary>
        /// Disposes every item ever created, which stops its updates and destroys its GameObject,
        /// then clears the pool; after this CheckNotify stops at its null pool check.
        /// </summary>
        public void Dispose()
        {
            if (_notifyViewItems != null)
            {
                for (int i = 0; i < _notifyViewItems.Count; i++)
                {
                    _notifyViewItems.get(i).Dispose();
                }

                _notifyViewItems.clear();
            }

            _notifyViewItems = null;
            _commonObjectPool?.clear();
            _commonObjectPool = null;
        }

        public void SetActive(bool active)
        {
            _uiElement.root.setActive(active);
        }

        /// <summary>
        /// Ends each showing item through OnEnd, which recycles it via RecycleElement. The queue is
        /// cleared only after that loop, so if entries were still waiting, RecycleElement returns
        /// early and the root stays active; the status becomes Close here in every case.
        /// </summary>
        public void Close()
        {
            if (_notifyViewItems != null)
            {
                for (int i = 0; i < _notifyViewItems.Count; i++)
                {
                    _notifyViewItems.get(i).OnEnd();
                }
            }

            if (_notifyList != null)
            {
                _notifyList.clear();
            }

            _viewStatus = ViewStatus.Close;
            _isShow = false;
        }
        
        public void SetParameter(int speed)
        {
            _itemSpeed = speed;
        }

        private NotifyViewItem OnCreateCommonNotifyViewElement()
        {
            // Each item gets the speed current at creation and contentBg's rect height as its
            // bgWidth, which is the y at which the item ends.
            NotifyViewItem item = new NotifyViewItem(_uiElement.contentBg.transform, _uiElement.content.gameObject, RecycleElement, _itemSpeed, _uiElement.contentBg.transform.rect.height);
            _notifyViewItems.add(item);
            return item;
        }

        private void OnReleaseNotifyViewElement(NotifyViewItem item)
        {
            item.Dispose();
        }

        /// <summary>
        /// Invoked by an item's OnEnd. The item goes back to the pool hidden; the view is hidden
        /// and marked Close only when nothing is queued and no other item is still showing. The
        /// ending item has already cleared its IsShow before this runs.
        /// </summary>
        private void RecycleElement(NotifyViewItem item)
        {
            item.SetActive(false);
            _commonObjectPool.back(item);
            
            if (_notifyList.Count > 0)
            {
                return;
            }
            
            
            bool isClose = true;
            for (int i = 0; i < _notifyViewItems.Count; i++)
            {
                if (_notifyViewItems.get(i).IsShow)
                {
                    isClose = false;
                    break;
                }
            }

            if (isClose)
            {
                _viewStatus = ViewStatus.Close;
                SetActive(false);
            }
        }

        /// <summary>
        /// Called by the current item the first time it reaches y 0, so the next queued entry
        /// starts while the previous one keeps rising.
        /// </summary>
        private void OnItemViewCallback()
        {
            _viewStatus = ViewStatus.CanShow;
            CheckNotify();
        }
        
        /// <summary>
        /// Queues the parameter, ahead of everything waiting when isUnshift is set, and starts it
        /// only from Close or CanShow; otherwise it waits until OnItemViewCallback.
        /// </summary>
        public void NotifyShow(GameNotify.NotifyVerticalParameter parameter, bool isUnshift = false)
        {
            if (_notifyList == null)
            {
                _notifyList = new SList<GameNotify.NotifyVerticalParameter>();
            }

            if (isUnshift)
            {
                _notifyList.unshift(parameter);
            }
            else
            {
                _notifyList.add(parameter);
            }

            if (_viewStatus == ViewStatus.Close || _viewStatus == ViewStatus.CanShow)
            {
                _viewStatus = ViewStatus.Open;
                CheckNotify();
            }
        }

        /// <summary>
        /// Starts at most one item per call. The status becomes Show before the item is taken, so
        /// later requests only queue. The head entry is removed before ShowContent, so each entry
        /// is shown once.
        /// </summary>
        private void CheckNotify()
        {
            if (_notifyList.Count == 0)
            {
                return;
            }

            if (_viewStatus == ViewStatus.Show)
            {
                return;
            }

            SetActive(true);

            _viewStatus = ViewStatus.Show;
            if (_commonObjectPool == null)
            {
                return;
            }
            NotifyViewItem item = _commonObjectPool.getOne();
            GameNotify.NotifyVerticalParameter param = _notifyList.get(0);
            _notifyList.remove(0);

            item.ShowContent(param, OnItemViewCallback);
        }

        /// <summary>
        /// Close means nothing is running. Open means a request was just accepted. Show means a row
        /// is still rising towards y 0, so new requests only queue. CanShow means the last row
        /// reached y 0 with an empty queue, so the next NotifyShow starts at once.
        /// </summary>
        private enum ViewStatus
        {
            Close,
            Open,
            Show,
            CanShow
        }

        /// <summary>
        /// One cloned text row that moves up each frame and scales and fades with its height. It
        /// signals once when it reaches y 0 and recycles itself at bgWidth.
        /// </summary>
        private class NotifyViewItem
        {
            public GameNotify.NotifyVerticalParameter Data;
            /// <summary>
            /// Height at which the row is full size: 60% of bgWidth, e.g. 120 for a bgWidth of 200.
            /// </summary>
            private float _scaleHeight;
            private float _curPosY;
            /// <summary>
            /// Counts OnUpdate calls since the last ClearUpdate; it is 0 on the first call, which
            /// does not move the row.
            /// </summary>
            private int _tempUpdateIndex;
            private int _speed;
            private float _bgWidth;

            private RectTransform _rectTransform;
            private Text _text;
            public GameObject Obj;
            private Action<NotifyViewItem> _recycleHandler;
            private Action _callbackHandler;

            /// <summary>
            /// Key of the current TimeDriver update registration, or -1 when there is none.
            /// </summary>
            private int _timeKey = -1;

            private bool _isShow;

            public bool IsShow => _isShow;

            public NotifyViewItem(Transform parent, GameObject prefab, Action<NotifyViewItem> recycleHandler, int speed, float bgWidth)
            {
                this._speed = speed;
                this._bgWidth = bgWidth;
                this._scaleHeight = bgWidth * 0.6f;
                this._recycleHandler = recycleHandler;
                // Cloned under the background parent and kept hidden until ShowContent.
                Obj = UnityEngine.Object.Instantiate(prefab, parent);
                SetActive(false);
                _rectTransform = Obj.GetComponent<RectTransform>();
                _text = Obj.GetComponent<Text>();
                _isShow = false;
                _curPosY = -_rectTransform.rect.height;
                _rectTransform.anchoredPosition = new Vector2(0, -100);
            }

            public void Dispose()
            {
                if (_timeKey != -1)
                {
                    TimeDriver.instance.clearUpdate(_timeKey);
                    _timeKey = -1;
                }

                if (Obj != null)
                {
                    UnityEngine.Object.Destroy(Obj);
                }

                _recycleHandler = null;
                _callbackHandler = null;
            }

            /// <summary>
            /// Acts only on a showing row, so repeated calls from OnUpdate and from the view's
            /// Close recycle it once. _isShow is cleared before the recycle handler runs, so the
            /// view's scan already sees this row as gone.
            /// </summary>
            public void OnEnd()
            {
                if (!_isShow)
                {
                    return;
                }

                _isShow = false;
                ClearUpdate();
                _recycleHandler?.Invoke(this);
                _callbackHandler = null;
            }

            public void SetActive(bool b)
            {
                Obj.SetActive(b);
            }

            /// <summary>
            /// Sets the text and forces a layout rebuild so the rect height fits the new content,
            /// then replaces any earlier update registration with a fresh one.
            /// </summary>
            public void ShowContent(GameNotify.NotifyVerticalParameter data, Action callbackHandler)
            {
                Data = data;
                _callbackHandler = callbackHandler;
                _isShow = true;
                SetActive(true);
                _text.text = data.Content;
                _curPosY = -_rectTransform.rect.height;
                _rectTransform.anchoredPosition = new Vector2(0, -100);
                LayoutRebuilder.ForceRebuildLayoutImmediate(_rectTransform);
                ClearUpdate();
                _timeKey = TimeDriver.instance.setUpdate(OnUpdate);
            }

            private void ClearUpdate()
            {
                if (_timeKey != -1)
                {
                    TimeDriver.instance.clearUpdate(_timeKey);
                    _timeKey = -1;
                }

                _tempUpdateIndex = 0;
            }

            /// <summary>
            /// The first call only counts. From the second call on, the row moves up by deltaTime *
            /// speed each frame.
            /// </summary>
            private void OnUpdate()
            {
                if (_tempUpdateIndex == 1)
                {
                    // Starts 20 below the rebuilt height, e.g. a height of 40 gives -60.
                    _curPosY = -_rectTransform.rect.height - 20;
                }
                
                if (_tempUpdateIndex >= 1)
                {
                    _curPosY += Time.deltaTime * _speed;
                    _rectTransform.anchoredPosition = new Vector2(0, _curPosY);
                    // With bgWidth 200 (scaleHeight 120): below y 0, sign stays 0.7; y 60 gives
                    // 0.7 + 0.5 * 0.3 = 0.85; y 120 gives 1; y 160 gives 0.7 + 0.8 * 0.3 = 0.94; y
                    // 200 gives 0.88, the last value before the row ends.
                    float sign = 0.7f;
                    if (_curPosY >= _scaleHeight)
                    {
                        float alpha = 1 - (_curPosY - _scaleHeight) / _bgWidth;
                        sign = 0.7f + alpha * 0.3f;
                    }
                    else if (_curPosY >= 0)
                    {
                        float alpha = _curPosY / _scaleHeight;
                        sign = 0.7f + alpha * 0.3f;
                    }

                    _rectTransform.localScale = Vector3.one * sign;
                    // Multiplying white by sign scales alpha along with the colour channels, so
                    // the text also turns partly transparent.
                    _text.color = Color.white * sign;
                    // Fires once per ShowContent, on the first frame with y at or above 0, which
                    // lets the view start the next row.
                    if (_callbackHandler != null && _curPosY >= 0)
                    {
                        _callbackHandler?.Invoke();
                        _callbackHandler = null;
                    }
            
                    // Reaching bgWidth ends the row; OnEnd removes the update registration, so
                    // this is the last call.
                    if (_curPosY >= _bgWidth)
                    {
                        OnEnd();
                    }
                }
                _tempUpdateIndex++;
            }
        }
    }
}
