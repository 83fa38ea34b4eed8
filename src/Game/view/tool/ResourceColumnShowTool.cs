/*
 * Shows a column of resource counters in a UI container and keeps them current. The counters cover
 * currencies, items, item stuff types, rank scores, treasure progress, board-game hand cards and
 * anniversary values. Each Add method creates an entry and returns an int hash code, which callers
 * then use as the handle for every other call. The constructor clears the container and subscribes
 * to four player events, and the handlers re-read values for matching entries. DelayRefresh marks
 * entries so the handlers skip them until RefreshNumberAnimation tweens them, DelaySetOver snaps
 * them, or the timeout fires. Dispose removes the listeners and kills the tweens.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using UnityEngine;

namespace src.game.view.tool
{
    /// <summary>
    /// 通用资源展示列
    /// </summary>
    public class ResourceColumnShowTool
    {
        /// <summary>
        /// Player captured when the tool is constructed; all value reads and listener registrations
        /// go through this reference.
        /// </summary>
        protected HPlayer hme = HGameC.player;
        /// <summary>
        /// Wraps the container GameObject; its Root is the parent for entries, and its two item
        /// templates are cloned by CreateResourceItem.
        /// </summary>
        private UIElement_commonResourceColumn commonResourceColumn;
        /// <summary>
        /// Entries in the order they were added; every hash-code lookup is a linear scan of this
        /// list.
        /// </summary>
        protected List<ResourceColumnData> resourceItemList;

        /// <summary>
        /// Indexes returned by hme.addListener, kept so Dispose can remove exactly the listeners
        /// this instance registered.
        /// </summary>
        protected List<int> listenerIndexs;
        /// <summary>
        /// 延时刷新相关
        /// </summary>
        private int _delayRefreshTimeIndex;

        /// <summary>
        /// 延时刷新
        /// </summary>
        protected List<int> _delayRefreshHashCode;

        /// <summary>
        /// 资源动画计时器
        /// </summary>
        private List<Tweener> _numberTweeners;

        //====================================================

        public ResourceColumnShowTool(GameObject go)
        {
            // The wrapper must be initialised before Root or the templates are read below.
            commonResourceColumn = new UIElement_commonResourceColumn();
            commonResourceColumn.init(go);
            // Destroys any children already under Root so that only entries created through
            // AddResource appear; iterates from the last child down to index 0.
            for (int i = commonResourceColumn.Root.transform.childCount - 1; i >= 0; i--)
            {
                UnityEngine.Object.Destroy(commonResourceColumn.Root.transform.GetChild(i).gameObject);
            }
            // All lists are created here and are non-null until Dispose sets resourceItemList to
            // null.
            resourceItemList = new List<ResourceColumnData>();
            listenerIndexs = new List<int>();
            _delayRefreshHashCode = new List<int>();
            _numberTweeners = new List<Tweener>();
            int index;
            // Subscribes handlers for events 7, 70, 668 and 744; each returned index is stored so
            // the listener can be removed in Dispose.
            index = hme.addListener(7, OnEvtRefreshCurrency);
            listenerIndexs.Add(index);
            index = hme.addListener(70, OnEvtRefreshItem);
            listenerIndexs.Add(index);
            index = hme.addListener(668, OnEvtRefreshBoardGameHandCardNum);
            listenerIndexs.Add(index);
            index = hme.addListener(744, OnAnniversaryScore);
            listenerIndexs.Add(index);
        }


        /// <summary>
        /// 延时刷新
        /// </summary>
        public void DelayRefresh()
        {
            // Marks every current entry for deferred refresh; a hash code of 0 is skipped and
            // already-marked codes are not added twice.
            for (int i = 0; i < resourceItemList.Count; i++)
            {
                int hashCode = resourceItemList[i].hashCode;
                if (hashCode != 0 && !_delayRefreshHashCode.Contains(hashCode))
                {
                    _delayRefreshHashCode.Add(hashCode);
                }
            }
            // Every call restarts the timeout, so the forced refresh is measured from the most
            // recent DelayRefresh.
            StartDelayTimeOut();
        }

        /// <summary>
        /// 延时刷新
        /// </summary>
        /// <param name="hashCode"></param>
        public void DelayRefresh(int hashCode)
        {
            // Only hash codes belonging to an entry currently in the list are marked; unknown
            // codes still restart the timeout.
            if (GetResourceByHashCode(hashCode) != null && !_delayRefreshHashCode.Contains(hashCode))
            {
                _delayRefreshHashCode.Add(hashCode);
            }
            StartDelayTimeOut();
        }

        /// <summary>
        /// 延时刷新
        /// </summary>
        /// <param name="hashCodes"></param>
        public void DelayRefresh(List<int> hashCodes)
        {
            // Same rule per element: unknown or already-marked codes are ignored, and the timeout
            // is restarted once after the loop.
            for (int i = 0; i < hashCodes.Count; i++)
            {
                int hashCode = hashCodes[i];
                if (GetResourceByHashCode(hashCode) != null && !_delayRefreshHashCode.Contains(hashCode))
                {
                    _delayRefreshHashCode.Add(hashCode);
                }
            }
            StartDelayTimeOut();
        }

        /// <summary>
        /// 刷新数字动画
        /// </summary>
        /// <param name="hashCode">资源唯一hashCode</param>
        /// <param name="duration">动画时长</param>
        public void RefreshNumberAnimation(int hashCode, float duration = 0.5f)
        {
            // Unknown hash codes do nothing; known ones animate from the last shown value to the
            // current one.
            ResourceColumnData resourceColumnData = GetResourceByHashCode(hashCode);
            if (resourceColumnData != null)
            {
                RefreshNumber(resourceColumnData, duration);
            }
        }

        private void StartDelayTimeOut()
        {
            // Cancels any pending timer before scheduling, so at most one timer from this instance
            // is active.
            ClearDelayTimeOut();
            // When the timer fires, DelaySetOver snaps every still-marked entry to its current
            // value without animation.
            _delayRefreshTimeIndex = TimeDriver.instance.setTimeOut(() =>
            {
                DelaySetOver();
            }, 30000);
        }

        /// <summary>
        /// Returns the first entry with a matching hash code, or null when none matches.
        /// </summary>
        private ResourceColumnData GetResourceByHashCode(int hashCode)
        {
            for (int i = 0; i < resourceItemList.Count; i++)
            {
                ResourceColumnData resourceColumnData = resourceItemList[i];
                if (resourceColumnData.hashCode == hashCode)
                {
                    return resourceColumnData;
                }
            }
            return null;
        }

        /// <summary>
        /// 硬刷新
        /// </summary>
        public void DelaySetOver()
        {
            // With nothing marked it returns at once and does not cancel the timer or the tweens.
            if (_delayRefreshHashCode.Count <= 0)
            {
                return;
            }
            // Still-marked entries are snapped to the current value and unmarked; unmarked entries
            // are left as they are.
            for (int i = 0; i < resourceItemList.Count; i++)
            {
                ResourceColumnData resourceColumnData = resourceItemList[i];
                if (_delayRefreshHashCode.Contains(resourceColumnData.hashCode))
                {
                    RefreshNumber(resourceColumnData);
                    _delayRefreshHashCode.Remove(resourceColumnData.hashCode);
                }
            }
            // An entry keeps its mark until its tween completes, so the loop above has already
            // written its final value; killing the tweens here stops them overwriting it.
            ClearDelayRefresh();
        }

        /// <summary>
        /// Cancels the timer, drops all marks and kills all running number tweens.
        /// </summary>
        private void ClearDelayRefresh()
        {
            ClearDelayTimeOut();
            _delayRefreshHashCode.Clear();
            // Tweens that are already inactive are not killed again; the list is emptied either
            // way.
            for (int i = 0; i < _numberTweeners.Count; i++)
            {
                if (_numberTweeners[i].IsActive())
                {
                    _numberTweeners[i].Kill();
                }
            }
            _numberTweeners.Clear();
        }

        /// <summary>
        /// A zero index is treated as no timer ever scheduled.
        /// </summary>
        private void ClearDelayTimeOut()
        {
            if (_delayRefreshTimeIndex != 0)
            {
                TimeDriver.instance.clearTimeOut(_delayRefreshTimeIndex);
            }
        }

        /// <summary>
        /// 设置资源展示框隐藏/显示
        /// </summary>
        /// <param name="columnType"></param>
        /// <param name="id"></param>
        public void SetResourceActive(ResourceColumnType columnType, int id, bool active)
        {
            // Applies to every entry matching both type and id, not only the first.
            for (int i = 0; i < resourceItemList.Count; i++)
            {
                ResourceColumnData itemColumnData = resourceItemList[i];
                if (itemColumnData.ResourceColumnType == columnType && itemColumnData.id == id)
                {
                    itemColumnData.itemTool.SetActive(active);
                }
            }
        }

        /// <summary>
        /// 设置全部资源隐藏/显示
        /// </summary>
        /// <param name="active"></param>
        public void SetAllResourceActive(bool active)
        {
            for (int i = 0; i < resourceItemList.Count; i++)
            {
                resourceItemList[i].itemTool.SetActive(active);
            }
        }


        /// <summary>
        /// Returns null for an unknown hash code.
        /// </summary>
        public Transform GetResourceIconTransform(int hashCode)
        {
            ResourceColumnData resourceColumnData = GetResourceByHashCode(hashCode);
            if (resourceColumnData != null)
            {
                return resourceColumnData.itemTool.GetIconTransform();
            }
            return null;
        }

        /// <summary>
        /// 显示或隐藏图标右上角的加号
        /// </summary>
        /// <param name="hashCode">唯一标识</param>
        /// <param name="active">显示隐藏</param>
        public void SetImageAddActive(int hashCode, bool active)
        {
            ResourceColumnData resourceColumnData = GetResourceByHashCode(hashCode);
            if (resourceColumnData != null)
            {
                resourceColumnData.itemTool.SetImageAddActive(active);
            }
        }

        /// <summary>
        /// 强行刷新数量
        /// </summary>
        /// <param name="hashCode">唯一标识</param>
        /// <param name="number">数量</param>
        public void ForceSetItemNum(int hashCode, long number)
        {
            // Unknown hash codes are ignored; delay marks are left untouched.
            ResourceColumnData resourceColumnData = GetResourceByHashCode(hashCode);
            if (resourceColumnData != null)
            {
                // Formats with the same digit limit as normal refreshes: 6 for currency id 1, 3
                // otherwise.
                int num = GetIntersNum(resourceColumnData);
                string str = Tripeaks.Framework.Utility.NumberUtil.SimplifyNumberLength(number, num);
                // Storing the forced value as curNumber makes a later RefreshNumberAnimation start
                // counting from it.
                resourceColumnData.curNumber = number;
                resourceColumnData.itemTool.RefreshNumber(str);
            }
        }

        /// <summary>
        /// Unknown hash codes are ignored.
        /// </summary>
        public void SetRedPointActive(int hashCode, bool active)
        {
            ResourceColumnData resourceColumnData = GetResourceByHashCode(hashCode);
            if (resourceColumnData != null)
            {
                resourceColumnData.itemTool.SetRedPointActive(active);
            }
        }

        /// <summary>
        /// 添加货币类型资源显示
        /// </summary>
        /// <param name="currencyType">货币类型</param>
        /// <param name="callBack">回调</param>
        public virtual int AddResourceByCurrencyType(int currencyType, Action callBack = null, int funcId = 0)
        {
            // The currency type is stored as the entry id; an empty icon lets InitItemTool choose
            // the default.
            return AddResource(ResourceColumnType.Currency, currencyType, string.Empty, callBack, funcId);
        }

        /// <summary>
        /// 添加物品显示
        /// </summary>
        public int AddResourceByItemId(int itemId, string icon = "", Action callBack = null)
        {
            return AddResource(ResourceColumnType.ItemId, itemId, icon, callBack);
        }

        /// <summary>
        /// 添加物品stuff显示
        /// </summary>
        public int AddResourceByItemStuffType(int stuffType, string icon = "", Action callBack = null)
        {
            return AddResource(ResourceColumnType.ItemStuff, stuffType, icon, callBack);
        }

        /// <summary>
        /// 添加排行榜积分显示
        /// </summary>
        public int AddRankScore(int id, int functionId, string icon = "", Action callBack = null)
        {
            return AddResource(ResourceColumnType.RankScore, id, icon, callBack, functionId);
        }

        /// <summary>
        /// 添加寻宝积分显示
        /// </summary>
        public int AddTreasureHuntScore(int id, int functionId, string icon = "", Action callBack = null)
        {
            return AddResource(ResourceColumnType.Treasure, id, icon, callBack, functionId);
        }

        public int AddBoardGameHandCardNum(int functionId, string icon = "", Action callBack = null)
        {
            // Board-game entries always use id 0; both their value and their default icon are
            // resolved through functionId.
            return AddResource(ResourceColumnType.BoardGame, 0, icon, callBack, functionId);
        }
        
        public int AddAnniversaryNum(int functionId, int id, string icon = "", Action callBack = null)
        {
            return AddResource(ResourceColumnType.Anniversary, id, icon, callBack, functionId);
        }

        /// <summary>
        /// 添加资源
        /// </summary>
        protected int AddResource(ResourceColumnType resourceColumnType, int id, string icon = "", Action callBack = null, int functionId = 0)
        {
            // The hash code of the new data object becomes the handle that is returned to the
            // caller.
            ResourceColumnData resourceColumnData = new ResourceColumnData();
            resourceColumnData.hashCode = resourceColumnData.GetHashCode();
            resourceColumnData.id = id;
            resourceColumnData.functionId = functionId;
            resourceColumnData.ResourceColumnType = resourceColumnType;
            // The item view is instantiated under Root before the entry is registered.
            resourceColumnData.itemTool = new ResourceColumnItemTool(CreateResourceItem(resourceColumnType, id, functionId));
            // The entry must be in the list before InitItemTool runs, because SetRedPointActive
            // and SetImageAddActive inside it find the entry by hash code.
            resourceItemList.Add(resourceColumnData);
            InitItemTool(resourceColumnData, icon, callBack, functionId);
            return resourceColumnData.hashCode;
        }

        /// <summary>
        /// 初始化资源tool
        /// </summary>
        /// <param name="columnData"></param>
        protected virtual void InitItemTool(ResourceColumnData columnData, string icon = "", Action callBack = null, int funcId = 0)
        {
            //清空红点
            SetRedPointActive(columnData.hashCode, false);
            // Picks the default icon and click callback for each type; an explicitly passed icon
            // or callback is kept.
            switch (columnData.ResourceColumnType)
            {
                case ResourceColumnType.Currency:
                    // The config is read for every currency but used only when no icon was given
                    // and the id is neither 1 nor 10.
                    GCurrencyConfig currencyConfig = GCurrencyConfig.getG(columnData.id);
                    if (string.IsNullOrEmpty(icon))
                    {
                        //金币没有的话，其加入icon
                        if (columnData.id == 1)
                        {
                            icon = TriPeaks.Global.ConstData.PATH_GOLD;
                        }
                        else if (columnData.id == 10)
                        {
                            icon = TriPeaks.Global.ConstData.PATH_CLOVER;
                        }
                        else
                        {
                            icon = currencyConfig.icon;
                        }

                    }
                    // Plus sign: always shown for currency 1; for other currencies with funcId > 0
                    // it follows HasActivityShop, and otherwise it is hidden.
                    if (columnData.id == 1)
                    {
                        SetImageAddActive(columnData.hashCode, true);
                    }
                    else if (funcId > 0)
                    {
                        bool hasShop = HActivityShopUI.HasActivityShop(funcId);
                        SetImageAddActive(columnData.hashCode, hasShop);
                        // When the shop exists and no callback was given, the click opens that
                        // function's activity shop.
                        if (hasShop && callBack == null)
                        {
                            callBack = () =>
                            {
                                HActivityShopUI.ClickShopButton(funcId);
                            };
                        }
                    }
                    else
                    {
                        SetImageAddActive(columnData.hashCode, false);
                    }
                    // Fallbacks: id 1 opens the shop, id 10 opens star details, a currency with
                    // level drop config enters the main level, and any other currency opens the
                    // shop.
                    if (callBack == null)
                    {
                        if (columnData.id == 1)
                        {
                            callBack = NormalCoinBtnCallBack;
                        }
                        else if (columnData.id == 10)
                        {
                            callBack = NormalStarBtnCallBack;
                        }
                        else if (CheckCurrencyLevelDrop(columnData.id))
                        {
                            callBack = NormalJumpEnterLevel;
                        }
                        else
                        {
                            callBack = NormalCoinBtnCallBack;
                        }
                    }
                    break;
                case ResourceColumnType.ItemId:
                    // Items default to their config icon and to entering the main level on click.
                    GItemConfig itemConfig = GItemConfig.getG(columnData.id);
                    if (string.IsNullOrEmpty(icon))
                    {
                        icon = itemConfig.icon;
                    }
                    if (callBack == null)
                    {
                        callBack = NormalJumpEnterLevel;
                    }
                    break;
                // ItemStuff, RankScore and Treasure default to the ticket icon and get no default
                // callback, so callBack can stay null.
                case ResourceColumnType.ItemStuff:
                    if (string.IsNullOrEmpty(icon))
                    {
                        icon = GGlobal.ticketIconPath;
                    }
                    break;
                case ResourceColumnType.RankScore:
                    if (string.IsNullOrEmpty(icon))
                    {
                        icon = GGlobal.ticketIconPath;
                    }
                    break;
                case ResourceColumnType.Treasure:
                    if (string.IsNullOrEmpty(icon))
                    {
                        icon = GGlobal.ticketIconPath;
                    }
                    break;
                case ResourceColumnType.BoardGame:
                    if (string.IsNullOrEmpty(icon))
                    {
                        // The default board-game icon is the icon of the item referenced by the
                        // board-game config for functionId.
                        GBoardGameConfig boardGameConfig = GBoardGameConfig.getG(columnData.functionId);
                        icon = GItemConfig.getG(boardGameConfig.itemId).icon;
                    }
                    break;
                case ResourceColumnType.Anniversary:
                    if (string.IsNullOrEmpty(icon))
                    {
                        GItemConfig id = GItemConfig.getG(columnData.id);
                        if (string.IsNullOrEmpty(icon))
                        {
                            icon = id.icon;
                        }
                    }
                    break;
            }
            // The number is written first, then the icon and the click callback.
            RefreshNumber(columnData);
            columnData.itemTool.RefreshIcon(icon);
            columnData.itemTool.SetClickButtonCallBack(callBack);
        }

        /// <summary>
        /// 刷新数量
        /// </summary>
        /// <param name="columnData"></param>
        private void RefreshNumber(ResourceColumnData columnData)
        {
            // Snaps the label to the current value and records it as curNumber for later
            // animations.
            long number = GetNumber(columnData);
            int num = GetIntersNum(columnData);
            string str = Tripeaks.Framework.Utility.NumberUtil.SimplifyNumberLength(number, num);
            columnData.curNumber = number;
            columnData.itemTool.RefreshNumber(str);
        }

        /// <summary>
        /// 刷新数量动画
        /// </summary>
        private void RefreshNumber(ResourceColumnData columnData, float duration)
        {
            // Example: curNumber 100, current value 250, duration 0.5: the label counts from 100
            // to 250 over 0.5, and curNumber becomes 250 only when the tween completes.
            int intersNum = GetIntersNum(columnData);
            long startValue = columnData.curNumber;
            long endValue = GetNumber(columnData);
            // The getter always returns the captured start value; the setter writes only the label
            // text, formatted with the entry's digit limit.
            Tweener tweener = DOTween.To(
                () => { return startValue; },
                (long x) =>
                {
                    string str = Tripeaks.Framework.Utility.NumberUtil.SimplifyNumberLength(x, intersNum);
                    columnData.itemTool.RefreshNumber(str);
                },
                endValue, duration
            );
            // Tracked so ClearDelayRefresh can kill it if a forced refresh or Dispose comes first.
            _numberTweeners.Add(tweener);
            // On completion it records the final value, forgets the tween and unmarks the entry so
            // event handlers update it again; the timer is cancelled once nothing is left marked.
            tweener.onComplete += () =>
            {
                columnData.curNumber = endValue;
                _numberTweeners.Remove(tweener);
                tweener = null;
                if (_delayRefreshHashCode.Contains(columnData.hashCode))
                {
                    _delayRefreshHashCode.Remove(columnData.hashCode);
                }
                if (_delayRefreshHashCode.Count <= 0)
                {
                    ClearDelayTimeOut();
                }
            };
        }

        private long GetNumber(ResourceColumnData columnData)
        {
            long number;
            switch (columnData.ResourceColumnType)
            {
                case ResourceColumnType.Currency:
                    // Currency value is the role's currency minus store.buyPrePropCost(); e.g. 500
                    // and 120 give 380.
                    number = hme.role.getCurrency(columnData.id) - hme.store.buyPrePropCost();
                    break;
                case ResourceColumnType.ItemId:
                    number = hme.bag.getItemNum(columnData.id);
                    break;
                case ResourceColumnType.ItemStuff:
                    number = hme.hbag.getAllStuffNum(columnData.id);
                    break;
                case ResourceColumnType.RankScore:
                    PlayerSubsectionRankTool rankTool = hme.func.getSubsectionRankTool(columnData.functionId);
                    // A missing rank tool shows 0.
                    number = rankTool == null ? 0 : rankTool.getRankData().value;
                    break;
                case ResourceColumnType.Treasure:
                    number = hme.treasureHunt2.GetProcess(columnData.functionId);
                    break;
                case ResourceColumnType.BoardGame:
                    number = hme.boardGame.GetHandCardNum(columnData.functionId);
                    break;
                case ResourceColumnType.Anniversary:
                    number = hme.anniversary.getCurrentDebris(columnData.functionId);
                    break;
                default:
                    // Types not handled above show 0.
                    number = 0;
                    break;
            }
            return number;
        }

        private int GetIntersNum(ResourceColumnData columnData)
        {
            // Digit limit passed to SimplifyNumberLength: 6 for currency id 1, 3 for all other
            // entries.
            if (columnData.ResourceColumnType == ResourceColumnType.Currency && columnData.id == 1)
            {
                return 6;
            }
            return 3;
        }

        private GameObject CreateResourceItem(ResourceColumnType resourceColumnType, int id, int funcId = 0)
        {
            // Currency id 1 clones the first template, and the plus image and text position are
            // not adjusted here.
            if (resourceColumnType == ResourceColumnType.Currency && id == 1)
            {
                return GameObject.Instantiate(commonResourceColumn.commonResourceColumnItem.gameObject, commonResourceColumn.Root.transform, false);
            }
            GameObject goo = UnityEngine.Object.Instantiate(commonResourceColumn.commonResourceColumnItem2.gameObject, commonResourceColumn.Root.transform, false);
            UIElement_commonResourceColumnItem2 item2UIObject = new UIElement_commonResourceColumnItem2();
            item2UIObject.init(goo);
            // Other entries show the plus image with the number at x 0 when an activity shop
            // exists for funcId; otherwise the plus image is hidden and the number sits at x 13,
            // keeping y.
            if (funcId > 0 && HActivityShopUI.HasActivityShop(funcId))
            {
                item2UIObject.Image_add.setActive(true);
                item2UIObject.Text_num.transform.localPosition = new Vector3(0, item2UIObject.Text_num.transform.localPosition.y);
            }
            else
            {
                item2UIObject.Image_add.setActive(false);
                item2UIObject.Text_num.transform.localPosition = new Vector3(13, item2UIObject.Text_num.transform.localPosition.y);
            }
            return goo;
        }

        /// <summary>
        /// 清除 只是移除显示
        /// </summary>
        public virtual void Clear()
        {
            // Disposes each entry's view and empties the list; listeners, delay marks and the
            // timer stay, so entries can be added again.
            for (int i = 0; i < resourceItemList.Count; i++)
            {
                resourceItemList[i].itemTool.Dispose();
            }
            resourceItemList.Clear();
        }

        private bool CheckCurrencyLevelDrop(int currencyId)
        {
            // Returns true when any function id derived from the currency config has level drop
            // config.
            GCurrencyConfig conf = GCurrencyConfig.getG(currencyId);
            if (conf == null)
            {
                return false;
            }
            else
            {
                List<int> list = null;
                // Activity ids take precedence, and function ids are used only when the activity
                // list is empty; activities without config or with functionID 0 are skipped.
                if (conf.activityIDs.Length != 0)
                {
                    list = new List<int>();
                    for (int i = 0; i < conf.activityIDs.Length; i++)
                    {
                        GActivityConfig activityConfig = GActivityConfig.getG(conf.activityIDs[i]);
                        if (activityConfig != null && activityConfig.functionID != 0)
                        {
                            list.Add(activityConfig.functionID);
                        }
                    }
                }
                else if (conf.functionIDs.Length != 0)
                {
                    list = new List<int>();
                    for (int i = 0; i < conf.functionIDs.Length; i++)
                    {
                        int funId = conf.functionIDs[i];
                        list.Add(funId);
                    }
                }
                // Returns at the first function id that has level drop config.
                if (list != null && list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        GLevelDropItemConfig tempConfig = GLevelDropItemConfig.getG(list[i]);
                        if (tempConfig != null)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private void NormalCoinBtnCallBack()
        {
            hme.hrole.openShop();
        }

        private void NormalStarBtnCallBack()
        {
            HGameUI.starDetail.Open(false);
        }

        private void NormalJumpEnterLevel()
        {
            hme.hrole.enterMainLevel();
        }

        #region 事件
        /// <summary>
        /// 刷新货币
        /// </summary>
        /// <param name="args"></param>
        private void OnEvtRefreshCurrency(object args)
        {
            // A null argument becomes 0, which refreshes every currency entry; otherwise only
            // entries with that currency id are refreshed. Marked entries are skipped.
            int currencyId = args == null ? 0 : (int)args;
            for (int i = 0; i < resourceItemList.Count; i++)
            {
                ResourceColumnData columnData = resourceItemList[i];
                if (_delayRefreshHashCode.Contains(columnData.hashCode))
                {
                    continue;
                }
                if (columnData.ResourceColumnType == ResourceColumnType.Currency)
                {
                    if (currencyId == 0 || currencyId == columnData.id)
                    {
                        RefreshNumber(columnData);
                    }
                }
            }
        }

        /// <summary>
        /// 刷新物品
        /// </summary>
        /// <param name="args"></param>
        private void OnEvtRefreshItem(object args)
        {
            // Item entries refresh on an exact id match; stuff entries refresh when the item's
            // config has type 1 and a secondType equal to the entry id.
            int itemId = (int)args;
            for (int i = 0; i < resourceItemList.Count; i++)
            {
                ResourceColumnData columnData = resourceItemList[i];
                if (_delayRefreshHashCode.Contains(columnData.hashCode))
                {
                    continue;
                }
                if (columnData.ResourceColumnType == ResourceColumnType.ItemId)
                {
                    if (itemId == columnData.id)
                    {
                        RefreshNumber(columnData);
                    }
                }
                else if (columnData.ResourceColumnType == ResourceColumnType.ItemStuff)
                {
                    GItemConfig itemConfig = GItemConfig.getG(itemId);
                    if (itemConfig.type == 1 && itemConfig.secondType == columnData.id)
                    {
                        RefreshNumber(columnData);
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes every unmarked board-game entry, since the event carries no id.
        /// </summary>
        private void OnEvtRefreshBoardGameHandCardNum()
        {
            for (int i = 0; i < resourceItemList.Count; i++)
            {
                ResourceColumnData columnData = resourceItemList[i];
                if (_delayRefreshHashCode.Contains(columnData.hashCode))
                {
                    continue;
                }
                if (columnData.ResourceColumnType == ResourceColumnType.BoardGame)
                {
                    RefreshNumber(columnData);
                }
            }
        }

        /// <summary>
        /// Refreshes every unmarked anniversary entry.
        /// </summary>
        private void OnAnniversaryScore()
        {
            for (int i = 0; i < resourceItemList.Count; i++)
            {
                ResourceColumnData columnData = resourceItemList[i];
                if (_delayRefreshHashCode.Contains(columnData.hashCode))
                {
                    continue;
                }
                if (columnData.ResourceColumnType == ResourceColumnType.Anniversary)
                {
                    RefreshNumber(columnData);
                }
            }
        }
        #endregion

        public virtual void Dispose()
        {
            // Clear must run before resourceItemList is nulled; listeners are removed through the
            // stored indexes.
            Clear();
            ClearDelayRefresh();
            resourceItemList = null;
            for (int i = 0; i < listenerIndexs.Count; i++)
            {
                int index = listenerIndexs[i];
                hme.removeListener(index);
            }
            listenerIndexs.Clear();
            commonResourceColumn = null;
        }
    }

    /// <summary>
    /// Item display whose free-buff state switches between a static text object and a time text.
    /// </summary>
    public class UndoItemShowTool : ItemShowTool
    {

        private UIObject _text;
        private UIText _freeTime;

        public UndoItemShowTool(UIObject text, UIText freeTime)
            : base(true, true)
        {
            _text = text;
            _freeTime = freeTime;
        }

        protected override void refreshBuffDate(bool isBuffDate)
        {
            // While the buff is active, the time text is shown and the other text is hidden;
            // otherwise the reverse.
            if (isBuffDate)
            {
                _text.setActive(false);
                _freeTime.setActive(true);
            }
            else
            {
                _text.setActive(true);
                _freeTime.setActive(false);
            }
        }

        protected override void refreshBuffDateTime(long lastTime)
        {
            // Shows the remaining time as a formatted duration from seconds, truncated to int.
            _freeTime.setString(TimeUtils.getTimeStringBySecond((int)lastTime, false, true));
        }

        protected override void refreshOverDateTime(long lastTime)
        {
            // Shows the converted date-time as HH:mm:ss.
            _freeTime.setString(Tripeaks.Framework.Utility.TimeUtil.ConvertLongToDateTime(lastTime).ToString("HH:mm:ss"));
        }
    }
}
