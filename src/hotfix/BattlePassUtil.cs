/*
 * Holds data and helper types for the Battle Pass screens. StageRewardItemData tracks a stage's
 * normal and VIP reward states, each moving from Lock to UnReceive to Receiced, and reports a
 * receive through its callback with 0 for normal and 1 for VIP. ScrollViewItemBG and
 * ScrollViewItem are placeholders for entries in a scroll list that each keep a position and
 * width. DynamicShow borrows a view from a supplied factory, and DynamicHide hands it back through
 * a recycle callback. ScrollViewItem also positions its view and passes it its ScrollViewItemData
 * each time it is shown.
 */
using System;
using Sdk;
using ShineEngine;
using UnityEngine;
using hotfix.BattlePass;

namespace hotfix
{
    public class BattlePassUtil
    {
        /// <summary>
        /// 阶段奖励数据
        /// </summary>
        public class StageRewardItemData : BattlePassStageRewardItemData
        {
            /// <summary>
            /// 配置
            /// </summary>
            /// 
            public GBattlePassStageRewardConfig Config;
            /// <summary>
            /// 功能id
            /// </summary>
            public int FunctionId;
            /// <summary>
            /// 普通奖励状态
            /// </summary>
            public StateRewardState NormalState;

            /// <summary>
            /// 高级奖励状态
            /// </summary>
            public StateRewardState VipState;

            /// <summary>
            /// 领取回调
            /// </summary>
            public Action<int, bool> ReceiveHandler;

            /// <summary>
            /// Both rewards start locked until SetIsUnlock(true) is called.
            /// </summary>
            public StageRewardItemData()
            {
                NormalState = StateRewardState.Lock;
                VipState = StateRewardState.Lock;
            }

            /// <summary>
            /// Drops the receive callback, so later receive calls notify nothing.
            /// </summary>
            public void Dispose()
            {
                ReceiveHandler = null;
            }

            /// <summary>
            /// Declared with new and a void return, so it hides object.ToString only when called
            /// through this type. String conversion and calls through other types still reach the
            /// inherited ToString.
            /// </summary>
            public new void ToString()
            {
            }

            /// <summary>
            /// 设置是否解锁
            /// </summary>
            /// <param name="isUnlock"></param>
            public void SetIsUnlock(bool isUnlock)
            {
                // Sets both states together and overwrites Receiced too, so calling it on a
                // claimed stage turns both back to UnReceive or Lock.
                NormalState = isUnlock ? StateRewardState.UnReceive : StateRewardState.Lock;
                VipState = isUnlock ? StateRewardState.UnReceive : StateRewardState.Lock;
            }

            /// <summary>
            ///设置VIP领取完成
            /// </summary>
            public void SetIsVipReceive()
            {
                VipState = StateRewardState.Receiced;
            }

            /// <summary>
            ///设置普通领取完成
            /// </summary>
            public void SetIsNormalReceive()
            {
                NormalState = StateRewardState.Receiced;
            }

            /// <summary>
            /// 首次领取的时候
            /// </summary>
            /// <param name="isShow"></param>
            public void OnNormalReceive(bool isShow=true)
            {
                SetIsNormalReceive();
                // The state is set before the callback runs, so the handler already sees the
                // reward as received. The first argument is 0 for the normal reward and 1 for VIP,
                // and isShow is passed through unchanged.
                ReceiveHandler?.Invoke(0, isShow);
            }

            /// <summary>
            /// 首次领取vip奖励的时候
            /// </summary>
            /// <param name="isShow"></param>
            public void OnVipReceive(bool isShow=true)
            {
                SetIsVipReceive();
                ReceiveHandler?.Invoke(1, isShow);
            }
        }

        /// <summary>
        /// 滚动视图item背景
        /// </summary>
        public class ScrollViewItemBG
        {
            /// <summary>
            /// 界面
            /// </summary>
            private UIObject _view;
            /// <summary>
            /// 坐标
            /// </summary>
            private Vector2 _position;
            /// <summary>
            /// 当前大小数据
            /// </summary>
            private Vector2 _sizeData;
            /// <summary>
            /// 水平间距
            /// </summary>
            private float _horizontalSpace;
            /// <summary>
            /// 是否展示中
            /// </summary>
            private bool _isShow;
            /// <summary>
            /// 是否回收中
            /// </summary>
            private bool _isRecycle;
            /// <summary>
            /// 获取view接口
            /// </summary>
            private Func<UIObject> _getViewFunc;
            /// <summary>
            /// 回收view接口
            /// </summary>
            private Action<UIObject> _recycleViewHandle;
            
            /// <summary>
            /// The width is kept as the x of a size with zero height. The item starts not shown but
            /// marked as recycled, so a DynamicHide before any DynamicShow does not call the
            /// recycle handler.
            /// </summary>
            public ScrollViewItemBG(Vector2 position, float width, Func<UIObject> getViewFunc,
                Action<UIObject> recycleViewHandle)
            {
                _position = position;
                _sizeData = new Vector2(width, 0);
                _getViewFunc = getViewFunc;
                _recycleViewHandle = recycleViewHandle;
                _isShow = false;
                _isRecycle = true;
            }

            /// <summary>
            /// 设置水平间距
            /// </summary>
            public void SetHorizontalSpace(float space)
            {
                _horizontalSpace = space;
            }

            /// <summary>
            /// 动态展示
            /// </summary>
            public void DynamicShow()
            {
                // Repeated shows do nothing while already shown, so a view is fetched at most once
                // per show-hide cycle.
                if (_isShow)
                {
                    return;
                }

                // The flags are set before the fetch. Even when the factory returns null, the item
                // counts as shown, and its next DynamicHide passes that null view to the recycle
                // handler.
                _isRecycle = false;
                _isShow = true;
                _view = _getViewFunc?.Invoke();
                if (_view == null)
                {
                    return;
                }

                _view.gameObject.SetActive(true);
                _view.transform.anchoredPosition = _position;
            }

