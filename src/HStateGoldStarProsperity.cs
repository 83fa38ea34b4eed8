/*
 * Keeps the HIStateGoldStarProsperity items found at construction; moveState calls
 * moveStateGoldStarProsperity on each in order, and does nothing if none matched.
 */
using System.Collections.Generic;

public class HStateGoldStarProsperity : HStateBase
{
    private List<HIStateGoldStarProsperity> _items;

    public HStateGoldStarProsperity(List<HMoveItem> InItems) : base()
    {
        _items = Test<HIStateGoldStarProsperity>(InItems);
    }

    public override void moveState()
    {   

        for (int i = 0; i < _items.Count; i++)
        {
            _items[i].moveStateGoldStarProsperity();
        }
    }
}
