/*
 * Shows only the activity's icon, through InitIcon, with no count, listener or animation.
 */
using DG.Tweening;
using Shine;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class ActivityInfoItemCommonArg : ActivityInfoItemInfoArg
    {
    }

    public class ActivityInfoItemCommon : ActivityInfoItemBase
    {
        private ActivityInfoItemCommonArg info;
        private UIElement_activityInfoItemCommon _model;

        public override void SetData(ActivityInfoItemInfoArg arg, UIElement element)
        {
            base.SetData(arg, element);
            // Casts the fields that base.SetData has just assigned, which here are the same
            // objects as arg and element.
            info = _arg as ActivityInfoItemCommonArg;
            _model = _element as UIElement_activityInfoItemCommon;
        }

        public override void RefreshUI()
        {
            InitIcon(_model.icon);
        }
    }
}