            /// <summary>
            /// 动态隐藏
            /// </summary>
            public void DynamicHide()
            {
                // The item is marked hidden even when nothing was recycled, so the next
                // DynamicShow fetches a view again.
                _isShow = false;
                //显示中才回收-避免回收2次
                if (!_isRecycle)
                {
                    _isRecycle = true;
                    _recycleViewHandle(_view);
                }
            }

            /// <summary>
            /// 获取显示区域复检左边位置XLeft
            /// </summary>
            /// <returns></returns>
            public float GetCheckPositionLeftX()
            {
                // Both check positions are negated x values. For example, x 300, width 200 and
                // spacing 20 give a left of −300 and a right of −300 − 200 − 20 = −520, so with
                // non-negative width and spacing the right value is never above the left.
                return -_position.x;
            }

            /// <summary>
            /// 获取显示区域复检右边位置XLeft
            /// </summary>
            /// <returns></returns>
            public float GetCheckPositionRightX()
            {
                return -_position.x - _sizeData.x - _horizontalSpace;
            }

            /// <summary>
            /// 获取坐标
            /// </summary>
            /// <returns></returns>
            public Vector2 GetPosition()
            {
                return _position;
            }
        }

        /// <summary>
        /// Empty base type that ScrollViewItem passes unchanged to its view's SetData.
        /// </summary>
        public class ScrollViewItemData
        {
            
        }

        /// <summary>
        /// Views must supply SetPosition and SetData; SetActive, DynamicShow and DynamicHide do
        /// nothing unless overridden.
        /// </summary>
        public abstract class ScrollViewItemView
        {
            /// <summary>
            /// 设置坐标
            /// </summary>
            public abstract void SetPosition(Vector2 position);
            /// <summary>
            /// 设置数据
            /// </summary>
            /// <param name="data"></param>
            public abstract void SetData(ScrollViewItemData data);
            /// <summary>
            /// 是否显示界面
            /// </summary>
            /// <param name="active"></param>
            public virtual void SetActive(bool active)
            {
            }
            /// <summary>
            /// 动态展示
            /// </summary>
            public virtual void DynamicShow()
            {
            }
            /// <summary>
            /// 动态隐藏
            /// </summary>
            public virtual void DynamicHide()
            {
            }
        }
        
        /// <summary>
        /// Works like ScrollViewItemBG but over ScrollViewItemView instances, and carries a data
        /// object that is pushed to the view on every show.
        /// </summary>
        public class ScrollViewItem
        {
            /// <summary>
            /// 界面
            /// </summary>
            private ScrollViewItemView _view;
            
            /// <summary>
            /// 数据
            /// </summary>
            public ScrollViewItemData _data;
            /// <summary>
            /// 坐标
            /// </summary>
            private Vector2 _position;
            /// <summary>
            /// 当前大小数据
            /// </summary>
            private Vector2 _sizeData;
            /// <summary>
            /// 水平间距
            /// </summary>
            private float _horizontalSpace;
            /// <summary>
            /// 是否展示中
            /// </summary>
            private bool _isShow;
            /// <summary>
            /// 是否回收中
            /// </summary>
            private bool _isRecycle;
            /// <summary>
            /// 获取view接口
            /// </summary>
            private Func<ScrollViewItemView> _getViewFunc;
            /// <summary>
            /// 回收view接口
            /// </summary>
            private Action<ScrollViewItemView> _recycleViewHandle;
            
            /// <summary>
            /// Stores the data reference as given and reads it again on each DynamicShow, so
            /// changes to that object appear the next time the item is shown.
            /// </summary>
            public ScrollViewItem(Vector2 position, float width,ScrollViewItemData data, Func<ScrollViewItemView> getViewFunc,
                Action<ScrollViewItemView> recycleViewHandle)
            {
                _position = position;
                _sizeData = new Vector2(width, 0);
                _data = data;
                _getViewFunc = getViewFunc;
                _recycleViewHandle = recycleViewHandle;
                _isShow = false;
                _isRecycle = true;
            }

            /// <summary>
            /// 设置水平间距
            /// </summary>
            public void SetHorizontalSpace(float space)
            {
                _horizontalSpace = space;
            }

            /// <summary>
            /// 动态展示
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
                // Activation, position and data are applied in that order each time the item is
                // shown.
                _view.SetActive(true);
                _view.SetPosition(_position);
                _view.SetData(_data);
            }

            /// <summary>
            /// 动态隐藏
            /// </summary>
            public void DynamicHide()
            {
                // Follows the same recycle rule as ScrollViewItemBG: the view is handed back only
                // once per show, and the handler receives whatever the factory returned, including
                // null.
                _isShow = false;
                //显示中才回收-避免回收2次
                if (!_isRecycle)
                {
                    _isRecycle = true;
                    _recycleViewHandle(_view);
                }
            }

            /// <summary>
            /// 获取显示区域复检左边位置XLeft
            /// </summary>
            /// <returns></returns>
            public float GetCheckPositionLeftX()
            {
                return -_position.x;
            }

            /// <summary>
            /// 获取显示区域复检右边位置XLeft
            /// </summary>
            /// <returns></returns>
            public float GetCheckPositionRightX()
            {
                // The right-edge check value is the left value minus the width and the spacing, as
                // in ScrollViewItemBG.
                return -_position.x - _sizeData.x - _horizontalSpace;
            }
            
            /// <summary>
            /// 获取坐标
            /// </summary>
            /// <returns></returns>
            public Vector2 GetPosition()
            {
                return _position;
            }
        }
    }
}
