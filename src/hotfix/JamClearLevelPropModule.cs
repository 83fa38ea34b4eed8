/*
 * Keeps one prop script per prop type and routes use requests to it. Init must run first, because
 * every lookup, including the casts to the undo script, indexes the dictionary directly. A normal
 * use checks that no jam is moving, that the type is registered, that the bag holds the prop item,
 * and then asks the script itself; the revive path skips the bag check. A successful use counts
 * the use, saves the level, and empties the undo history unless the prop was undo.
 */
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using static Hotfix.JamClearActivityManager;

namespace Hotfix
{
    /// <summary>
    /// 翻译名字：关卡道具模块
    /// </summary>
    public class JamClearLevelPropModule
    {
        //道具集合
        private Dictionary<PropType, JamClearLevelPropBase> propScriptList = new Dictionary<PropType, JamClearLevelPropBase>(4);

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so calling Init a second time without Release
        /// in between throws an ArgumentException.
        /// </summary>
        public void Init()
        {
            //撤销
            propScriptList.Add(PropType.Revoke, new JamClearLevelRevokeProp());
            propScriptList[PropType.Revoke].Init();

            //移出
            propScriptList.Add(PropType.MoveOut, new JamClearLevelMoveOutProp());
            propScriptList[PropType.MoveOut].Init();

            //重排
            propScriptList.Add(PropType.Reorder, new JamClearLevelReorderProp());
            propScriptList[PropType.Reorder].Init();
        }

        /// <summary>
        /// Passes a saved undo history to the undo script; the cast needs Init to have registered
        /// it.
        /// </summary>
        public void SetData(List<Dictionary<RevokePropActionType, List<UseAction>>> RevokeQueue)
        {
            ((JamClearLevelRevokeProp)propScriptList[PropType.Revoke]).SetData(RevokeQueue);
        }

        /// <summary>
        /// Each script releases itself first and the dictionary is then emptied, so Init can
        /// register fresh scripts afterwards.
        /// </summary>
        public void Release()
        {
            foreach (var VARIABLE in propScriptList)
            {
                VARIABLE.Value.Release();
            }

            propScriptList.Clear();
        }

        public (bool, UsePropErrorCode) UseProp(PropType propType)
        {
            // If the check fails, its error code is returned and the script's UseProp is never
            // called.
            var result = IsCanUseProp(propType);
            var (isCanUse, error) = result;
            if (!isCanUse)
            {
                return (false, error);
            }

            var (useResult, error2) = propScriptList[propType].UseProp();
            if (useResult)
            {
                // Only a successful use is counted and saved; a failed script use returns its own
                // error code without side effects here.
                OnUsePropSuccess(propType);
                return (true, error2);
            }
            else
            {
                return (false, error2);
            }
        }

        public (bool, UsePropErrorCode) IsCanUseProp(PropType propType)
        {
            // A jam still moving on the ground blocks every prop type, and this test runs before
            // the registration test.
            if (Singleton<JamClearActivityManager>.Instance.levelManager.HasElementOnMoveInGround())
            {
                return (false, UsePropErrorCode.HasJamOnMove);
            }

            if (!propScriptList.ContainsKey(propType))
            {
                return (false, UsePropErrorCode.NotExist);
            }

            // The item id is looked up from the prop type, and only a bag count of exactly zero
            // refuses the use with NotEnough.
            var itemId = GMiniGameMainConfig.GetPropItemId(956, (int)propType);
            if (HGameC.player.hbag.getBagNumByItemId(itemId) == 0)
            {
                return (false, UsePropErrorCode.NotEnough);
            }

            // When the shared checks pass, the script's own check decides the result and error
            // code.
            return propScriptList[propType].IsCanUseProp();
        }

        /// <summary>
        /// Same as IsCanUseProp except that the bag count is not checked, so during revive a prop
        /// can be used without owning the item.
        /// </summary>
        public (bool, UsePropErrorCode) IsCanUsePropRevive(PropType propType)
        {
            if (Singleton<JamClearActivityManager>.Instance.levelManager.HasElementOnMoveInGround())
            {
                return (false, UsePropErrorCode.HasJamOnMove);
            }

            if (!propScriptList.ContainsKey(propType))
            {
                return (false, UsePropErrorCode.NotExist);
            }

            return propScriptList[propType].IsCanUseProp();
        }

        /// <summary>
        /// Runs the moving and registration checks, then the revive check (which repeats them and
        /// asks the script), then the script's UseProp; success is recorded exactly as in UseProp.
        /// </summary>
        public (bool, UsePropErrorCode) UsePropInRevive(PropType propType)
        {
            if (Singleton<JamClearActivityManager>.Instance.levelManager.HasElementOnMoveInGround())
            {
                return (false, UsePropErrorCode.HasJamOnMove);
            }

            if (!propScriptList.ContainsKey(propType))
            {
                return (false, UsePropErrorCode.NotExist);
            }

            var result = IsCanUsePropRevive(propType);
            var (isCanUse, error) = result;
            if (!isCanUse)
            {
                return (false, error);
            }

            var (useResult, error2) = propScriptList[propType].UseProp();
            isCanUse = useResult;
            error = error2;
            if (useResult)
            {
                OnUsePropSuccess(propType);
                return (true, error);
            }
            else
            {
                return (isCanUse, error);
            }
        }

        /// <summary>
        /// PropUseCount is keyed by the prop type cast to int; a first use adds the key with 1,
        /// later uses increment it, and the level is saved after each count.
        /// </summary>
        private void OnUsePropSuccess(PropType propType)
        {
            var list = Singleton<JamClearActivityManager>.Instance.levelManager.PropUseCount;
            var key = (int)propType;
            if (list.ContainsKey(key))
            {
                list[key]++;
            }
            else
            {
                list.Add((int)propType, 1);
            }

            Singleton<JamClearActivityManager>.Instance.levelManager.SaveLevel();

            // Any prop other than undo empties the undo queue and resets its three-step flag, so
            // undo can never step back past another prop's use.
            if (propType != PropType.Revoke)
            {
                ((JamClearLevelRevokeProp)propScriptList[PropType.Revoke]).ClearQueue();
            }
        }

        //清空撤销队列
        public void ClearRevokeQueue()
        {
            ((JamClearLevelRevokeProp)propScriptList[PropType.Revoke]).ClearQueue();
        }

        //获取撤销记录
        public List<Dictionary<RevokePropActionType, List<UseAction>>> GetRevokeQueue()
        {
            // The undo script's own list is returned, not a copy, so changes made by the caller
            // show up in the undo queue.
            var revokeProp = (JamClearLevelRevokeProp)propScriptList[PropType.Revoke];
            return revokeProp.GetRevokeQueue();
        }
    }
}
