/*
 * Applies the outer state by calling moveStateOuter on every HIStateOuter item captured from the
 * constructor's list, in the original order.
 */
using System.Collections.Generic;

public class HStateOuter : HStateBase
{
    private List<HIStateOuter> _items;

    public HStateOuter(List<HMoveItem> InItems) : base()
    {
        _items = Test<HIStateOuter>(InItems);
    }

    public override void moveState()
    {   

        for (int i = 0; i < _items.Count; i++)
        {
            _items[i].moveStateOuter();
        }
    }
}
