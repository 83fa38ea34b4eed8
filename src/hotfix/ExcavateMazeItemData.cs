/*
 * Holds the client-side state of one dig-maze grid cell and derives its display state from the
 * server's record for that cell. UpdateServerData fetches the record. ResetData copies it into
 * item and barrier fields, building chain, stone or black-hole barrier objects and marking the
 * cells a chain locks. RefreshState then turns those fields into an ExcavateMazeItemState.
 * IsCanExcavate reads that state when the cell is tapped, shows arrows, tips or currency prompts
 * through the control singleton and UI, and runs its callback only when the dig may go ahead.
 */
using ShineEngine;
using UnityEngine;
using System;
using System.Collections.Generic;

namespace hotfix
{
    /// <summary>
    /// 挖宝每一个格子的数据
    /// </summary>
    public class ExcavateMazeItemData
    {
        /// <summary>
        /// Activity function id used for the server lookup in UpdateServerData and copied into
        /// every barrier object this cell builds.
        /// </summary>
        public int funcId;

        public int Index;
        /// <summary>
        /// Grid column and row of this cell; they key the server lookup, are compared with chain
        /// lock positions and are copied into barrier data.
        /// </summary>
        public int x;
        public int y;

        // 状态
        public ExcavateMazeItemState state;
        /// <summary>
        /// Server record fetched by UpdateServerData; ResetData and its helpers change nothing
        /// while it is null.
        /// </summary>
        public ExcavateMazeGridData serverGridData;

        /// <summary>
        /// View set through SetItemView; IsCanExcavate plays its lock animation, so it must be set
        /// before a locked cell is tapped.
        /// </summary>
        private ExcavateMazeItem itemView;

        //不同类型障碍物
        public ExcavateMazeBarrierChainData ChainData;
        /// <summary>
        /// Each barrier object is rebuilt by ResetBarrierData but inherits the previous object's
        /// actionData, so a refresh does not restart a running barrier animation.
        /// </summary>
        public ExcavateMazeBarrierStoneData StoneData;
        public ExcavateMazeBarrierBlackHoleData BlackHoleData;

        // 物品数据
        public int itemId;
        /// <summary>
        /// Looked up from itemId; RefreshState picks item states from itemConfig.itemType rather
        /// than the itemType field and expects it non-null whenever itemId is above zero.
        /// </summary>
        public GExcavateMazeItemConfig itemConfig;
        public int itemType;

        // 障碍物数据
        public int barrierId;
        /// <summary>
        /// Barrier type from the server; a black-hole type makes RefreshState report Barrier even
        /// when barrierId is zero.
        /// </summary>
        public int brrierType;

        /// <summary>
        /// True while a barrier covers the cell; set in ResetBarrierData and cleared for undug
        /// cells.
        /// </summary>
        public bool isCover;
        /// <summary>
        /// Set on other cells by a chain barrier in ResetBarrierData, with lockCenterX/Y pointing
        /// back at the chain cell; ResetData never clears it.
        /// </summary>
        public bool isLock;
        public int lockCenterX;
        public int lockCenterY;

        /// <summary>
        /// While true, ResetBarrierData leaves every barrier field untouched; ResetData clears it
        /// for undug cells.
        /// </summary>
        public bool isRefresh;
        public bool isBoxReceived;//宝箱是否被领取
        public bool isReceived;//物品是否被领取
        /// <summary>
        /// Copied from the server in ResetData; RefreshState shows an undug cell as Normal whatever
        /// its other fields hold.
        /// </summary>
        public bool isDig;
        public bool isAction;

        public override string ToString()
        {
            // Used in test log lines when a prop action starts.
            return string.Format("({0},{1}) isLock:{2}, isCover:{3}", x, y, isLock.ToString(), isCover.ToString());
        }

        public void SetItemView(ExcavateMazeItem item)
        {
            itemView = item;
        }

        //数据初始化
        public void Init()
        {
            // Only fetches the server record; ResetData and RefreshState still have to run before
            // the fields mean anything.
            UpdateServerData();
        }

