/*
 * Energy value animation state with the same shape as HStateLevel: it stores what base
 * Test<HIStateProsperity> returns for the incoming HMoveItem list, and moveState calls
 * moveStateProsperity on every stored item in order.
 */
using System.Collections.Generic;

namespace src.hotfix.view.ui.profile.gameouter
{
    /// <summary>
    ///0244. 能量值动画状态
    /// </summary>
    public class HStateProsperity : HStateBase
    {
        private List<HIStateProsperity> _items;
        public HStateProsperity(List<HMoveItem> InItems)
        {
            _items = Test<HIStateProsperity>(InItems);
        }

        /// <summary>
        /// 当前状态执行
        /// </summary>
        public override void moveState()
        {
            for (int i = 0; i < _items.Count; i++)
            {
                _items[i].moveStateProsperity();
            }
        }
    }
}
