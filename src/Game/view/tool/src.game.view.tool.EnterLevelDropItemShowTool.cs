/*
 * Fills a fixed set of level-entry drop slots with treasure-hunt and configured drop items, then
 * shows each slot's item cap with an animated count and a first-win double badge. Init rebuilds
 * the shared _dropItemDatas list, treasure hunts first and then configs by descending priority. It
 * shows one slot per entry, hides the rest and shrinks _count to the entry count.
 * RefreshDropItemLimit picks each entry's cap for a rate and sets its isDouble flag, which
 * HasDropItemDouble, PlayAnimation and SetNoCardOutline then read. The per-slot methods index
 * _dropItemDatas up to _count, so Init must run before them, while GetDropItemDatas reads configs
 * alone and touches no slot state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DG.Tweening;
using ShineEngine;
using UnityEngine;

namespace src.game.view.tool
{
    /// <summary>
    /// 掉落物品显示工具(公共)
    /// </summary>
    public class EnterLevelDropItemShowTool
    {
        /// <summary>
        /// Holds one entry per shown slot; besides the config values it keeps the last animated
        /// count, so each new tween starts from what the slot showed before.
        /// </summary>
        private class DropItemData
        {
            /// <summary>
            /// 功能id
            /// </summary>
            public int id;

            /// <summary>
            /// 掉落物品 icon
            /// </summary>
            public string icon;

            /// <summary>
            /// 掉落物品 上限
            /// </summary>
            public int[] itemLimit;

            /// <summary>
            /// 首通双倍倍数
            /// </summary>
            public float firstWinPointsRate;

            /// <summary>
            /// 首通双倍
            /// </summary>
            public bool isDouble;

            /// <summary>
            /// Last value the tween wrote; it starts at 0, so the first animation counts up from
            /// zero and later ones from the previous result.
            /// </summary>
            private int _curValue;

            private int _endValue;

            /// <summary>
            /// Reused for every text update, so tween steps don't each build a new StringBuilder.
            /// </summary>
            private StringBuilder _sb = new StringBuilder();

            /// <summary>
            /// Running tween, set back to null by the OnKill handler once it is killed.
            /// </summary>
            private Tweener _tweener;

            /// <summary>
            /// Tweens the displayed count to endValue over 0.3 seconds and pushes each step's text
            /// through tweenrCallback.
            /// </summary>
            public void SetTextValueAni(int endValue, Action<string> tweenrCallback, Action<string> callback)
            {
                _endValue = endValue;
                // Killing a still-playing tween first stops two tweens from writing the same text
                // field.
                if (_tweener != null && _tweener.IsPlaying())
                {
                    _tweener.Kill();
                }

                // The getter/setter pair drive the int _curValue, so going from 10 to 23 the
                // setter receives whole numbers in between and writes each one as text.
                _tweener = DOTween.To(() =>
                {
                    return _curValue;
                }, x =>
                {
                    _sb.Clear();
                    _curValue = x;
                    _sb.Append(Math.Round((float)_curValue, 1));
                    tweenrCallback.Invoke(_sb.ToString());
                }, _endValue, 0.3f).OnComplete(() =>
                {
                    // On completion the text is set to _endValue itself, so the field ends on the
                    // target.
                    _sb.Clear();
                    _sb.Append(_endValue);
                    tweenrCallback.Invoke(_sb.ToString());
                }).OnKill(() => { _tweener = null; });
            }
        }

        /// <summary>
        /// 固定个数取值
        /// </summary>
        private int _count;

        /// <summary>
        /// UI slots supplied by the caller; slot i shows _dropItemDatas[i].
        /// </summary>
        private List<UIElement_enterLevelDropItem> _items;

        private List<DropItemData> _dropItemDatas;

        /// <summary>
        /// _count starts at the slot count, and until Init fills _dropItemDatas the per-slot
        /// methods have no entries to index.
        /// </summary>
        public EnterLevelDropItemShowTool(List<UIElement_enterLevelDropItem> items)
        {
            _count = items.Count;
            _items = items;
            _dropItemDatas = new List<DropItemData>();
        }

        public void Init()
        {
            _dropItemDatas.Clear();
            // Resets _count because an earlier InitDropItem may have shrunk it to a previous entry
            // count.
            _count = _items.Count;
            // Order matters: treasure hunts go in first and take the leading slots, config items
            // only fill what is left, and InitDropItem then binds the result to slots.
            InitTreasureHunt();
            InitDropItemConfigs();
            InitDropItem();
        }

        //接入活动要打开对应的入口
        public bool RefreshShowByActivity(int activity)
        {
            // With no entries, or after Dispose, this returns false and no rebuild happens.
            if (_dropItemDatas == null || _dropItemDatas.Count == 0) return false;

            var activityData = GActivityConfig.getG(activity);

            // Matched against entry ids: treasure-hunt entries use the treasure-hunt activity id,
            // config entries the config id.
            int functionId = activityData.functionID;
            bool check = false;
            for (int i = 0; i < _dropItemDatas.Count; i++)
            {
                if (functionId == _dropItemDatas[i].id)
                {
                    check = true;
                    break;
                }
            }

            if (check)
            {
                // A full Init rebuilds every slot, since the list of entries that qualify may have
                // changed.
                Init();
            }

            return check;
        }

        /// <summary>
        /// 寻宝活动
        /// </summary>
        private void InitTreasureHunt()
        {
            // A treasure hunt adds an entry only when the player can join it, passes the
            // activity-group check when a group id exists, has a task whose first arg is 173 or
            // 189, has the final reward unclaimed and the first-pass flag set.
            GActivityTreasureHuntConfig.getGDic().forEachValue(treasureHuntConfig =>
            {
                int activity = treasureHuntConfig.id;
                if (!HGameC.player.treasureHunt2.canJoin(activity)) return;
                var actGroupId = GActivityConfig.getIDByFunctionID(activity);
                if (actGroupId > 0)
                {
                    if (!HGameC.player.hactivity.checkCanJoinActivityForHasJoin(actGroupId, false,
                            true, false)) return;
                }

                TaskConfig config = TaskConfig.get(treasureHuntConfig.taskId);
                if (config.args[0] != 173 && config.args[0] != 189)
                {
                    return;
                }

                //最终奖励没领 & 获得过首通 
                if (!HGameC.player.treasureHunt2.CheckFinishAllReward(activity)
                    && HGameC.player.hrole.getHPartData().isFirstPass)
                {
                    // The global cap array is shared, so it is cloned before doubling; e.g. [10,
                    // 20] becomes [20, 40] and the global keeps [10, 20].
                    var _limit = GGlobal.treasureHuntItemLimit;
                    //查资源buff，采集加倍
                    if (HGameC.player.treasureHunt2.CheckHasDoubleBuff(activity))
                    {
                        _limit = (int[])GGlobal.treasureHuntItemLimit.Clone();
                        for (int j = 0; j < _limit.Length; j++)
                        {
                            _limit[j] *= 2;
                        }
                    }

                    // A rate of 1 means these entries never get the double badge, which needs a
                    // rate above 1; entries past the slot count are never shown because
                    // InitDropItem stops at _count.
                    AddDropItemData(activity, GGlobal.treasureHuntIcon, _limit, 1);
                }
            });
        }

        /// <summary>
        /// 查询道具配置
        /// </summary>
        private void InitDropItemConfigs()
        {
            // Returns early when treasure hunts have already filled every slot.
            if (_dropItemDatas.Count >= _count) return;

            var gMap = GLevelDropItemConfig.getGDic();
            List<GLevelDropItemConfig> configs = new List<GLevelDropItemConfig>();
            gMap.forEachValue(value => { configs.Add(value); });

            // Sorts by descending priority: a config with priority 5 is tried before one with 3.
            configs.Sort((a, b) => b.priority.CompareTo(a.priority));
            for (int i = 0; i < configs.Count; i++)
            {
                GLevelDropItemConfig config = configs[i];

                if (HGameC.player.collectExchange.CheckDropItemFunctionIsOpen(config.id))
                {
                    int[] dropAddPercents = null;
                    int[] itemLimit = null;
                    int[][] bonusIds = null;
                    // itemLimit is the per-rate cap array that RefreshDropItemLimit later indexes.
                    LevelDropItemUtil.GetLevelDropItem(config.id, out dropAddPercents, out itemLimit, out bonusIds);

                    string icon = HGameC.player.collectExchange.getItemIcon(config.id);

                    AddDropItemData(config.id, icon, itemLimit, config.firstWinPointsRate);
                }

                // Checked after every config, so filling stops exactly at the slot count.
                if (_dropItemDatas.Count >= _count)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Slot i shows entry i's icon at size 160; slots without an entry are hidden.
        /// </summary>
        private void InitDropItem()
        {
            var dataCount = _dropItemDatas.Count;

            for (int i = 0; i < _count; i++)
            {
                var item = _items[i];
                if (i < dataCount)
                {
                    item.setActive(true);
                    var data = _dropItemDatas[i];
                    GViewUtils.SetImageItem(item.Image_icon.imageLoader, 160f, true);
                    item.Image_icon.load(data.icon);
                }
                else
                {
                    item.setActive(false);
                }
            }

            if (_count > dataCount)
            {
                // Init restores _count to the slot count first. The loops below index
                // _dropItemDatas[i] up to _count, so they rely on it never exceeding the data
                // count.
                _count = dataCount;
            }
        }

        private void AddDropItemData(int id, string icon, int[] itemLimit, float firstWinPointsRate)
        {
            DropItemData data = new DropItemData();
            data.id = id;
            data.icon = icon;
            data.itemLimit = itemLimit;
            data.firstWinPointsRate = firstWinPointsRate;

            _dropItemDatas.Add(data);
        }

        /// <summary>
        /// rate is a 1-based index into each entry's itemLimit, and a rate past the array's end
        /// leaves the cap at 0, which hides the slot; e.g. [10, 20] gives 20 at rate 2 and 0 at
        /// rate 3.
        /// </summary>
        public void RefreshDropItemLimit(int rate, bool firstPass = false)
        {
            var tempFirstPass = firstPass;
            for (int i = 0; i < _count; i++)
            {
                var item = _items[i];
                var data = _dropItemDatas[i];

                int itemLimit = 0;
                if (rate <= data.itemLimit.Length)
                {
                    itemLimit = data.itemLimit[rate - 1];
                }

                if (itemLimit <= 0)
                {
                    item.setActive(false);
                }
                else
                {
                    item.setActive(true);
                    int endValue = itemLimit;
                    // isDouble is recalculated on every refresh, so a later call with firstPass
                    // false clears the badge.
                    data.isDouble = tempFirstPass && data.firstWinPointsRate > 1;
                    item.Image_double.setActive(data.isDouble);
                    if (data.isDouble)
                    {
                        // Rounds up: a cap of 15 at rate 1.5 gives 22.5, shown as 23.
                        endValue = (int)Math.Ceiling(itemLimit * data.firstWinPointsRate);
                        GViewUtils.SetImageItem(item.Image_double.imageLoader, 56f, true);
                        item.Image_double.load(GGlobal.firstWinPointsDoubledImage);
                    }

                    data.SetTextValueAni(endValue, (tempValue) => { item.Text_value.setString(tempValue); },
                        (tempEndValue) => { item.Text_value.setString(tempEndValue); });
                }
            }
        }

        /// <summary>
        /// The length guard keeps this in range even if _count is larger than the entry list.
        /// </summary>
        public bool HasDropItemDouble()
        {
            for (int i = 0; i < _count; i++)
            {
                if (_dropItemDatas.Count > i && _dropItemDatas[i].isDouble)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Pulses each double slot's badge up to scale over 0.3 seconds, then back to 1 over 0.3
        /// seconds; RootMaxWins pulses too unless singleDoubleImage is set.
        /// </summary>
        public void PlayAnimation(float scale, bool singleDoubleImage)
        {
            for (int i = 0; i < _count; i++)
            {
                var item = _items[i];
                if (_dropItemDatas[i].isDouble)
                {
                    item.Image_double.transform.DOScale(Vector3.one * scale, 0.3f).OnComplete(() =>
                    {
                        item.Image_double.transform.DOScale(Vector3.one, 0.3f);
                    });
                    if (!singleDoubleImage)
                    {
                        item.RootMaxWins.transform.DOScale(Vector3.one * scale, 0.3f).OnComplete(() =>
                        {
                            item.RootMaxWins.transform.DOScale(Vector3.one, 0.3f);
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Only double slots whose badge carries a NoCardOutline are changed, switched on with (8,
        /// 4.4) or off with (0, 0).
        /// </summary>
        public void SetNoCardOutline(bool enable)
        {
            for (int i = 0; i < _count; i++)
            {
                var item = _items[i];
                if (_dropItemDatas[i].isDouble)
                {
                    NoCardOutline cardOutline = item.Image_double.gameObject.GetComponent<NoCardOutline>();
                    if (cardOutline != null)
                    {
                        if (enable)
                        {
                            cardOutline.Refresh(8, 4.4f);
                        }
                        else
                        {
                            cardOutline.Refresh(0, 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Independent of slot state: returns up to limitCount open configs with a first-win rate
        /// above 1, highest priority first, carrying only icon and rate.
        /// </summary>
        public List<EnterLevelDropItemData> GetDropItemDatas(int limitCount = 4)
        {
            var gMap = GLevelDropItemConfig.getGDic();
            List<GLevelDropItemConfig> configs = new List<GLevelDropItemConfig>();
            gMap.forEachValue(value => { configs.Add(value); });

            configs.Sort((a, b) => b.priority.CompareTo(a.priority));

            List<EnterLevelDropItemData> list = new List<EnterLevelDropItemData>();
            for (int i = 0; i < configs.Count; i++)
            {
                GLevelDropItemConfig config = configs[i];

                if (HGameC.player.collectExchange.CheckDropItemFunctionIsOpen(config.id) &&
                    config.firstWinPointsRate > 1)
                {
                    int[] dropAddPercents = null;
                    int[] itemLimit = null;
                    int[][] bonusIds = null;
                    LevelDropItemUtil.GetLevelDropItem(config.id, out dropAddPercents, out itemLimit, out bonusIds);

                    string icon = HGameC.player.collectExchange.getItemIcon(config.id);

                    EnterLevelDropItemData data = new EnterLevelDropItemData();
                    data.icon = icon;
                    data.firstWinPointsRate = config.firstWinPointsRate;
                    list.Add(data);
                }

                if (list.Count >= limitCount)
                {
                    break;
                }
            }

            return list;
        }

        /// <summary>
        /// After this RefreshShowByActivity returns false, while the other methods would
        /// dereference the nulled lists.
        /// </summary>
        public void Dispose()
        {
            _items = null;
            _dropItemDatas = null;
        }
    }
}
