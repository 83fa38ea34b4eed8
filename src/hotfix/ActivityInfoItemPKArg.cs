/*
 * Argument type for PK items, adding nothing to the base argument.
 */
using DG.Tweening;
using ShineEngine;
using src.game.view.tool;
using UnityEngine;
using Object = System.Object;

namespace hotfix
{
    public class ActivityInfoItemPKArg : ActivityInfoItemInfoArg
    {
    }
}
