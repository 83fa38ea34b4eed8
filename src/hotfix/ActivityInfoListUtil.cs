/*
 * Keeps the layout record of one row in a scrolling list of activity cards. The row stores its
 * position, size and data while a pooled ActivityInfoItemView is attached only while it is shown.
 * DynamicShow takes a view from the supplied factory and fills it. DynamicHide hands it back
 * through the recycle callback. Positions and heights can shift or animate while hidden, and a
 * view that is later attached picks up the stored values.
 */
using System;
using DG.Tweening;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class ActivityInfoListUtil
    {
        public class ScrollViewItem
        {
            private ActivityInfoItemView _view;
            public ActivityInfoItemInfoArg _data;
            private Vector2 postion;
            private Vector2 _sizeData, _curSizeData;
            private float _verticalSpace;
            private HGameUIBase _parent;
            private bool _isShow, _isRecycle;
            public int _index;
            private Func<ActivityInfoItemView> _getViewFunc;
            private Action<ActivityInfoItemView> _recycleViewHandle;

            public ActivityInfoItemView View => _view;
            /// <summary>
            /// The row's top edge; the bottom is found by subtracting its height and spacing.
            /// </summary>
            private Vector2 _position
            {
                get { return postion; }
                set { postion = value; }
            }

            public bool IsShow => _isShow;
            public bool IsRecycle => _isRecycle;

            /// <summary>
            /// Rows start hidden and counted as recycled, so no view is held until DynamicShow
            /// runs.
            /// </summary>
            public ScrollViewItem(Vector2 position, Vector2 sizeData, ActivityInfoItemInfoArg data, int index,Func<ActivityInfoItemView> getViewFunc, Action<ActivityInfoItemView> recycleViewHandle)
            {
                _position = position;
                _sizeData = sizeData;
                _curSizeData = _sizeData;
                _data = data;
                _getViewFunc = getViewFunc;
                _recycleViewHandle = recycleViewHandle;
                _isShow = false;
                _isRecycle = true;
                _index = index;
            }

            public void SetParent(HGameUIBase parent)
            {
                _parent = parent;
            }

            public void SetVerticalSpace(float space)
            {
                _verticalSpace = space;  //间隔
            }

            public void SetIndex(int index)
            {
                _index = index;
            }

            /// <summary>
            /// Position and parent are applied before SetData, because the view passes its parent
            /// on to the item during SetData. The height is reset to the base size.
            /// </summary>
            public void DynamicShow()
            {
                if (_isShow)
                {
                    return;
                }
                _isRecycle = false;
                _isShow = true;
                _view = _getViewFunc?.Invoke();
                if (_view == null)
                {
                    return;
                }


                _view.SetActive(true);
                _curSizeData = _sizeData;
                _view.SetPosition(_position);
                _view.SetParent(_parent);
                _view.SetData(_data);
                _view.SetSizeData(_curSizeData);

            }

            /// <summary>
            /// The recycled flag stops the same view from being returned to the pool twice.
            /// </summary>
            public void DynamicHide()
            {
                _isShow = false;
                if (!_isRecycle)
                {
                    _isRecycle = true;
                    _recycleViewHandle.Invoke(_view);
                    _view = null;
                }

            }


            public float GetCheckPositionLeftY()
            {
                return _position.y;
            }

            /// <summary>
            /// Bottom edge including spacing, e.g. top -100, height 150 and space 10 give -260.
            /// </summary>
            public float GetCheckPositionRightY()
            {
                return _position.y - _curSizeData.y - _verticalSpace;
            }

            public Vector2 GetPosition()
            {
                return _position;
            }

            /// <summary>
            /// Adds y to the top edge, so a negative value moves the row down, and moves the
            /// attached view when shown.
            /// </summary>
            public void SubPostionY(float y)
            {
                _position = new Vector2(_position.x, _position.y + y);
                if (_isShow&&_view!=null)
                {
                    _view.SetPosition(_position);
                }
            }

            /// <summary>
            /// Animates the current height from the base height to y over dt. Each frame reports
            /// how much the height fell since the previous frame, e.g. 200 to 180 reports 20, so
            /// callers can shift the rows below. Hidden rows just run the callback.
            /// </summary>
            public void SetSizeDataY(float y, float dt,Action<float> updateAction=null, Action cb = null)
            {
                if (!_isShow)
                {
                    cb?.Invoke();
                    return;
                }
                var currY = _sizeData.y;
                float disValue = 0;
                DOTween.To(() => currY, valueY =>
                {
                    disValue = currY - valueY;
                    currY = valueY;
                    _curSizeData.y = currY;
                    _view?.SetSizeData(_curSizeData);
                    updateAction?.Invoke(disValue);
                }, y, dt).onComplete = () =>
                {
                    cb?.Invoke();
                };
            }
        }
    }
}
