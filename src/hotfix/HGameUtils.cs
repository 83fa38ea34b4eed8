/*
 * Extension methods that start a named Spine animation on track 0 of a SkeletonGraphic or a
 * SkeletonAnimation. Before playing, each checks with CheckSpineAnim that the asset's skeleton
 * data contains the name. If the name is missing or the object is null, an error is logged and
 * nothing plays. An optional callback is attached to the new track entry's Complete event.
 */
#region DEBUG

using Spine.Unity;
using System;
using ShineEngine;
using Spine;

#endregion

namespace Hotfix
{
    public static class HGameUtils
    {
        /// <summary>
        ///	给spine骨骼动画附加播放回调
        /// </summary>
        public static void Play(this SkeletonGraphic anim, string name, bool isLoop = true, Action callBack = null)
        {
            if (anim == null)
            {
                Ctrl.errorLog("anim is null");
                return;
            }

            TrackEntry entry;
            if (CheckSpineAnim(anim.skeletonDataAsset, name))
            {
                // SetAnimation on track 0 replaces whatever is playing on that track.
                entry = anim.AnimationState.SetAnimation(0, name, isLoop);
                if (callBack != null)
                {
                    // Spine raises Complete at the end of every loop, so with isLoop true the
                    // callback runs each time the animation loops.
                    entry.Complete += (trackEntry) =>
                    {
                        if (callBack != null)
                        {
                            callBack();
                        }
                    };
                }
            }
            else
            {
                // The message includes the object's ToString and the missing animation name.
                Ctrl.errorLog("anim name = " + anim, " 没有动画名字 name=" + name + " 请检查");
            }
        }

        /// <summary>
        ///	给spine骨骼动画附加播放回调
        /// </summary>
        public static void Play(this SkeletonAnimation anim, string name, bool isLoop,
            Action callBack = null)
        {
            if (anim == null)
            {
                Ctrl.errorLog("anim is null");
                return;
            }

            TrackEntry entry;
            if (CheckSpineAnim(anim.skeletonDataAsset, name))
            {
                // Same flow as the SkeletonGraphic overload, except it reads the state property
                // and isLoop has no default.
                entry = anim.state.SetAnimation(0, name, isLoop);
                if (callBack != null)
                {
                    entry.Complete += (trackEntry) =>
                    {
                        if (callBack != null)
                        {
                            callBack();
                        }
                    };
                }
            }
            else
            {
                Ctrl.errorLog("anim name = " + anim, " 没有动画名字 name=" + name + " 请检查");
            }
        }

        /// <summary>
        /// The name must match exactly, as SetAnimation needs: "idle" does not pass for an
        /// animation named "idle_loop". A null asset counts as not found.
        /// </summary>
        public static bool CheckSpineAnim(SkeletonDataAsset asset, string animName)
        {
            if (asset == null)
            {
                return false;
            }

            // Copies the animation list and scans it in order, skipping null entries. The first
            // exact, case-sensitive match returns true.
            Animation[] animations = asset.GetSkeletonData(false).Animations.ToArray();
            for (int i = 0; i < animations.Length; i++)
            {
                if (animations[i] != null)
                {
                    if (animations[i].Name == animName)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
