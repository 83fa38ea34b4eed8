/*
 * Wraps resource-bar items and adds a mini-game energy variant with a recovery countdown.
 * ResourceColumnItemTool binds one item's UI once and forwards button clicks to whatever callback
 * is set later. ResourceColumnMiniGameEnergyTool listens for bag loads and shows energy as
 * count/max. While auto-recovery is configured it runs a one-second interval that counts
 * _curEnergyTime down; once that value drops past -500 ms, the interval rebuilds itself from the
 * stored last-recovery time. ResourceColumnData holds one entry's id, type, item tool, last shown
 * number and source function id.
 */
using DG.Tweening;
using DR;
using ShineEngine;
using System;
using UnityEngine;

namespace src.game.view.tool
{
    /// <summary>
    /// <see cref="UIElement_commonResourceColumnItem"/>
    /// </summary>
    public class ResourceColumnItemTool
    {
        private UIElement_commonResourceColumnItem commonResourceColumnItem;

        private Action clickButtonCallBack;

        /// <summary>
        /// The click is bound once to OnClickButton, so SetClickButtonCallBack can swap or clear
        /// the callback later without rebinding; clicks before any callback is set do nothing.
        /// </summary>
        public ResourceColumnItemTool(GameObject go)
        {
            commonResourceColumnItem = new UIElement_commonResourceColumnItem();
            commonResourceColumnItem.init(go);

            //默认绑定点击事件
            commonResourceColumnItem.Button.click = OnClickButton;
        }

        public void RefreshIcon(string icon)
        {
            // The icon's current width is read before loading and passed to SetImageItem with
            // false.
            var sizeDelta = commonResourceColumnItem.Image_icon.transform.sizeDelta;
            var width = sizeDelta.x;
            GViewUtils.SetImageItem(commonResourceColumnItem.Image_icon.imageLoader, width, false);
            commonResourceColumnItem.Image_icon.load(icon);
        }

        public void RefreshNumber(string number)
        {
            commonResourceColumnItem.Text_num.setString(number);
        }

        public void RefreshAddNumber(string number)
        {
            commonResourceColumnItem.Text_addNum.setString(number);
        }

        public void SetAddNumberActive(bool active)
        {
            commonResourceColumnItem.Text_addNum.setActive(active);
        }

        public void SetClickButtonCallBack(Action clickButtonCallBack)
        {
            this.clickButtonCallBack = clickButtonCallBack;
        }

        public Vector3 GetTextNumberPosition()
        {
            return commonResourceColumnItem.Text_num.text.transform.position;
        }

        public Transform GetIconTransform()
        {
            return commonResourceColumnItem.Image_icon.transform;
        }

        public void SetActive(bool active)
        {
            this.commonResourceColumnItem.setActive(active);
        }

        public void SetImageAddActive(bool active)
        {
            this.commonResourceColumnItem.Image_add.setActive(active);
        }

        public void SetRedPointActive(bool active)
        {
            this.commonResourceColumnItem.Image_red.setActive(active);
        }

        private void OnClickButton()
        {
            clickButtonCallBack?.Invoke();
        }

        /// <summary>
        /// 当不使用此物品时调用以释放内存
        /// </summary>
        public void Dispose()
        {
            // Dispose must be the last call: the element reference is cleared afterwards, so later
            // calls on this instance would hit null.
            GameObject.Destroy(commonResourceColumnItem.gameObject);
            clickButtonCallBack = null;
            commonResourceColumnItem.doDispose();
            commonResourceColumnItem = null;
        }
    }

    /// <summary>
    /// 资源栏 小游戏能量
    /// </summary>
    public class ResourceColumnMiniGameEnergyTool : ResourceColumnShowTool
    {
        private UIText _energyText;

        /// <summary>
        /// Milliseconds left until the next recovery, derived from the last recovery time and
        /// lowered by each interval tick.
        /// </summary>
        private long _curEnergyTime;

        /// <summary>
        /// Key of the running countdown interval, or -1 when none; both ClearEnergyInterval and
        /// OnMainBagItemChange treat any value of 0 or below as no interval.
        /// </summary>
        private int _energyIntervalTimeKey = -1;

        /// <summary>
        /// Reused each tick to format the countdown text.
        /// </summary>
        private System.Text.StringBuilder _energyTimeSB = new System.Text.StringBuilder();

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResourceColumnMiniGameEnergyTool(GameObject go, UIText energyText) : base(go)
        {
            _energyText = energyText;
            // Subscribes to the bag LOAD_END event and keeps the returned index in listenerIndexs
            // alongside the others.
            int index = hme.addListener((int)BagEvent.LOAD_END, OnMainBagItemChange);
            listenerIndexs.Add(index);
        }

