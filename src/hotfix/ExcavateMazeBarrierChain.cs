/*
 * Plays one chain action on the item at the action's cell. Add marks every item in lockList as
 * locked around this cell, plays their lock animation, then attaches the chain. OnTurn removes
 * chain layers down to afterLayer and ends. Remove unlocks the items and removes the chain;
 * FinishAction then plays the unlock animation and either shows the item obtained (prop use) or
 * runs the freed items' barrier actions and the reward list. Each of these paths clears
 * ChainData.actionData before ActionOver.
 */
namespace hotfix
{
    using ShineEngine;
    using System.Collections.Generic;
    using UnityEngine;
    public class ExcavateMazeBarrierChain : ExcavateMazeBarrierBase
    {
        public ExcavateMazeBarrierChainAction arg;
        /// <summary>
        /// The item is kept in a field because FinishAction runs later in a callback and still
        /// needs it for ShowGetItem.
        /// </summary>
        private ExcavateMazeItem item;
        public ExcavateMazeBarrierChain(ExcavateMazeBarrierChainAction data)
        {
            arg = data;
        }
        public override void UpdateView(int stpe)
        {

        }
        public override  void ExecuteAction()
        {
            Singleton<ExcavateMazeControl>.Instance.TestLog("ExecuteBarrier chain, actionType:"+ arg.actionType.ToString());
            item = Singleton<ExcavateMazeControl>.Instance.GetItemByPos(arg.x, arg.y);
            Data = Singleton<ExcavateMazeControl>.Instance.GetDataByPos(arg.x, arg.y);
            if (arg.actionType == (int)ExcavateMazeBarrierChainActionType.Add)
            {
                for (int i = 0; i < arg.lockList.Count; i++)
                {
                    // Each locked item records this chain's cell as its lock center.
                    arg.lockList[i].isLock = true;
                    arg.lockList[i].lockCenterX = arg.x;
                    arg.lockList[i].lockCenterY = arg.y;
                }
                HGameUI.excavateMaze.ItemView.SitchItemAction(arg.lockList.toNatureList(), ExcavateMazeItemView.ExcavateItemAction.AddChainLock, () =>
                {
                    // actionData is cleared before the chain is attached, and AddChain then calls
                    // ActionOver when it finishes.
                    Data.ChainData.actionData = null;
                    item.AddChain(Data.ChainData, ActionOver);
                }, 0f, Data.ChainData.id);
            }
            else if (arg.actionType==(int)ExcavateMazeBarrierChainActionType.OnTurn)
            {
                item.RemoveChain(Data.ChainData, arg.afterLayer, () =>
                {
                    Data.ChainData.actionData = null;
                    ActionOver();
                });
            }
            else if (arg.actionType == (int)ExcavateMazeBarrierChainActionType.Remove)
            {
                for (int i = 0; i < arg.lockList.Count; i++)
                {
                    // Only isLock is reset here. lockCenterX and lockCenterY keep the chain's
                    // cell.
                    arg.lockList[i].isLock = false;
                }
                item.RemoveChain(Data.ChainData, arg.afterLayer, FinishAction);
            }
            else
            {
                // An unknown action type ends the action at once, with no animation.
                ActionOver();
            }
        }
        /// <summary>
        /// 移除带锁链的物品锁定
        /// </summary>
        private void FinishAction()
        {
            // Unlike the Add branch, which passes the chain id, this call passes null as the last
            // argument.
            HGameUI.excavateMaze.ItemView.SitchItemAction(arg.lockList.toNatureList(), ExcavateMazeItemView.ExcavateItemAction.RemoveChainLock, () =>
            {
                Data.ChainData.actionData = null;
                if (Singleton<ExcavateMazeControl>.Instance.MazeState == MazeState.UsePropAction)
                {
                    Singleton<ExcavateMazeControl>.Instance.ShowGetItem(Data.itemId, item, ActionOver);
                }
                else
                {
                    // isShowRewardList stays true while the freed items' barrier actions run. It
                    // is set back to false just before the reward list is shown.
                    Singleton<ExcavateMazeControl>.Instance.isShowRewardList = true;
                    Singleton<ExcavateMazeControl>.Instance.BarrierAction(arg.lockList, () =>
                    {
                        Singleton<ExcavateMazeControl>.Instance.isShowRewardList = false;
                        Singleton<ExcavateMazeControl>.Instance.ShowRewardList(() =>
                        {
                            hme.excavateMaze.RefreshRewardUpdate(this.arg.funcId);
                            ActionOver();
                        });
                    });
                }

            }, 0f, null);
        }
        public override void ActionOver()
        {
            base.ActionOver();
        }
    }
}
