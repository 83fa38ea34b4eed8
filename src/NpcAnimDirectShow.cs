/*
 * Teleports an NPC to its behavior's configured position and rotation as one animation state, then
 * reports completion after a delay that the owner polls through IsStateComplete. Excute hides the
 * entity, moves it by navmesh warp or by setting the transform, shows it again and resets its
 * animation to idle. Complete applies the same move at once with no visibility change. Clear
 * cancels whichever timeout is pending.
 */
using UnityEngine;
using UnityEngine.AI;
using ShineEngine;

public class NpcAnimDirectShow : NpcAnimStateBase
{
    private Vector3 targetPos = Vector3.zero;
    private Vector3 targetRotate = Vector3.zero;
    private bool isComplete;

    private int timeIndex = -1;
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
        m_charaterEntity.SetVisible(false, false, false, 0.3f);
        if (hasRotate)
        {
            m_charaterEntity.transform.eulerAngles = targetRotate;
        }

        // Warp moves an agent that is on the navmesh; off the navmesh the agent is disabled and
        // the transform is set directly.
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
        m_charaterEntity.SetVisible(true, false, true, 0.3f);
        m_charaterEntity.npcAnimation.ClearAnim();

        // Outside an adventure there is an extra 400 ms wait before keepTime starts, so keepTime
        // 1000 completes about 1400 ms after Excute. Inside an adventure it completes after 1000
        // ms. A keepTime of 0 or less skips the keepTime wait.
        if (!AdventureControl.Instance.IsInAdventure)
        {
            timeIndex = TimeDriver.instance.setTimeOut(() =>
            {
                if (keepTime > 0)
                {
                    // Reassigning timeIndex keeps it pointing at the pending timeout, so Clear
                    // cancels the right one.
                    timeIndex = TimeDriver.instance.setTimeOut(() =>
                    {
                        OnEnd();
                    }, keepTime);
                }
                else
                {
                    OnEnd();
                }
            },400);
        }
        else
        {
            if (keepTime > 0)
            {
                timeIndex = TimeDriver.instance.setTimeOut(OnEnd, keepTime);
            }
            else
            {
                OnEnd();
            }
        }
    }
    
    private void OnEnd()
    {
        isComplete = true;
    }

    public override bool IsStateComplete()
    {
        return isComplete;
    }

    public override void Clear()
    {
        if (timeIndex > 0)
        {
            TimeDriver.instance.clearTimeOut(timeIndex);
        }
        timeIndex = -1;
    }

    /// <summary>
    /// Reads position and rotation from the config itself, so it does not depend on Excute having
    /// run.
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
        return NpcAnimationState.DirectShow;
    }
}
