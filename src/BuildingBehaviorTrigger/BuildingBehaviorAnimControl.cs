/*
 * A trigger condition that never blocks: it agrees to enter and to exit for any transform, so the
 * manager's decision rests on the other triggers.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BuildingBehaviorTrigger
{
    public class BuildingBehaviorAnimControl : BuildingBehaviorTrigger
    {
        //动画控制函数
        public bool bIsExceptAnimId = false;
        [Header("relate role Anim")]
        public List<int> _exceptRoleAnimId = new List<int>();

        public override bool BIsPlayEnter(Transform tran)
        {
            return true;
        }
        public override bool BIsPlayExit()
        {
            return true;
        }
    }
}