        public override void Dispose()
        {
            base.Dispose();
            // Also stops the countdown so its tick no longer updates the text.
            ClearEnergyInterval();
        }

        public override void Clear()
        {
            base.Clear();
            ClearEnergyInterval();
        }

        /// <summary>
        /// 添加小游戏能量资源 需要传入 id
        /// </summary>
        public int AddMiniGameEnergy(int id, int functionId, string icon = "", Action callBack = null)
        {
            return AddResource(ResourceColumnType.MiniGameEnergy, id, icon, callBack, functionId);
        }

        protected override void InitItemTool(ResourceColumnData columnData, string icon = "", Action callBack = null, int funcId = 0)
        {
            SetRedPointActive(columnData.hashCode, false);
            // Only mini-game energy entries are handled here; other types take the base behaviour.
            // An empty icon is replaced by the item config's icon for the entry's id, and funcId
            // starts the energy display or countdown.
            if (columnData.ResourceColumnType == ResourceColumnType.MiniGameEnergy)
            {
                if (string.IsNullOrEmpty(icon))
                {
                    GItemConfig itemConfig = GItemConfig.getG(columnData.id);
                    if (string.IsNullOrEmpty(icon))
                    {
                        icon = itemConfig.icon;
                    }
                }

                columnData.itemTool.RefreshIcon(icon);
                columnData.itemTool.SetClickButtonCallBack(callBack);

                RefreshEnergyColumn(funcId);
            }
            else
            {
                base.InitItemTool(columnData, icon, callBack, funcId);
            }
        }

        /// <summary>
        /// 玩家背包物品改变
        /// </summary>
        private void OnMainBagItemChange(object args)
        {
            // The event argument is an item id, and 0 refreshes every energy entry; entries whose
            // hashCode is in _delayRefreshHashCode are skipped. Without a running countdown the
            // whole column is rebuilt, which may start one; otherwise only the number changes.
            int itemId = (int)args;
            for (int i = 0; i < resourceItemList.Count; i++)
            {
                ResourceColumnData columnData = resourceItemList[i];
                if (!_delayRefreshHashCode.Contains(columnData.hashCode) && columnData.ResourceColumnType == ResourceColumnType.MiniGameEnergy)
                {
                    //当背包物品更新时 更新能量数量
                    if(itemId == 0 || itemId == columnData.id)
                    {
                        if (_energyIntervalTimeKey <= 0)
                            RefreshEnergyColumn(columnData.functionId);
                        else
                            RefreshEnergy(columnData);
                    }
                }
            }
        }

        /// <summary>
        /// 刷新能量资源
        /// </summary>
        public void RefreshEnergy(int functionId)
        {
            // Maps the function to its energy item id, then updates each matching energy entry
            // that is not in the delayed set.
            int itemId = GMiniGameMainConfig.getG(functionId).energyItemId;
            for (int i = 0; i < resourceItemList.Count; i++)
            {
                ResourceColumnData columnData = resourceItemList[i];
                if (!_delayRefreshHashCode.Contains(columnData.hashCode) && columnData.ResourceColumnType == ResourceColumnType.MiniGameEnergy)
                {
                    //当背包物品更新时 更新能量数量
                    if (itemId == 0 || itemId == columnData.id)
                    {
                        RefreshEnergy(columnData);
                    }
                }
            }
        }

        /// <summary>
        /// 刷新能量资源
        /// </summary>
        public void RefreshEnergy(ResourceColumnData columnData)
        {
            GMiniGameMainConfig miniGameMainConfig = GMiniGameMainConfig.getG(columnData.functionId);
            int itemCount = hme.hbag.getContainer().getItemNum(miniGameMainConfig.energyItemId);
            // Shows count/max, e.g. 3 with a max of 5 gives "3/5"; at or above the max the
            // countdown text reads MAX instead. curNumber records the count just shown.
            string text = itemCount.ToString() + "/" + miniGameMainConfig.energyAutoMax;
            if(itemCount >= miniGameMainConfig.energyAutoMax)
            {
                _energyText.setString("MAX");
            }
            columnData.curNumber = itemCount;
            columnData.itemTool.RefreshNumber(text);
        }

