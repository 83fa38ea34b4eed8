/*
 * Builds and drives the views of the whole dig-maze grid. The constructor clones one cell prefab
 * and one cover prefab per grid position and stores each ExcavateMazeItem both in an [x, y] array
 * for position lookups and in a flat list for batch work. Batch animations go through
 * SitchItemAction and SwitchItemPropAction, which start one per-cell action per entry, stagger
 * them by a fixed interval and fire the caller's callback once every cell has reported back. Reset
 * and ResetAnim reload every cell's data from the server through ExcavateMazeControl, and Dispose
 * tears down the cells and the control singleton.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    /// <summary>
    /// 挖宝每一个格子的表现
    /// </summary>
    public class ExcavateMazeItemView
    {
        /// <summary>
        /// ItemAction handles the batch values and ItemPropAction the prop values; a value missing
        /// from the switch that receives it starts nothing.
        /// </summary>
        public enum ExcavateItemAction
        {
            Normal,
            PlayOpenAnim,
            HidePhy,
            ShowPhy,
            ResetAnim,
            PlayResetEffectAnim,
            PlayResetOpenAnim,
            AddChainLock,
            RemoveChainLock,
            FlyToBlackHole,
            FlyToBlackHoleEnd,
            PlayPropSkillAnim,
            PlayPropSkillBarrierAnim,
            PlayPropSkillLockAnim,
            PlayNormal,
            SetArrow
        }
        public HPlayer hme = HGameC.player;

        /// <summary>
        /// Grid size is read from the control once, when this view is created; later changes there
        /// are not picked up.
        /// </summary>
        public int xMax = Singleton<ExcavateMazeControl>.Instance.xMax;

        public int yMax = Singleton<ExcavateMazeControl>.Instance.yMax;

        // 功能Id
        private int functionId;

        private SList<ExcavateMazeItem> excavateItemList;

        /// <summary>
        /// Indexed [x, y]; excavateItemList holds the same items in row order.
        /// </summary>
        private ExcavateMazeItem[,] excavateItems;


        public ExcavateMazeItemView(GameObject item, GameObject parent, GameObject coverItem, GameObject coverParent)
        {
            // num gives each cell a row-major index: with xMax = 5, cell (2, 1) gets 1 * 5 + 2 =
            // 7.
            int num = 0;
            excavateItemList = new SList<ExcavateMazeItem>();
            excavateItems = new ExcavateMazeItem[xMax, yMax];
            for (int i = 0; i < yMax; i++)
            {
                for (int j = 0; j < xMax; j++)
                {
                    // Each cell gets its own clone of the item prefab and of the cover prefab,
                    // placed under different parents.
                    var gameObject = UnityEngine.Object.Instantiate(item, parent.transform);
                    var gameObject2 = UnityEngine.Object.Instantiate(coverItem, coverParent.transform);
                    excavateItems[j, i] = CreateItem(gameObject.transform, num, j, i, gameObject2.transform);
                    excavateItemList.add(excavateItems[j, i]);
                    num++;
                }
            }
            // Half a second after creation every cell runs AllItemFinishAfter.
            HGameUI.excavateMaze.SetTimeOut(() =>
            {
                for (int i = 0; i < excavateItemList.Count; i++)
                {
                    excavateItemList[i].AllItemFinishAfter();
                }
            }, 500);
        }

        //播放开始动画
        public void PlayAnim(Action cb = null)
        {
            // Plays the opening animation on every cell at once and calls cb after the last one
            // finishes.
            SitchItemAction(excavateItemList.toNatureList(), ExcavateItemAction.PlayOpenAnim, cb);
        }

        //遮挡格子播放挖掘动画
        public void ChangeItem(int x, int y, Action cb = null)
        {
            // x and y index the array directly, so they must lie inside the grid.
            var item = excavateItems[x, y];
            if (item == null)
            {
                cb?.Invoke();
                return;
            }
            // HidePhy runs and the dig spine moves to the cell; the effect starts after 300 ms.
            // When the "wabao" animation ends the reward is shown and animated, then cb runs and
            // the effect is switched off.
            item.HidePhy();
            HGameUI.excavateMaze.SetExcavateSpine(true, item.element.transform.position);
            HGameUI.excavateMaze.SetTimeOut(() =>
            {
                item.SetSpineEffect(true);
            }, 300);
            HGameUI.excavateMaze.ExcavateSpineAnim("wabao", false, 0, () =>
            {
                item.ShowReward(() =>
                {
                    item.ShowRewardAnim(() =>
                    {
                        cb?.Invoke();
                        item.SetSpineEffect(false);
                    });
                });
            });
        }

        //播放挖掘动画
        public void PlayExcavateSpine(int x, int y, Action cb = null)
        {
            var item = excavateItems[x, y];
            if (item == null)
            {
                cb?.Invoke();
                return;
            }
            item.HidePhy();
            HGameUI.excavateMaze.SetExcavateSpine(true, item.element.transform.position);
            // Unlike ChangeItem, the effect starts at once and no reward is shown; cb runs as soon
            // as the spine ends.
            item.SetSpineEffect(true);
            HGameUI.excavateMaze.ExcavateSpineAnim("wabao", false, 0, () =>
            {
                item.SetSpineEffect(false);
                cb?.Invoke();
            });
        }

        //开门动画
        public void PlayOpenDoorAnim(int x, int y, Action cb = null)
        {
            // x and y are unused: the door and key cells come from the positions OnClickDoor
            // stored in the control.
            var doorPos = Singleton<ExcavateMazeControl>.Instance.GetDoorPos();
            var doorItem = excavateItems[doorPos.key, doorPos.value];
            var keyPos = Singleton<ExcavateMazeControl>.Instance.GetKeyPos();
            var keyItem = excavateItems[keyPos.key, keyPos.value];
            // Both items move under the upper game layer so the flying key draws above the grid,
            // and the key turns to the door's key-slot rotation over 1 second while it flies.
            doorItem.element.item.transform.SetParent(HGameUI.excavateMaze.Model.gameRootUpLayer.transform);
            keyItem.element.item.transform.SetParent(HGameUI.excavateMaze.Model.gameRootUpLayer.transform);
            keyItem.element.item.transform.DORotateQuaternion(doorItem.element.keyPos.transform.rotation, 1);
            keyItem.FlyKey(doorItem.element.keyPos.transform.position, keyItem.element.item.transform, 1, () =>
            {
                // The key is hidden and returned to its own cell parent with zeroed position and
                // rotation before the door effect plays, after which the whole board resets.
                keyItem.element.item.setActive(false);
                keyItem.element.item.transform.SetParent(keyItem.element.itemParent.transform);
                keyItem.element.item.transform.anchoredPosition = Vector2.zero;
                keyItem.element.item.transform.rotation = Quaternion.Euler(Vector3.zero);
                doorItem.OpenDoorEffect(() =>
                {
                    ResetAnim(cb);
                });
            });
        }

        /// <summary>
        /// Starts actionType on the view of each listed cell, delaying the i-th by i * interval
        /// (interval 0.2 over 3 cells gives 0, 0.2, 0.4). cb fires once, when every item has called
        /// back; a null or empty list calls it at once.
        /// </summary>
        public void SitchItemAction(List<ExcavateMazeItemData> list, ExcavateItemAction actionType, Action cb = null, float interval = 0, object arg = null)
        {
            int count = 0;
            Action onItemBack = () =>
            {
                count++;
                if (count >= list.Count)
                {
                    cb?.Invoke();
                }
            };
            if (list == null)
            {
                cb?.Invoke();
                return;
            }
            if (list.Count > 0)
            {
                float curInterval = 0;
                for (int i = 0; i < list.Count; i++)
                {
                    // Cells are matched to views by grid position, not by list order.
                    ExcavateMazeItem item = GetItemByPos(list[i].x, list[i].y);
                    ItemAction(item, actionType, onItemBack, curInterval, arg);
                    curInterval += interval;
                }
            }
            else
            {
                cb?.Invoke();
            }
        }

        /// <summary>
        /// Same counting and staggering as the data-list overload, for views already in hand.
        /// </summary>
        public void SitchItemAction(List<ExcavateMazeItem> list, ExcavateItemAction actionType, Action cb = null, float interval = 0, object arg = null)
        {
            int count = 0;
            Action onItemBack = () =>
            {
                count++;
                if (count >= list.Count)
                {
                    cb?.Invoke();
                }
            };
            if (list.Count > 0)
            {
                float curInterval = 0;
                for (int i = 0; i < list.Count; i++)
                {
                    var item = list[i];
                    ItemAction(item, actionType, onItemBack, curInterval, arg);
                    curInterval += interval;
                }
            }
            else
            {
                cb?.Invoke();
            }
        }

        /// <summary>主要用于，1列批量式道具效果1-1 非列式性道具1-2，2-2(通过矩阵换算位置，原理通行) 2-1性道具 </summary>
        public void SwitchItemPropAction(List<ExcavateMazeItemData> list, int propId, Action cb = null, float interval = 0)
        {
            int count = 0;
            Action onItemBack = () =>
            {
                count++;
                if (count >= list.Count)
                {
                    cb?.Invoke();
                }
            };
            //串联
            if (list.Count > 0)
            {
                float curInterval = 0;
                for (int i = 0; i < list.Count; i++)
                {
                    ExcavatePropAction(list[i], propId, curInterval, onItemBack);
                    curInterval += interval;
                }
            }
            else
            {
                cb?.Invoke();
            }
        }

        public void ExcavatePropAction(ExcavateMazeItemData data, int propId, float curInterval, Action cb = null)
        {
            // Position and prop id are captured for the callback, which sends this cell's prop
            // request to the control when the item's animation invokes it; cb goes to the item as
            // its finish action.
            var item = GetItemByPos(data.x, data.y);
            int ox = data.x;
            int oy = data.y;
            // 先播放动画
            ExcavateItemAction type = GetPropActionType(data);
            int id = propId;
            Singleton<ExcavateMazeControl>.Instance.TestLog("ItemPropAction actionType:" + type.ToString() + "; propId:" + propId.ToString() + ", " + data.ToString());
            ItemPropAction(item, type, () =>
            {
                Singleton<ExcavateMazeControl>.Instance.PropExcavateMaze(ox, oy, data.serverGridData, id);
            }, cb, curInterval);
        }

        //当有道具动作时判断针对该格子的动画是什么类型
        private ExcavateMazeItemView.ExcavateItemAction GetPropActionType(ExcavateMazeItemData data)
        {
            // A lock takes priority over the cell state; any state other than Normal or Barrier
            // falls back to PlayNormal.
            if (data.isLock)
            {
                return ExcavateItemAction.PlayPropSkillLockAnim;
            }
            else if (data.state == ExcavateMazeItemState.Normal)
            {
                return ExcavateItemAction.PlayPropSkillAnim;
            }
            else if (data.state == ExcavateMazeItemState.Barrier)
            {
                return ExcavateItemAction.PlayPropSkillBarrierAnim;
            }
            return ExcavateItemAction.Normal;
        }

        private void ItemPropAction(ExcavateMazeItem item, ExcavateItemAction actionType, Action cb, Action finishAction, float curInterval)
        {
            switch (actionType)
            {
                case ExcavateItemAction.PlayPropSkillAnim:
                    {
                        item.PlayPropSkillAnim(curInterval, cb, finishAction);
                        break;
                    }
                case ExcavateItemAction.PlayPropSkillBarrierAnim:
                    {
                        item.PlayPropSkillBarrierAnim(curInterval, cb, finishAction);
                        break;
                    }
                case ExcavateItemAction.PlayPropSkillLockAnim:
                    {
                        item.PlayPropSkillLockAnim(curInterval, cb, finishAction);
                        break;
                    }
                case ExcavateItemAction.Normal:
                    {
                        item.PlayNormal(curInterval, cb, finishAction);
                        break;
                    }
            }
        }

        /// <summary>
        /// arg is unboxed to int for AddChainLock and to bool for SetArrow, and passed through
        /// unchanged for the black-hole moves. A type not handled here starts nothing and never
        /// calls cb, so a batch waiting on it never completes.
        /// </summary>
        private void ItemAction(ExcavateMazeItem item, ExcavateItemAction actionType, Action cb, float curInterval, object arg = null)
        {
            switch (actionType)
            {
                case ExcavateItemAction.PlayOpenAnim:
                    {
                        item.PlayOpenAnim(curInterval, cb);
                        break;
                    }
                case ExcavateItemAction.ResetAnim:
                    {
                        item.ResetAnim(curInterval, cb);
                        break;
                    }
                case ExcavateItemAction.HidePhy:
                    {
                        item.HidePhy(cb, curInterval);
                        break;
                    }
                case ExcavateItemAction.ShowPhy:
                    {
                        item.ShowPhy(cb, curInterval);
                        break;
                    }
                case ExcavateItemAction.PlayResetEffectAnim:
                    {
                        item.PlayResetEffectAnim(curInterval, cb);
                        break;
                    }
                case ExcavateItemAction.PlayResetOpenAnim:
                    {
                        item.PlayResetOpenAnim(curInterval, cb);
                        break;
                    }
                case ExcavateItemAction.AddChainLock:
                    {
                        int gonna = (int)arg;
                        item.AddChainLock(curInterval, gonna, cb);
                        break;
                    }
                case ExcavateItemAction.RemoveChainLock:
                    {
                        item.RemoveChainLock(curInterval, cb);
                        break;
                    }
                case ExcavateItemAction.FlyToBlackHole:
                    {
                        item.FlyToBlackHole(curInterval, cb, arg);
                        break;
                    }
                case ExcavateItemAction.FlyToBlackHoleEnd:
                    {
                        item.FlyToBlackHoleEnd(curInterval, cb, arg);
                        break;
                    }
                case ExcavateItemAction.SetArrow:
                    {
                        bool isShow = (bool)arg;
                        item.SetArrow(curInterval, isShow, cb);
                        break;
                    }
            }
        }

        //重置动画
        public void ResetAnim(Action cb = null)
        {
            // Every cell collapses first; only after the last one finishes is all data reloaded
            // and refreshed, then the opening animation plays and cb runs at its end.
            var list = excavateItemList.toNatureList();
            //收起
            SitchItemAction(list, ExcavateItemAction.PlayResetEffectAnim,
                () =>
                {
                    //重置数据
                    Reset();
                    //动画打开
                    SitchItemAction(list, ExcavateItemAction.PlayResetOpenAnim, cb);
                }
            );
        }

        //设置箭头
        public void SetArrow(List<ExcavateMazeItemData> list, float interval = 0, Action cb = null)
        {
            // Shows arrows on the listed cells, keeps them for 1000 ms, then hides them with the
            // same stagger; cb runs after the hide pass completes.
            SitchItemAction(list, ExcavateItemAction.SetArrow, () =>
            {
                HGameUI.excavateMaze.SetTimeOut(() =>
                {
                    SitchItemAction(list, ExcavateItemAction.SetArrow, cb, interval, false);
                }, 1000);
            }, interval, true);
        }

        /// <summary>
        /// Both clones are activated and named after their grid position.
        /// </summary>
        private ExcavateMazeItem CreateItem(Transform tran, int index, int x, int y, Transform coverTran)
        {
            ExcavateMazeItem item = new ExcavateMazeItem(tran, coverTran);
            item.Index = index;
            item.x = x;
            item.y = y;
            tran.gameObject.SetActive(true);
            tran.gameObject.name = string.Format("excavateMazeItem_{0}_{1}", x, y);

            coverTran.gameObject.SetActive(true);
            coverTran.gameObject.name = string.Format("excavateMazeItem_{0}_{1}", x, y);
            return item;
        }

        public void OnEnter(int funcId)
        {
            // Stores the function id that Refresh passes to every cell.
            functionId = funcId;
            Refresh();
        }

        /// <summary>
        /// Each cell reloads its data for functionId, and one second later every cell runs
        /// AllItemFinishAfter.
        /// </summary>
        public void Refresh()
        {
            for (int i = 0; i < yMax; i++)
            {
                for (int j = 0; j < xMax; j++)
                {
                    excavateItems[j, i].SetData(functionId);
                }
            }
            HGameUI.excavateMaze.SetTimeOut(() =>
            {
                for (int i = 0; i < excavateItemList.Count; i++)
                {
                    excavateItemList[i].AllItemFinishAfter();
                }
            }, 1000);
        }

        //重置数据
        public void Reset()
        {
            // The control reloads from the server first so that Refresh reads the new data.
            Singleton<ExcavateMazeControl>.Instance.ResetAllDataByServer();
            Refresh();
        }

        public ExcavateMazeItem GetItemByPos(int x, int y)
        {
            // Returns null when x >= xMax or y >= yMax.
            if (x < xMax && y < yMax)
            {
                return excavateItems[x, y];
            }
            return null;
        }

        public void Dispose()
        {
            // Disposes each cell, drops both collections and disposes the control singleton; the
            // grid cannot be used after this.
            if (excavateItemList != null && excavateItemList.Count > 0)
            {
                for (int i = 0; i < excavateItemList.Count; i++)
                {
                    if (excavateItemList[i] != null)
                    {
                        excavateItemList[i].Dispose();
                    }
                }
            }
            excavateItemList.clear();
            excavateItemList = null;
            excavateItems = null;
            Singleton<ExcavateMazeControl>.Instance.Dispose();
        }
    }

}
