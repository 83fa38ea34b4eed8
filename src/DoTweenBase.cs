/*
 * Holds the shared playback logic for the component tweens. A subclass supplies the tween in
 * DoAnimation or DoAnimationBack, plus the snap and capture methods. This class wraps that tween
 * in a sequence with delay, easing, loops and a leading interval. On Awake, a component with a
 * nonzero groupId registers in UITweenGroupManager under a key built from its outermost UI panel,
 * and it unregisters on destroy. Play rebuilds everything on each call after killing the previous
 * tweens.
 */
using DG.Tweening;
using UnityEngine;
using ShineEngine;
using System;

public abstract class DoTweenBase : MonoBehaviour
{
    [Header("动画组id,0不注册")]
    public int groupId;
    [Header("动画触发方式")]
    [SerializeField]
    private DoTweenStyle m_tweenStyle;
    [Header("延时:")]
    public float delayTime;
    [Header("持续时间:")]
    public float duration = 1;
    [Header("使用自定义曲线")]
    public bool useOwnerCurve = true;
    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
    public Ease sysytemCurve = Ease.InOutQuad;
    [Header("正向系统曲线")]
    public bool useSysytemCurve;
    public Ease sysytemBackCurve = Ease.InOutQuad;
    [Header("反向系统曲线")]
    public bool useBackSysytemCurve;
    [Header("循环次数,设置为-1时为循环动画")]
    public int loopCount = 1;
    public float intervalTime;

    [SerializeField]
    private DoTweenType m_tweenType;

    [Header("独立于Unity的Time.timeScale")]
    public bool isIndependentUpdate;

    protected Tweener m_tweener;
    private Sequence m_IntervalSequence;

    private GameObject rootObj;
    private int rootHash;

    private Action callBack;


    protected abstract void DoAnimation();

    protected abstract void DoAnimationBack();

    public DoTweenStyle TweenStyle
    {
        get { return m_tweenStyle; }
    }

    public abstract void SetCurrentValueToStart();

    public abstract void SetCurrentValueToEnd();

    public abstract void SetTransToStart();

    public abstract void SetTransToEnd();

    protected void Awake()
    {
        if (groupId != 0)
        {
            if (rootObj == null)//只用判断一次
            {
                // GetComponentsInParent lists this object first and then its ancestors, so the
                // last entry is the outermost UIElementComponent. It counts as the panel root only
                // when its name contains "UI".
                UIElementComponent[] elements = GetComponentsInParent<UIElementComponent>();
                if (elements.Length > 0)
                {
                    var uiElement = elements[elements.Length - 1];
                    if (uiElement.gameObject.name.Contains("UI"))
                    {
                        rootObj = uiElement.gameObject;
                        rootHash = rootObj.GetHashCode();
                    }
                }
            }
            if (rootObj != null)
            {
                // The key adds the root's hash to groupId, giving each panel root its own group.
                // When no root is found, the tween is never registered.
                UITweenGroupManager.Instance.AddPanelGroupTween(rootHash + groupId, this);
            }
        }
        // Init runs whether or not registration happened. Subclasses cache their components here,
        // and their snap methods skip work while those are still null.
        Init();
    }

    protected virtual void Init()
    {
    }

    private void OnDestroy()
    {
        if (groupId != 0)
        {
            UITweenGroupManager.Instance.RemovePanelGroupTween(rootHash + groupId, this);
        }
    }

    private void OnEnable()
    {
        if (Application.isPlaying)
        {
            // Auto-play happens only in play mode, so components marked ExecuteInEditMode do not
            // start tweens in the editor.
            if (m_tweenStyle == DoTweenStyle.OnAwake)
                Play();
        }
    }

    private void OnDisable()
    {
        // 暂停播放动画
        if (m_tweener != null)
            m_tweener.Pause();

        if (m_IntervalSequence != null)
            m_IntervalSequence.Kill();
    }

