/*
 * Builds barrier action records from barrier data, and turns a data/action pair into a runnable
 * barrier object. Each builder copies funcId, cell position, id and the type's own fields from the
 * data and sets an action type code. GetBarrierAction then picks the barrier class from the data's
 * BarrierType and passes it the matching action. ExecuteAction on the object that comes back plays
 * the step.
 */
namespace hotfix
{
    using ShineEngine;
    using System.Collections.Generic;
    using UnityEngine;
    public class ExcavateMazeBarrierActionTool
    {
        public ExcavateMazeBarrierChainAction AddChainAction(ExcavateMazeBarrierChainData data)
        {
            // The action type is fixed to Add, and afterLayer is not set, so it keeps the int
            // default of 0. lockList is assigned, not rebuilt, and the Chain barrier later sets
            // isLock and the lock center on its entries.
            return new ExcavateMazeBarrierChainAction() {
                funcId = data.funcId,
                actionType = (int)ExcavateMazeBarrierChainActionType.Add,
                x = data.x,
                y = data.y,
                id = data.id,
                layer = data.layer,
                lockList = data.lockList,
            };
        }
        /// <summary>
        /// actionType is passed in, so one builder serves both the OnTurn (the default) and Remove chain steps.
        /// afterLayer is forwarded to the chain's remove animation.
        /// </summary>
        public ExcavateMazeBarrierChainAction RemoveChainAction(ExcavateMazeBarrierChainData data, int afterlayer, int actionType = (int)ExcavateMazeBarrierChainActionType.OnTurn)
        {
            return new ExcavateMazeBarrierChainAction()
            {
                funcId = data.funcId,
                actionType = actionType,
                x = data.x,
                y = data.y,
                id = data.id,
                layer = data.layer,
                lockList= data.lockList,
                afterLayer= afterlayer,
            };
        }
        /// <summary>
        /// Stone adds use the Add_Remove type. The Stone barrier's branch for that type adds the
        /// stone and ends without waiting for any callback.
        /// </summary>
        public ExcavateMazeBarrierStoneAction AddStoneAction(ExcavateMazeBarrierStoneData data)
        {
            return new ExcavateMazeBarrierStoneAction()
            {
                funcId = data.funcId,
                actionType = (int)ExcavateMazeBarrierStoneActionType.Add_Remove,
                x = data.x,
                y = data.y,
                id = data.id,
                layer = data.layer,
            };
        }
        /// <summary>
        /// actionType is passed in, so one builder serves both the onTurn (the default) and Finish stone steps.
        /// </summary>
        public ExcavateMazeBarrierStoneAction RemoveStoneAction(ExcavateMazeBarrierStoneData data, int afterLayer, int actionType = (int)ExcavateMazeBarrierStoneActionType.onTurn)
        {
            return new ExcavateMazeBarrierStoneAction()
            {
                funcId = data.funcId,
                actionType = actionType,
                x = data.x,
                y = data.y,
                id = data.id,
                layer = data.layer,
                afterLayer = afterLayer,
            };
        }
        /// <summary>
        /// itemList is copied here, but the black hole's ExecuteAction replaces arg.itemList with
        /// the current targets at its cell before it uses the list.
        /// </summary>
        public ExcavateMazeBarrierBlackHoleAction AddBlackHoleAction(ExcavateMazeBarrierBlackHoleData data)
        {
            return new ExcavateMazeBarrierBlackHoleAction()
            {
                funcId = data.funcId,
                actionType = (int)ExcavateMazeBarrierBlackHoleActionType.Add,
                x = data.x,
                y = data.y,
                id = data.id,
                itemList = data.itemList,
            };
        }
        /// <summary>
        /// This differs from AddBlackHoleAction only in its Remove type code. The black hole's
        /// Remove branch later appends the cell's own data to the same itemList.
        /// </summary>
        public ExcavateMazeBarrierBlackHoleAction RemoveBlackHoleAction(ExcavateMazeBarrierBlackHoleData data)
        {
            return new ExcavateMazeBarrierBlackHoleAction()
            {
                funcId = data.funcId,
                actionType = (int)ExcavateMazeBarrierBlackHoleActionType.Remove,
                x = data.x,
                y = data.y,
                id = data.id,
                itemList = data.itemList,
            };
        }
        /// <summary>
        /// If BarrierType matches none of the three cases, null is returned. The cast uses `as`, so
        /// an action of another class reaches the constructor as null. For example, a Stone type
        /// paired with a chain action builds a Stone whose arg is null.
        /// </summary>
        public ExcavateMazeBarrierBase GetBarrierAction(ExcavateMazeBarrierBaseData data, ExcavateMazeBarrierBaseAction actionData)
        {
            ExcavateMazeBarrierBase barrier = null;
            switch (data.BarrierType)
            {
                case (int)ExcavateMazeBarrierType.Chain:
                    barrier = new ExcavateMazeBarrierChain(actionData as ExcavateMazeBarrierChainAction);
                    break;
                case (int)ExcavateMazeBarrierType.Stone:
                    barrier = new ExcavateMazeBarrierStone(actionData as ExcavateMazeBarrierStoneAction);
                    break;
                case (int)ExcavateMazeBarrierType.BlackHole:
                    barrier = new ExcavateMazeBarrierBlackHole(actionData as ExcavateMazeBarrierBlackHoleAction);
                    break;
            }
            return barrier;
        }
    }
}
