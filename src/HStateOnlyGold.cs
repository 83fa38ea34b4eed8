/*
 * Collects the HIStateOnlyGold items at construction and, on moveState, calls moveStateOnlyGold on
 * each; an empty match leaves the loop idle.
 */
using System.Collections.Generic;

public class HStateOnlyGold : HStateBase
{
    private List<HIStateOnlyGold> _items;

    public HStateOnlyGold(List<HMoveItem> InItems) : base()
    {
        _items = Test<HIStateOnlyGold>(InItems);
    }

    public override void moveState()
    {   

        for (int i = 0; i < _items.Count; i++)
        {
            _items[i].moveStateOnlyGold();
        }
    }
}