        //挖开格子
        public bool IsCanExcavate(Action cb = null)
        {
            // Each check below that matches overwrites flag, so the order of these blocks decides
            // the result. The Box check at the end skips a locked cell, so its flag stays false.
            bool flag = true;
            //门
            if (state == ExcavateMazeItemState.Door)
            {
                // A locked door is handled like any locked cell: lock animation, an arrow on the
                // chain cell that holds the lock, and a refusal.
                if (isLock)
                {
                    itemView.PlayPropSkillLockAnim();
                    // lockCenterX/Y name the chain barrier cell; no arrow is shown if no view
                    // exists there.
                    var item = Singleton<ExcavateMazeControl>.Instance.GetItemByPos(lockCenterX, lockCenterY);
                    if (item != null)
                    {
                        item.ShowArrow();
                    }
                    flag = false;
                }
                else //点击门
                {
                    // OnClickDoor can return false here yet still run cb later as the confirm
                    // action of its dialog.
                    flag = OnClickDoor(cb);
                }
            }
            else if (isLock)
            {
                itemView.PlayPropSkillLockAnim();
                var item = Singleton<ExcavateMazeControl>.Instance.GetItemByPos(lockCenterX, lockCenterY);
                if (item != null)
                {
                    item.ShowArrow();
                }
                flag = false;
            }

            // Collected items and barrier cells without a barrier id cannot be dug.
            if (state == ExcavateMazeItemState.Received)
            {
                flag = false;
            }
            else if (state == ExcavateMazeItemState.Barrier && barrierId <= 0)
            {
                flag = false;
            }

            if (state == ExcavateMazeItemState.Key)
            {
                // A key is never dug directly; tapping it points an arrow at the cell found for
                // item type 2 and shows a tip explaining why that cell is not ready.
                flag = false;
                //箭头指向门
                var item = Singleton<ExcavateMazeControl>.Instance.CheckHasItemType(2);
                if (item != null)
                {
                    ExcavateMazeItem a = Singleton<ExcavateMazeControl>.Instance.GetItemByPos(item.x, item.y);
                    if (a != null)
                    {
                        a.ShowArrow();
                        if (a.itemData.isLock)
                        {
                            // Both tips can appear if that cell is locked and covered at the same
                            // time.
                            HGameUI.getTips().showText(GTextEnum.Activity_treasuredig_new_desc12, default(Vector3), 1200);
                        }
                        if (a.itemData.isCover)
                        {
                            HGameUI.getTips().showText(GTextEnum.Activity_treasuredig_new_desc11, default(Vector3), 1200);
                        }
                    }
                }
                else
                {
                    // No cell of item type 2 was found, so only the tip is shown.
                    HGameUI.getTips().showText(GTextEnum.Activity_treasuredig_new_desc11, default(Vector3), 1200);
                }
            }

            if (state == ExcavateMazeItemState.BoxReceived)
            {
                flag = false;
            }

            if (state == ExcavateMazeItemState.Box && !isLock)
            {
                // A box costs arg[2] of currency arg[1]; with arg[1] = 4 and arg[2] = 30, holding
                // 30 or more of currency 4 allows the dig and 29 refuses it.
                int currencyType = itemConfig.arg[1];
                int num = itemConfig.arg[2];
                if (((Player)HGameC.player).role.getCurrency(currencyType) >= num)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                    // Short of currency type 10 the player is sent into the main level; short of
                    // any other currency the maze UI's AddPhysical runs.
                    if (currencyType == 10)
                    {
                        HGameC.player.hrole.enterMainLevel();
                    }
                    else
                    {
                        HGameUI.excavateMaze.AddPhysical();
                    }
                }
            }
            // cb runs only when the final flag is true, so callers put the actual dig inside it.
            if (flag && cb != null)
            {
                cb();
            }
            return flag;
        }

