/*
 * Level animation state: the constructor keeps what the base Test<HIStateLevel> returns for the
 * given items, and moveState calls moveStateLevel on each of them in list order.
 */
using System.Collections.Generic;

namespace src.hotfix.view.ui.profile.gameouter
{


    /// <summary>
    /// 等级动画
    /// </summary>
    public class HStateLevel : HStateBase
    {
        private List<HIStateLevel> _items;
        public HStateLevel(List<HMoveItem> InItems)
        {
            _items = Test<HIStateLevel>(InItems);
        }

        public override void moveState()
        {
            for (int i = 0; i < _items.Count; i++)
            {
                _items[i].moveStateLevel();
            }
        }
    }
}
