/*
 * Applies move-outer: items lacking HIStateMoveOuter, such as HMoveItemHearts, are filtered out at
 * construction; moveState calls moveStateMoveOuter on the rest.
 */
using System.Collections.Generic;

public class HStateMoveOuter : HStateBase
{
    private List<HIStateMoveOuter> _items;

    public HStateMoveOuter(List<HMoveItem> InItems) : base()
    {
        _items = Test<HIStateMoveOuter>(InItems);
    }

    public override void moveState()
    {   

        for (int i = 0; i < _items.Count; i++)
        {
            _items[i].moveStateMoveOuter();
        }
    }
}
