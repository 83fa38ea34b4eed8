/*
 * Runs one configured effect through a small state machine: the asset loads hidden in Delay, then
 * Tick advances a millisecond timer. After effectDelayTime the effect is placed and shown (Play).
 * After effectKeepTime it either plays a one-shot hide animation (Hide) and ends after hideTime,
 * or ends at once. Ending removes the entry from BuildEffectController and destroys the object.
 * For example, with a 500 ms delay and a 2000 ms keep time and no hide animation, the effect shows
 * at about 0.5 s and is gone at about 2.5 s.
 */
using System;
using ShineEngine;
using UnityEngine;
using Spine;
using Spine.Unity;

public class BuildEffectEntity : BuildEntityBase
{
    public enum Status
    {
        ReadyAsset = 0,//准备创建
        End = 1,//结束
        Time = 2,//故事触发
        Delay = 3,//延迟触发
        Play = 4,//播放
        Hide = 5,//隐藏结束
    }

    private GEffectConfig m_effectConfig;
    private Transform m_parent;
    private float timesection;
    /// <summary>
    /// Defaults to ReadyAsset (0), so Tick does nothing until LoadComplete moves it to Delay.
    /// </summary>
    private Status m_currentStatus;
    private long entityId;

    public BuildEffectEntity(long entityId, int effectId, Transform parent)
    {
        this.entityId = entityId;
        m_effectConfig = GEffectConfig.getG(effectId);
        m_parent = parent;
        SetResPath(m_effectConfig.effectPath);
    }


    public override void LoadAsset()
    {
        base.LoadAsset();
    }

    protected override void LoadComplete(UnityEngine.Object obj)
    {
        base.LoadComplete(obj);
        if (obj == null)
        {
            return;
        }

        // The object starts hidden; InitEffect shows it only once the delay has passed.
        m_currentStatus = Status.Delay;
        m_gameobject.SetActive(false);
    }

    public virtual void Tick()
    {
        // ReadyAsset, End and Time all compare at or below Time, so unloaded, finished and
        // Time-state entities are not advanced.
        if (m_currentStatus <= Status.Time)
        {
            return;
        }

        // Config times are in milliseconds, so the frame time in seconds is scaled by 1000.
        timesection += Time.deltaTime * 1000;
        if (m_currentStatus == Status.Delay && timesection >= m_effectConfig.effectDelayTime)
        {
            m_currentStatus = Status.Play;
            // The timer restarts at 0 so effectKeepTime counts from the moment the effect appears,
            // not from load.
            timesection = 0;
            InitEffect();
        }

        if (m_currentStatus == Status.Play)
        {
            // The object can be destroyed from outside; the entity then cleans itself up instead
            // of touching a missing transform.
            if (transform == null)
            {
                Clear();
                return;
            }

            if (timesection >= m_effectConfig.effectKeepTime)
            {
                timesection = 0;
                // The Hide phase is used only when both a positive hideTime and an animation name
                // are configured; otherwise the effect ends right away.
                if (m_effectConfig.hideTime > 0 && !String.IsNullOrEmpty(m_effectConfig.hideAnim))
                {
                    SkeletonAnimation anim = transform.GetComponent<SkeletonAnimation>();
                    if (anim != null && anim.skeleton != null)
                    {
                        anim.AnimationState.SetAnimation(0, m_effectConfig.hideAnim, false);
                    }

                    // The timer was just reset, so the Hide check below cannot end the effect in
                    // this same frame.
                    m_currentStatus = Status.Hide;
                }
                else
                {
                    m_currentStatus = Status.End;
                    Clear();
                }
            }
        }

        if (m_currentStatus == Status.Hide)
        {
            if (transform == null)
            {
                Clear();
                return;
            }

            if (timesection >= m_effectConfig.hideTime)
            {
                Clear();
            }
        }
    }

    public void Clear()
    {
        BuildEffectController.Instance.RemoveBuildEffect(entityId);
        Destroy();
    }

    /// <summary>
    /// In follow mode the effect is parented to m_parent, and the config offset and rotation are
    /// applied locally. Otherwise it stays where it is: the offset is turned into a world point
    /// through the parent, and the parent's world euler angles are added to the configured
    /// rotation.
    /// </summary>
    private void InitEffect()
    {
        Vector3 pos = Vector3.zero;
        Vector3 angle = Vector3.zero;
        GGameUtils.SetLayer(m_gameobject, LayerMask.NameToLayer("Hero"), false);
        if (m_effectConfig.isFollow)
        {
            if (m_parent != null)
            {
                transform.SetParent(m_parent, false);
            }
        }
        else
        {
            if (m_parent != null)
            {
                angle = m_parent.eulerAngles;
            }
        }

        // An offset or rotation array is used only when it has exactly three values; any other
        // length leaves the zero default.
        if (m_effectConfig.effectPosition.Length == 3)
        {
            pos += new Vector3(m_effectConfig.effectPosition[0], m_effectConfig.effectPosition[1],
                m_effectConfig.effectPosition[2]);
        }

        Quaternion qua = Quaternion.Euler(Vector3.zero);
        if (m_effectConfig.effectRotation.Length == 3)
        {
            qua = Quaternion.Euler(m_effectConfig.effectRotation[0] + angle.x,
                m_effectConfig.effectRotation[1] + angle.y, m_effectConfig.effectRotation[2] + angle.z);
        }

        if (m_effectConfig.isFollow)
        {
            transform.localPosition = pos;
            transform.localRotation = qua;
        }
        else
        {
            if (m_parent != null)
                pos = m_parent.TransformPoint(pos);
            transform.SetPositionAndRotation(pos, qua);
        }

        transform.localScale = Vector3.one;
        m_gameobject.SetActive(true);
    }
}
