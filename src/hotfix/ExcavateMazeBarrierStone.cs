/*
 * Plays one stone action on the item at the action's cell. Add_Remove attaches the stone, shows a
 * hint arrow the first time for each funcId, and ends at once. onTurn removes stone layers down to
 * afterLayer. Finish also removes the stone, then re-creates the item, shows the item obtained and
 * the reward list, refreshes rewards and calls ActionOver.
 */
namespace hotfix
{
    using ShineEngine;
    using UnityEngine;
    public class ExcavateMazeBarrierStone : ExcavateMazeBarrierBase
    {
        public ExcavateMazeBarrierStoneAction arg;
        /// <summary>
        /// This is the key for a saved flag, one per funcId. For example, funcId 5 gives
        /// "StoneArrow_5".
        /// </summary>
        private string StoneArrow = "StoneArrow_{0}";
        public ExcavateMazeBarrierStone(ExcavateMazeBarrierStoneAction data)
        {
            arg = data;
        }
        public override void UpdateView(int stpe)
        {
        }
        public override  void ExecuteAction()
        {
            Singleton<ExcavateMazeControl>.Instance.TestLog("ExecuteBarrier stone");
            var item = Singleton<ExcavateMazeControl>.Instance.GetItemByPos(arg.x, arg.y);
            Data = Singleton<ExcavateMazeControl>.Instance.GetDataByPos(arg.x, arg.y);
            // actionData is cleared before the type is checked, so every branch, the unknown type
            // included, starts with it cleared.
            Data.StoneData.actionData = null;
            if (arg.actionType == (int)ExcavateMazeBarrierStoneActionType.Add_Remove)
            {
                item.AddStone(Data.StoneData);
                // A stored value of 0 means the arrow has not been shown for this funcId. Saving 1
                // keeps it from showing again.
                if(  (int)hme.hsystem.getKeepLong(string.Format(StoneArrow, arg.funcId)) == 0)
                {
                    item.ShowArrow();
                    hme.hsystem.saveKeepString(string.Format(StoneArrow, arg.funcId), 1);
                }
                ActionOver();
            }
            else if(arg.actionType == (int)ExcavateMazeBarrierStoneActionType.onTurn)
            {
                item.RemoveStone(Data.StoneData, arg.afterLayer, () =>
                {
                    ActionOver();
                });
            }
            else if (arg.actionType == (int)ExcavateMazeBarrierStoneActionType.Finish)
            {
                item.RemoveStone(Data.StoneData, arg.afterLayer, () =>
                {
                    // The item is re-created from the cell's itemId once the stone is gone, and
                    // then the item obtained is shown.
                    item.InitItem(Data.itemId, true);
                    Singleton<ExcavateMazeControl>.Instance.ShowGetItem(Data.itemId, item);
                    Singleton<ExcavateMazeControl>.Instance.ShowRewardList(() =>
                    {
                        hme.excavateMaze.RefreshRewardUpdate(this.arg.funcId);
                        ActionOver();
                    });
                });
            }
            else
            {
                ActionOver();
            }
        }

        public override void ActionOver()
        {
            base.ActionOver();
        }
    }

}