    public void Play(bool isToInitPos = true, bool forward = true)
    {
        // 杀死动画
        if (m_tweener != null)
            m_tweener.Kill();

        if (m_IntervalSequence != null)
            m_IntervalSequence.Kill();

        // 还原初始位置
        if (isToInitPos)
        {
            if(forward)
            {
                SetTransToStart();
            }
            else 
            {
                SetTransToEnd();
            }
        }
         
        // 生成动画
        if (forward)
        {
            // DoAnimation or DoAnimationBack must assign m_tweener, because every step below
            // dereferences it.
            DoAnimation();
        }
        else 
        {
            DoAnimationBack();
        }

        // 动画类型设置
        LoopType loopType = LoopType.Restart;
        if (m_tweenType == DoTweenType.PingPong)
            loopType = LoopType.Yoyo;
        else
            loopType = LoopType.Restart;

        // 动画延迟
        if (delayTime > 0)
            m_tweener.SetDelay(delayTime);

        // 设置动画自定义曲线
        m_IntervalSequence = DOTween.Sequence();
        m_IntervalSequence.SetUpdate(isIndependentUpdate);
        // Each SetEase replaces the previous one, so when both useOwnerCurve and useSysytemCurve
        // are set, the system curve wins.
        if (!forward && useBackSysytemCurve)
        {
            m_tweener.SetEase(sysytemBackCurve).SetAutoKill(true);
        }
        else
        {
            if (useOwnerCurve)
            {
                m_tweener.SetEase(animationCurve).SetAutoKill(true);
            }
            if (useSysytemCurve)
            {
                m_tweener.SetEase(sysytemCurve).SetAutoKill(true);
            }
        }

        // 设置动画参数
        m_IntervalSequence.Append(m_tweener).SetLoops(loopCount,loopType).SetAutoKill(true);
        m_IntervalSequence.PrependInterval(intervalTime);
        if (callBack != null)
        {
            // Only a callback set before Play is attached. It fires once and is then cleared, so
            // later Plays need a new SetActionCallBack.
            m_tweener.onComplete = ()=> 
            {
                if (callBack != null)
                {
                    callBack();
                    callBack = null;
                }
            };
        }
    }

    public void GoToPlay(float time)
    {
        Play();
        // Example: intervalTime 0.5, delayTime 0.2 and time 1 jump to 1.7 seconds, which is 1
        // second into the tween itself.
        m_IntervalSequence.Goto(intervalTime + (delayTime > 0 ? delayTime : 0) + time, true);
    }

    public void Complete()
    {
        // Completing first jumps the values to their end state. Stop, by contrast, kills without
        // completing and leaves the values where they are.
        if(m_IntervalSequence != null && m_IntervalSequence.IsActive())
            m_IntervalSequence.Complete();
        // 杀死动画
        if (m_IntervalSequence != null)
            m_IntervalSequence.Kill();
    }

    public void Stop()
    {
        if(m_tweener != null && m_tweener.IsActive())
            m_tweener.Kill();
        // 杀死动画
        if (m_IntervalSequence != null)
            m_IntervalSequence.Kill();
    }

    public void SetActionCallBack(Action callBack)
    {
        this.callBack = callBack;
    }

    /// <summary>
    /// 设置独立于 Unity TimeScale 的动画（设置为True即可不受 TimeScale影响）
    /// </summary>
    public void SetUpdate(bool isIndependentUpdate)
    {
        this.isIndependentUpdate = isIndependentUpdate;
        if(m_tweener != null)
            m_tweener.SetUpdate(this.isIndependentUpdate);
        if(m_IntervalSequence != null)
            m_IntervalSequence.SetUpdate(this.isIndependentUpdate);
    }

    public Tweener GetCurrTweener()
    {
        return m_tweener;
    }

    public bool IsTweenLiveing()
    {
        // Reports only on the tween itself, not on the surrounding sequence or its interval.
        return m_tweener != null && m_tweener.IsPlaying();
    }
}
