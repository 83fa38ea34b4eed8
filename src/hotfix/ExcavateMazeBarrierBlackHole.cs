/*
 * Plays one black-hole action through the maze control singleton. Add attaches the hole, flies the
 * targeted items into it, then removes the hole now or hands Remove to the control to call later.
 * Remove updates the black-hole data, plays the removal, reloads all data from the server, flies
 * the items back out, shows the reward list outside prop use, clears the black-hole data and calls
 * ActionOver. The private Remove marks the barrier finished and runs a removal barrier action that
 * ends in _finishCb.
 */
namespace hotfix
{
    using ShineEngine;
    using System.Collections.Generic;
    using UnityEngine;
    public class ExcavateMazeBarrierBlackHole : ExcavateMazeBarrierBase
    {
        public ExcavateMazeBarrierBlackHoleAction arg;
        public ExcavateMazeBarrierBlackHole(ExcavateMazeBarrierBlackHoleAction data)
        {
            this.arg = data;
        }
        public override void UpdateView(int stpe)
        {
        }
        public override void ExecuteAction()
        {
            Singleton<ExcavateMazeControl>.Instance.TestLog("ExecuteBarrier blackHole  actionType:" + this.arg.actionType.ToString());
            var item = Singleton<ExcavateMazeControl>.Instance.GetItemByPos(arg.x, arg.y);
            // Data is the base-class field, read from the grid at the action's cell. Remove later
            // uses its barrierId and position.
            Data = Singleton<ExcavateMazeControl>.Instance.GetDataByPos(arg.x, arg.y);
            // Targets are fetched afresh on every run, so the itemList set by the action builder
            // is never used.
            arg.itemList = Singleton<ExcavateMazeControl>.Instance.SelectTargetTool.GetBlackHoleTarget(arg.x, arg.y);
            if (this.arg.actionType == (int)ExcavateMazeBarrierBlackHoleActionType.Add)
            {
                item.AddBlackHole(Data.BlackHoleData, () =>
                {
                    HGameUI.excavateMaze.ItemView.SitchItemAction(arg.itemList.toNatureList(), ExcavateMazeItemView.ExcavateItemAction.FlyToBlackHole, () =>
                    {
                        // When GetBarrierBlackHoles returns true, the hole is removed at once.
                        // Otherwise Remove is registered with the control through
                        // SetBlackHolesAction.
                        if (Singleton<ExcavateMazeControl>.Instance.GetBarrierBlackHoles())
                        {
                            Remove();
                        }
                        else
                        {
                            Singleton<ExcavateMazeControl>.Instance.SetBlackHolesAction(Remove);
                        }
                    }, 0f, Data);
                });
            }
            else if (this.arg.actionType == (int)ExcavateMazeBarrierBlackHoleActionType.Remove)
            {
                var list = hme.excavateMaze.GetBlackHoleDatas();
                hme.excavateMaze.BlackHoleUpdate(this.arg.funcId, list);
                item.RemoveBlackHole(Data.BlackHoleData, () =>
                {
                    // After the server reset, Data is read again, so the cell data appended to
                    // itemList is the one fetched after the reset.
                    Singleton<ExcavateMazeControl>.Instance.ResetAllDataByServer(null);
                    Data = Singleton<ExcavateMazeControl>.Instance.GetDataByPos(arg.x, arg.y);
                    arg.itemList.add(Data);
                    HGameUI.excavateMaze.ItemView.SitchItemAction(arg.itemList.toNatureList(), ExcavateMazeItemView.ExcavateItemAction.FlyToBlackHoleEnd, () =>
                    {
                        // In the UsePropAction state the reward list and the reward refresh are
                        // skipped. Only the black-hole data is cleared before ActionOver.
                        if (Singleton<ExcavateMazeControl>.Instance.MazeState != MazeState.UsePropAction)
                        {
                            Singleton<ExcavateMazeControl>.Instance.ShowRewardList(() =>
                            {
                                hme.excavateMaze.RefreshRewardUpdate(this.arg.funcId);
                                hme.excavateMaze.RemoveBlackHoleDatas();
                                ActionOver();
                            });
                        }
                        else
                        {
                            hme.excavateMaze.RemoveBlackHoleDatas();
                            ActionOver();
                        }
                    }, 0f, Data);
                });
            }
            else
            {
                ActionOver();
            }
        }
        private void Remove()
        {
            // isFinish is set before the removal action starts, not when it completes.
            isFinish = true;
            var action = Singleton<ExcavateMazeControl>.Instance.RemoveBarrier(Data.barrierId, Data.x, Data.y, 0);
            // Copy is called on BlackHoleData with itself as the argument. It produces the
            // animation data handed to ExecuteBarrierAction together with the removal action.
            var anim = Data.BlackHoleData.Copy(Data.BlackHoleData);
            Singleton<ExcavateMazeControl>.Instance.ExecuteBarrierAction(anim, action, () =>
            {
                // _finishCb may be unset, so it is checked before it is called.
                if (_finishCb != null)
                    _finishCb();
            });
        }
        public override void ActionOver()
        {
            base.ActionOver();
        }
    }
}
