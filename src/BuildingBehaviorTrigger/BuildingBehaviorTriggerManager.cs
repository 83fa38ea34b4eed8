/*
 * Plays Spine animations on a building when roles step into its trigger volume. OnTriggerEnter
 * asks every BuildingBehaviorTrigger on the same object whether enter may play. If all agree, it
 * plays each _triggerEnter animation and sets bIsPlayedEnter. From then on, Update asks the
 * triggers about exit every frame. Once all agree, it plays the _triggerExit animations and clears
 * the flag. OnValidate adds the trigger components listed in _triggerAction and sets up the
 * physics components that the trigger callback needs.
 */
using UnityEngine;
using Farm.Logic;

namespace BuildingBehaviorTrigger
{
    /// <summary>
    /// OnValidate makes the Rigidbody kinematic and the BoxCollider a trigger. OnTriggerEnter then
    /// fires without physics pushing anything around.
    /// </summary>
    [RequireComponent(typeof(Rigidbody), typeof(BoxCollider))]
    [ExecuteInEditMode]
    public class
        BuildingBehaviorTriggerManager : MonoBehaviour
    {
        [Header("触发的行为类型")] public RoleAction[] _triggerAction;
        [Header("触发的建筑表现")] public BuildingBehaviorType _BuildingBehavior;

        public SpineTriggerAnim[] _triggerEnter;
        public SpineTriggerAnim[] _triggerExit;

        /// <summary>
        /// These are gathered once in Start, so trigger components added later are not consulted.
        /// </summary>
        private BuildingBehaviorTrigger[] _triggers;

        void Start()
        {
            _triggers = gameObject.GetComponents<BuildingBehaviorTrigger>();
        }


        private void Update()
        {
            // Exit is polled only after an enter has played.
            if (!bIsPlayedEnter)
            {
                return;
            }

            PlayExitAnim();
        }

        /// <summary>
        /// 播放动画，模拟Animator.Play，需要工程加载common库
        /// </summary>
        /// <param name="obj">需要播放动画的Spine.Unity.SkeletonAnimation</param>
        /// <param name="animationName">动画名字</param>
        /// <param name="loop">是否循环</param>
        public void PlaySpineAnim(Spine.Unity.SkeletonAnimation obj, string animationName, bool loop = false)
        {
            bool bIsHasAnimation = false;

            // Returns quietly when the skeleton or its animation data is missing.
            if (obj == null || obj.Skeleton == null || obj.Skeleton.Data == null ||
                obj.Skeleton.Data.Animations == null)
            {
                return;
            }

            for (int i = 0; i < obj.Skeleton.Data.Animations.Count; i++)
            {
                if (obj.Skeleton.Data.Animations.Items[i].Name == animationName)
                {
                    bIsHasAnimation = true;
                    break;
                }
            }

            if (bIsHasAnimation)
            {
                // Track 0 is changed only when a different animation is current. Repeated enter
                // calls therefore do not restart a running animation.
                if (obj.AnimationName != animationName)
                {
                    obj.state.SetAnimation(0, animationName, loop);
                }

            }
            else if (!bIsHasAnimation)
            {
                Debug.LogError("Enter the wrong animation name , please check the input text ! ");
            }
        }

        public void PlayExitAnim()
        {
            bool bPlay = true;
            for (int i = 0; i < _triggers.Length; i++)
            {
                // The && short-circuits, so once one trigger refuses, the triggers after it are
                // not asked. Their order on the GameObject can matter.
                bPlay = bPlay && _triggers[i].BIsPlayExit();
            }

            // With no trigger components, nothing ever plays.
            if (_triggers.Length > 0 && bPlay)
            {
                for (int i = 0; i < _triggerExit.Length; i++)
                {
                    PlaySpineAnim(_triggerExit[i].Animation, _triggerExit[i].aniName);
                }

                bIsPlayedEnter = false;
            }
        }

        /// <summary>
        /// True between a played enter and its matching exit.
        /// </summary>
        bool bIsPlayedEnter = false;

        public void PlayEnterAnim(Transform tran)
        {
            bool bPlay = true;
            for (int i = 0; i < _triggers.Length; i++)
            {
                // BIsPlayEnter can have side effects; the collider-range trigger records the role.
                // A trigger is skipped by the short-circuit once an earlier one refuses.
                bPlay = bPlay && _triggers[i].BIsPlayEnter(tran);
            }

            if (_triggers.Length > 0 && bPlay)
            {
                for (int i = 0; i < _triggerEnter.Length; i++)
                {
                    PlaySpineAnim(_triggerEnter[i].Animation, _triggerEnter[i].aniName);
                }

                bIsPlayedEnter = true;
            }
        }

        void OnTriggerEnter(Collider other)
        {
            PlayEnterAnim(other.transform);
        }


        void OnValidate()
        {
            // Each action adds its component only if it is not already present. Repeated actions
            // therefore still give one component each.
            if (_triggerAction != null)
            {
                for (int i = 0; i < _triggerAction.Length; i++)
                {
                    switch (_triggerAction[i])
                    {
                        case RoleAction.eColliderRange:
                            GetOrAddComponent<BuildingBehaviorColliderRange>();
                            break;
                        case RoleAction.eAnimControl:
                            GetOrAddComponent<BuildingBehaviorAnimControl>();
                            break;
                    }
                }
            }

            GetComponent<Rigidbody>().isKinematic = true;
            GetComponent<BoxCollider>().isTrigger = true;
        }

        /// <summary>
        /// Returns the existing component of type T or adds a new one.
        /// </summary>
        T GetOrAddComponent<T>() where T : BuildingBehaviorTrigger
        {
            T t = gameObject.GetComponent<T>();
            if (null == t)
            {
                t = gameObject.AddComponent<T>();
            }

            return t;
        }
    }
}
