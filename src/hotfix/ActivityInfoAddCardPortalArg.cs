/*
 * Argument type that carries a level-winning activity item for an activity info entry.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
	public class ActivityInfoAddCardPortalArg : ActivityInfoItemInfoArg
    {
        public LevelWinningActivityItem itemData;
    }
}