        //挖开门
        private bool OnClickDoor(Action cb = null)
        {
            // An item of type 3 stands in as the key here; without one the door is refused with a
            // tip. The undug list is fetched now for the check further down.
            var key = Singleton<ExcavateMazeControl>.Instance.CheckHasItemType(3);
            var notDigList = Singleton<ExcavateMazeControl>.Instance.CheckHasNotDig();
            if (key == null)
            {
                HGameUI.getTips().showText(GTextEnum.Activity_treasuredig_new_desc5, default(Vector3), 1200);
                return false;
            }
            if (key != null)
            {
                // Key and door positions are stored in the control; PlayOpenDoorAnim reads them
                // later to fly the key into the door.
                Singleton<ExcavateMazeControl>.Instance.SetDoorKeyPos(DIntData.create(key.x, key.y), DIntData.create(x, y));
                // A key that is still locked or covered cannot open the door, so a tip is shown
                // and an arrow flashes on the key cell.
                if (key.isLock || key.isCover)
                {
                    HGameUI.getTips().showText(GTextEnum.Activity_treasuredig_new_desc6, default(Vector3), 1200);
                    var list = new List<ExcavateMazeItemData>();
                    list.Add(key);
                    HGameUI.excavateMaze.ItemView.SetArrow(list);
                    return false;
                }

                // With cells still undug the door asks for confirmation; cb becomes the dialog's
                // confirm action, and this call returns false whether or not the player accepts.
                if (notDigList.Count > 0)
                {
                    HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_treasuredig_new_desc7, GTextEnum.Ok, cb, null, GTextEnum.Cancel);
                    return false;
                }
                return true;
            }
            return false;
        }

        public bool IsUseProp()
        {
            // Prop use is allowed for every cell.
            return true;
        }

        /// <summary>
        /// 更新服务端的状态数据
        /// </summary>
        public void UpdateServerData()
        {
            // May store null, in which case the reset methods leave the cell as it is.
            serverGridData = HGameC.player.excavateMaze.GetGridData(funcId, x, y);
        }

        //重置数据状态，确保本地状态和服务端一致
        public void ResetData()
        {
            // A null server record leaves every field unchanged.
            if (serverGridData != null)
            {
                isDig = serverGridData.isDig;
                if (serverGridData.isDig)
                {
                    // Barrier data goes first, then item data; both read the same record, and the
                    // barrier step may also lock neighbouring cells.
                    ResetBarrierData();
                    ResetItemData();
                }
                else
                {
                    // An undug cell drops its item and barrier data; isLock, lockCenterX/Y and the
                    // barrier objects are left as they are.
                    this.itemId = 0;
                    this.itemConfig = null;
                    this.itemType = 0;

                    this.barrierId = 0;
                    this.brrierType = 0;

                    this.isReceived = false;
                    this.isBoxReceived = false;

                    this.isCover = false;
                    this.isRefresh = false;
                }

            }
        }

        //重置每一个格子的道具数据
        private void ResetItemData()
        {
            if (serverGridData != null)
            {
                // reward.type decides whether isOpen goes to isBoxReceived or isReceived; any
                // other type leaves both flags unchanged.
                itemId = serverGridData.reward.id;
                itemConfig = GExcavateMazeItemConfig.getG(itemId);
                itemType = serverGridData.reward.type;

                switch (itemType)
                {
                    case ExcavateMazeItemType.Box:
                        {
                            this.isBoxReceived = serverGridData.reward.isOpen;
                            break;
                        }
                    case ExcavateMazeItemType.Item:
                        {
                            this.isReceived = serverGridData.reward.isOpen;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
        }

        //重置障碍物数据
        private void ResetBarrierData()
        {
            // Skipped while isRefresh is set, so a refreshing cell keeps its current barrier
            // fields and objects.
            if (serverGridData != null && isRefresh == false)
            {
                brrierType = serverGridData.barrier.type;
                barrierId = serverGridData.barrier.id;
                // isCover follows barrierId; with a zero id no barrier object is touched.
                isCover = barrierId > 0;
                if (barrierId > 0)
                {
                    // The config is used without a null check, so barrierId has to exist in
                    // GExcavateMazeBarrierConfig.
                    var gConfig = GExcavateMazeBarrierConfig.getG(barrierId);
                    ExcavateMazeBarrierBaseData baseData = null;
                    var type = gConfig.barrierType;
                    switch (type)
                    {
                        case ExcavateMazeBarrierType.chain:
                            {
                                var chainData = new ExcavateMazeBarrierChainData();
                                // Remaining layers are the configured count minus digs so far:
                                // arg[0] = 3 and excavateNum = 1 leave 2 layers.
                                chainData.layer = gConfig.arg[0] - serverGridData.barrier.excavateNum;

                                chainData.lockList = new SList<ExcavateMazeItemData>();
                                // lockGrid holds (x, y) pairs as key/value. Every listed cell
                                // except this one is marked locked, pointed back at this cell and
                                // added to lockList, so GetDataByPos must find a cell for each
                                // listed position.
                                for (var i = 0; i < serverGridData.barrier.lockGrid.Count; i++)
                                {
                                    var lockPos = serverGridData.barrier.lockGrid[i];
                                    if (lockPos.key != x || lockPos.value != y)
                                    {
                                        ExcavateMazeItemData temp = Singleton<ExcavateMazeControl>.Instance.GetDataByPos(lockPos.key, lockPos.value);
                                        temp.isLock = true;
                                        temp.lockCenterX = x;
                                        temp.lockCenterY = y;
                                        chainData.lockList.add(temp);
                                    }
                                }

                                // 刷新的时候不需要重置锁链上的动画
                                if (ChainData != null && ChainData.actionData != null)
                                {
                                    chainData.actionData = ChainData.actionData;
                                }
                                this.ChainData = chainData;
                                baseData = chainData;
                                baseData.BarrierType = ExcavateMazeBarrierType.chain;
                                break;
                            }
                        case ExcavateMazeBarrierType.stone:
                            {
                                var stoneData = new ExcavateMazeBarrierStoneData();
                                stoneData.layer = gConfig.arg[0] - serverGridData.barrier.excavateNum;
                                // 刷新的时候不需要重置石头上的动画
                                if (StoneData != null && StoneData.actionData != null)
                                {
                                    stoneData.actionData = StoneData.actionData;
                                }
                                this.StoneData = stoneData;
                                baseData = stoneData;
                                baseData.BarrierType = ExcavateMazeBarrierType.stone;
                                break;
                            }
                        case ExcavateMazeBarrierType.blackHole:
                            {
                                // The black-hole object gets its identity fields before
                                // AddBlackHoleAction receives it; the block after the switch sets
                                // them again.
                                var data = new ExcavateMazeBarrierBlackHoleData();
                                data.funcId = funcId;
                                data.id = barrierId;
                                data.x = x;
                                data.y = y;
                                data.BarrierType = ExcavateMazeBarrierType.blackHole;

                                if (BlackHoleData != null && BlackHoleData.actionData != null)
                                {
                                    data.actionData = BlackHoleData.actionData;
                                }
                                else
                                {
                                    // A new action is registered with the control's
                                    // BarrierActionTool only when no earlier black-hole object had
                                    // one.
                                    data.actionData = Singleton<ExcavateMazeControl>.Instance.BarrierActionTool.AddBlackHoleAction(data);
                                }

                                this.BlackHoleData = data;
                                baseData = data;
                                break;
                            }
                    }
                    // Stamps id and position on whichever object was built; an unknown barrier
                    // type leaves baseData null and only sets isCover.
                    if (baseData != null)
                    {
                        baseData.funcId = funcId;
                        baseData.id = barrierId;

                        baseData.x = x;
                        baseData.y = y;
                    }

                    isCover = true;
                }
            }
        }

        //获取障碍物数据data
        public ExcavateMazeBarrierBaseData GetBarrierData(int bid = -1)
        {
            // A positive bid replaces the cell's own id only to choose the type; the result is
            // always this cell's stored object of that type, which may be null.
            var id = barrierId;
            if (bid > 0)
            {
                id = bid;
            }
            var gConfig = GExcavateMazeBarrierConfig.getG(id);
            if (gConfig != null)
            {
                var type = gConfig.barrierType;
                switch (type)
                {
                    case ExcavateMazeBarrierType.chain:
                        {
                            return ChainData;
                        }
                    case ExcavateMazeBarrierType.stone:
                        {
                            return StoneData;
                        }
                    case ExcavateMazeBarrierType.blackHole:
                        {
                            return BlackHoleData;
                        }
                }
            }
            // An id with no config gives null.
            return null;
        }

        /// <summary>
        /// Turns the fields filled by ResetData into a display state, checking dug, then barrier,
        /// then item; the first match wins.
        /// </summary>
        public void RefreshState()
        {
            if (!isDig)
            {
                state = ExcavateMazeItemState.Normal;
                return;
            }

            // && binds tighter than ||, so this means a positive barrierId, or a black-hole type
            // even when the id is 0.
            if (barrierId > 0 || brrierType > 0 && brrierType == ExcavateMazeBarrierType.blackHole)
            {
                state = ExcavateMazeItemState.Barrier;
                return;
            }

            if (itemId > 0)
            {
                if (itemConfig.itemType == ExcavateMazeItemType.Box)
                {
                    if (isBoxReceived)
                    {
                        state = ExcavateMazeItemState.BoxReceived;
                        return;
                    }
                    state = ExcavateMazeItemState.Box;
                    return;
                }
                if (itemConfig.itemType == ExcavateMazeItemType.Key)
                {
                    state = ExcavateMazeItemState.Key;
                    return;
                }
                if (itemConfig.itemType == ExcavateMazeItemType.Door)
                {
                    state = ExcavateMazeItemState.Door;
                    return;
                }
                if (itemConfig.itemType == ExcavateMazeItemType.Item)
                {
                    if (isReceived)
                    {
                        state = ExcavateMazeItemState.Received;
                        return;
                    }
                    state = ExcavateMazeItemState.ItemNoReceived;
                    return;
                }
                // Exp items count as received as soon as the cell is dug.
                if (itemConfig.itemType == ExcavateMazeItemType.Exp)
                {
                    state = ExcavateMazeItemState.Received;
                    return;
                }
                // Unknown item types, like cells with no item, show as Normal.
                state = ExcavateMazeItemState.Normal;
                return;
            }
            state = ExcavateMazeItemState.Normal;
        }

        /// <summary>
        /// Copies from the argument, not from this instance; barrier objects are duplicated through
        /// their own Copy methods. serverGridData, the view, isBoxReceived, isDig, isRefresh and
        /// isAction are not copied and keep their defaults.
        /// </summary>
        public ExcavateMazeItemData CopyData(ExcavateMazeItemData data)
        {
            var temp = new ExcavateMazeItemData();
            temp.itemId = data.itemId;
            temp.itemConfig = data.itemConfig;
            temp.x = data.x;
            temp.y = data.y;
            temp.barrierId = data.barrierId;
            temp.funcId = data.funcId;
            temp.Index = data.Index;
            temp.isCover = data.isCover;
            temp.isLock = data.isLock;
            temp.lockCenterX = data.lockCenterX;
            temp.lockCenterY = data.lockCenterY;
            temp.itemType = data.itemType;
            temp.brrierType = data.brrierType;
            temp.isReceived = data.isReceived;
            temp.state = data.state;
            if (data.StoneData != null)
            {
                temp.StoneData = data.StoneData.Copy(data.StoneData);
            }
            if (data.BlackHoleData != null)
            {
                temp.BlackHoleData = data.BlackHoleData.Copy(data.BlackHoleData);
            }
            if (data.ChainData != null)
            {
                temp.ChainData = data.ChainData.Copy(data.ChainData);
            }
            return temp;
        }
    }
}
