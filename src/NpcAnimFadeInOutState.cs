/*
 * Moves an NPC to its configured position and rotation behind a fade, using two chained timeouts.
 * The entity fades out; 500 ms later it is rotated, placed and starts fading in. OnEnd marks the
 * state complete 500 ms after that, about one second in all. Complete applies the same placement
 * at once, and Clear cancels both pending timeouts.
 */
using UnityEngine;
using ShineEngine;

public class NpcAnimFadeInOutState : NpcAnimStateBase
{
    private Vector3 targetPos = Vector3.zero;
    private Vector3 targetRotate = Vector3.zero;
    private bool isComplete;

    private int timeIndex = -1;
    private int timeIndex2 = -1;

    private int keepTime;
    private bool hasRotate;

    public override void Excute()
    {
        base.Excute();
        targetPos = new Vector3(m_behaviorConfig.position[0], m_behaviorConfig.position[1],
            m_behaviorConfig.position[2]);
        if (m_behaviorConfig.rotate.Length == 3)
        {
            hasRotate = true;
            targetRotate = new Vector3(m_behaviorConfig.rotate[0], m_behaviorConfig.rotate[1],
                m_behaviorConfig.rotate[2]);
        }

        keepTime = m_behaviorConfig.keepTime;
        
        StateFadeOut();
    }
    
    /// <summary>
    /// Writes a message prefixed with the NPC's HeroId to the error log.
    /// </summary>
    void TestDebug(string log)
    {
        Ctrl.errorLog($"{m_charaterEntity.HeroId}__ {log}");
    }
    
    private void StateFadeOut()
    {
        m_charaterEntity.SetVisible(false, false, true, 0.5f);
        // Placement waits until the fade-out timeout fires, so the jump happens while the NPC is
        // hidden.
        timeIndex = TimeDriver.instance.setTimeOut(() =>
        {
            if (hasRotate)
            {
                m_charaterEntity.transform.eulerAngles = targetRotate;
            }

            // Warp moves an agent on the navmesh; off it, the agent is disabled and the transform
            // is set directly.
            if (m_charaterEntity.navMeshAgent.isOnNavMesh)
            {
                m_charaterEntity.navMeshAgent.enabled = true;
                m_charaterEntity.navMeshAgent.Warp(targetPos);
            }
            else
            {
                m_charaterEntity.navMeshAgent.enabled = false;
                m_charaterEntity.transform.position = targetPos;
            }

            StateFadeIn();
        }, 500);
    }

    private void StateFadeIn()
    {
        m_charaterEntity.SetVisible(true, false, true, 0.5f);
        timeIndex2 = TimeDriver.instance.setTimeOut(() =>
        {
            OnEnd();
        }, 500);
    }

    private void OnEnd()
    {
        isComplete = true;
    }

    public override bool IsStateComplete()
    {
        return isComplete;
    }

    /// <summary>
    /// Only positive handles are cancelled; both fields are reset to -1 afterwards.
    /// </summary>
    public override void Clear()
    {
        if (timeIndex > 0)
        {
            TimeDriver.instance.clearTimeOut(timeIndex);
        }

        timeIndex = -1;
        if (timeIndex2 > 0)
        {
            TimeDriver.instance.clearTimeOut(timeIndex2);
        }

        timeIndex2 = -1;
    }

    /// <summary>
    /// Reads the target from the config again, so it does not rely on Excute, and skips both fades.
    /// </summary>
    public override void Complete()
    {
        targetPos = new Vector3(m_behaviorConfig.position[0], m_behaviorConfig.position[1],
            m_behaviorConfig.position[2]);
        if (m_behaviorConfig.rotate.Length == 3)
        {
            hasRotate = true;
            targetRotate = new Vector3(m_behaviorConfig.rotate[0], m_behaviorConfig.rotate[1],
                m_behaviorConfig.rotate[2]);
        }

        if (hasRotate)
        {
            m_charaterEntity.transform.eulerAngles = targetRotate;
        }

        if (m_charaterEntity.navMeshAgent.isOnNavMesh)
        {
            m_charaterEntity.navMeshAgent.enabled = true;
            m_charaterEntity.navMeshAgent.Warp(targetPos);
        }
        else
        {
            m_charaterEntity.navMeshAgent.enabled = false;
            m_charaterEntity.transform.position = targetPos;
        }
        OnEnd();
    }

    public override NpcAnimationState GetState()
    {
        return NpcAnimationState.FadeInOut;
    }
}