        private bool CheckAutoTimeActive(int functionId)
        {
            // Auto-recovery counts as on only for a positive energyAutoTime, and the countdown
            // text is shown or hidden to match.
            bool active = GMiniGameMainConfig.getG(functionId).energyAutoTime > 0 ? true : false;
            _energyText.setActive(active);
            return active;
        }

        private void ClearEnergyInterval()
        {
            if (_energyIntervalTimeKey > 0)
            {
                TimeDriver.instance.clearInterval(_energyIntervalTimeKey);
                _energyIntervalTimeKey = -1;
            }
        }

        private void RefreshEnergyColumn(int functionId)
        {
            GMiniGameMainConfig miniGameMainConfig = GMiniGameMainConfig.getG(functionId);
            int itemCount = hme.hbag.getContainer().getItemNum(miniGameMainConfig.energyItemId);
            // Without auto-recovery only the count is shown and no interval starts.
            if (!CheckAutoTimeActive(functionId))
            {
                RefreshEnergyInfo(functionId);
                return;
            }

            // A count equal to the max still starts a countdown, but RefreshEnergyInfo then shows
            // only the count.
            if (itemCount <= miniGameMainConfig.energyAutoMax)
            {
                MiniGameData gMiniGameData = hme.miniGame.GetMiniGameData(functionId);
                var now = DateControl.getTimeMillis();

                // Time left = last recovery + energyAutoTime seconds - now; e.g. a recovery 10 s
                // ago with 60 s per point gives 50000 ms.
                _curEnergyTime = gMiniGameData.lastRecoverEnergyTime + miniGameMainConfig.energyAutoTime * 1000 - now;
                RefreshEnergyInfo(functionId);
                
                // Clears any earlier interval before starting the new one.
                ClearEnergyInterval();

                _energyIntervalTimeKey = TimeDriver.instance.setInterval((int delay) =>
                {
                    // Each tick subtracts the elapsed delay. Once the time left drops past -500
                    // ms, the interval is cleared, the column is rebuilt from fresh data and
                    // CheckEnergy runs for the function; the regular text refresh follows.
                    _curEnergyTime -= delay;
                    if (_curEnergyTime <= -500)
                    {
                        now = DateControl.getTimeMillis();
                        ClearEnergyInterval();
                        RefreshEnergyColumn(functionId);
                        hme.miniGame.CheckEnergy(functionId);
                    }
                    RefreshEnergyInfo(functionId);
                }, 1000);
            }
            else
            {
                RefreshEnergy(functionId);
            }
        }

        private void RefreshEnergyInfo(int functionId)
        {
            GMiniGameMainConfig miniGameMainConfig = GMiniGameMainConfig.getG(functionId);
            // Below the max, both the countdown and the count are updated; at or above it, only
            // the count is updated, and that shows MAX.
            if (hme.hbag.getContainer().getItemNum(miniGameMainConfig.energyItemId) < miniGameMainConfig.energyAutoMax)
            {
                RefreshEnergyTurnTime(_curEnergyTime);
                RefreshEnergy(functionId);
            }
            else
            {
                RefreshEnergy(functionId);
            }
        }

        private void RefreshEnergyTurnTime(long time)
        {
            // Negative times clamp to 0, so an overdue recovery shows zero instead of a negative
            // time.
            if (time <= 0)
                time = 0;
            _energyTimeSB.Clear();
            _energyTimeSB.Append(TimeUtils.getDayOrTimeStringByMillis2(time, false, true));

            //剩余时间
            string value = _energyTimeSB.ToString();
            _energyText.setString(value);
        }
    }

    /// <summary>
    /// 资源数据
    /// </summary>
    public class ResourceColumnData
    {
        /// <summary>
        /// 随机数
        /// 可用于按照时间先后顺序获取资源
        /// </summary>
        public int hashCode;

        /// <summary>
        /// 资源id
        /// </summary>
        public int id;

        /// <summary>
        /// 资源类型
        /// </summary>
        public ResourceColumnType ResourceColumnType;

        /// <summary>
        /// 资源UI管理工具
        /// </summary>
        public ResourceColumnItemTool itemTool;

        /// <summary>
        /// 当前资源数量
        /// 用于数值变化动画
        /// 当需要数值变化时 此值表示上一个资源数量
        /// 当不需要数值变化时 此值表示当前资源数量
        /// </summary>
        public long curNumber;

        /// <summary>
        /// 调用来源功能模块Id
        /// 用于获取特殊的资源 如 miniGameId 可以获取金币数量top图标的资源 上传传入 itemId 会获取 miniGamCost 消耗图标
        /// </summary>
        public int functionId;
    }
}
