/*
 * Filters the items to HIStateFuncGroup once at construction; moveState then calls
 * moveStateFuncGroup on each, in list order.
 */
using System.Collections.Generic;

public class HStateGoldStar : HStateBase
{
    private List<HIStateFuncGroup> _items;

    public HStateGoldStar(List<HMoveItem> InItems) : base()
    {
        _items = Test<HIStateFuncGroup>(InItems);
    }

    public override void moveState()
    {   

        for (int i = 0; i < _items.Count; i++)
        {
            _items[i].moveStateFuncGroup();
        }
    }
}
