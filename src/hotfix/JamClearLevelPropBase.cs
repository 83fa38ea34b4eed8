/*
 * Base for every level prop script: Init and Release do nothing, and both UseProp and IsCanUseProp
 * report failure with code None until a subclass overrides them.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using static Hotfix.JamClearActivityManager;

namespace Hotfix
{
    /// <summary>
    /// 翻译名字：道具脚本基类
    /// </summary>
    public class JamClearLevelPropBase
    {
        public virtual void Init() { }

        public virtual void Release() { }

        public virtual (bool, UsePropErrorCode) UseProp()
        {
            return (false, UsePropErrorCode.None);
        }

        public virtual (bool, UsePropErrorCode) IsCanUseProp()
        {
            return (false, UsePropErrorCode.None);
        }
    }
}
