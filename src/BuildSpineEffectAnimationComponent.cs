/*
 * Holds inspector settings for a delayed start, loop and end Spine animation and caches the
 * sibling SkeletonAnimation in Awake; nothing here reads the settings.
 */
using Spine.Unity;
using UnityEngine;

public class BuildSpineEffectAnimationComponent : MonoBehaviour
{
    Spine.Unity.SkeletonAnimation animation;
    [Header("延时时间")] public float delayTime = 0;
    [Header("初始动画")] public string startAnim;
    [Header("循环动画")] public string loopAnim;
    [Header("循环时间")] public float loopTime = 0;
    [Header("结束动画")] public string endAnim;
    void Awake()
    {
        animation = this.GetComponent<SkeletonAnimation>();
    }
}
