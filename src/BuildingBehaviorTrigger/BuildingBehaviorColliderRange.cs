/*
 * Tracks which configured roles are inside this object's BoxCollider. The manager calls
 * BIsPlayEnter when a collider enters. Each frame, Update drops any role whose collider bounds no
 * longer overlap the box. When none are left, the state flips from enter to exit, and BIsPlayExit
 * then reports true to the manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BuildingBehaviorTrigger
{
    public class BuildingBehaviorColliderRange : BuildingBehaviorTrigger
    {
        /// <summary>
        /// Transforms of the configured roles, rebuilt on every enter check.
        /// </summary>
        private List<Transform> _triggerRoleTrans = new List<Transform>();
        /// <summary>
        /// Roles counted as inside. A role is added only through BIsPlayEnter and removed only by
        /// the bounds test in Update.
        /// </summary>
        private List<Transform> _roleTrans = new List<Transform>();
        private int _inTriggerNum = 0;
        private BoxCollider _boxCollider;

        private void Start()
        {
            _boxCollider = GetComponent<BoxCollider>();
        }

        private void Update()
        {
            if (!bIsCanPlayEnter)
            {
                return;
            }

            // Overlap is judged by comparing bounds each frame, not by a trigger-exit callback.
            // Iterating backwards keeps RemoveAt from shifting entries that have not been visited
            // yet.
            if (_roleTrans.Count > 0)
            {
                for (int i = _roleTrans.Count - 1; i >= 0; i--)
                {
                    var triggerBounds = _boxCollider.bounds;
                    if (null == _roleTrans[i])
                    {
                        _roleTrans.RemoveAt(i);
                        break;
                    }

                    // Each tracked role needs a Collider of its own for this bounds test.
                    var roleBounds = _roleTrans[i].gameObject.GetComponent<Collider>().bounds;
                    if (!triggerBounds.Intersects(roleBounds))
                    {
                        _roleTrans.RemoveAt(i);
                    }
                }

                // Once the last role has left, enter is refused and exit is allowed until a
                // configured role enters again.
                if (_roleTrans.Count <= 0)
                {
                    bIsCanPlayEnter = false;
                    bIsCanPlayExit = true;
                }
            }
        }

        protected override void AfterRolesEntityInit()
        {
            base.AfterRolesEntityInit();
        }

        bool bIsCanPlayEnter = false;
        bool bIsCanPlayExit = false;

        public override bool BIsPlayEnter(Transform tran)
        {
            // InitRolesEntity appends to _rolesEntity, so the list is cleared first to avoid
            // duplicates from earlier calls.
            _rolesEntity.Clear();
            InitRolesEntity();

            _triggerRoleTrans.Clear();

            //添加实体
            for (int i = 0; i < _rolesEntity.Count; i++)
            {
                _triggerRoleTrans.Add(_rolesEntity[i].transform);
            }

            //增加transform
            if (_triggerRoleTrans.Contains(tran))
            {
                if (!_roleTrans.Contains(tran))
                {
                    _roleTrans.Add(tran);
                }

                bIsCanPlayEnter = true;
                bIsCanPlayExit = false;
            }

            // If tran is not a configured role, the previous state is returned unchanged. An
            // object that is not a role can therefore still get true while a role is inside.
            return bIsCanPlayEnter;
        }

        public override bool BIsPlayExit()
        {
            return bIsCanPlayExit;
        }
    }
}
