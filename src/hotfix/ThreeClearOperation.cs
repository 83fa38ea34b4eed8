/*
 * One recorded player action: its kind, the tile Id (-1 until set) and an EliminateList that the
 * constructor leaves null.
 */
using System.Collections.Generic;

namespace hotfix
{
    public class ThreeClearOperation
    {
        public int Id = - 1;
        public ThreeClearOperationState OperationState;
        public List<int> EliminateList;
     
        public ThreeClearOperation(ThreeClearOperationState state)
        {
            OperationState = state;
            Id = -1;
            EliminateList = null;
        }
    }
}
