/*
 * Applies the inner state: captures the HIStateInner items once, then moveState calls
 * moveStateInner on each in list order.
 */
using System.Collections.Generic;

public class HStateInner : HStateBase
{
    private List<HIStateInner> _items;

    public HStateInner(List<HMoveItem> InItems) : base()
    {
        _items = Test<HIStateInner>(InItems);
    }

    public override void moveState()
    {   

        for (int i = 0; i < _items.Count; i++)
        {
            _items[i].moveStateInner();
        }
    }
}
