/*
 * Calls moveStateStar on each HIStateStar item, filtered once from the list given to the
 * constructor; later list changes are not seen.
 */
using System.Collections.Generic;

public class HStateStar : HStateBase
{
    private List<HIStateStar> _items;

    public HStateStar(List<HMoveItem> InItems) : base()
    {
        _items = Test<HIStateStar>(InItems);
    }

    public override void moveState()
    {   

        for (int i = 0; i < _items.Count; i++)
        {
            _items[i].moveStateStar();
        }
    }
}
