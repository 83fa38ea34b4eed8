/*
 * Turns an NPC behavior id into a queue of animation states. It walks a chain of behavior configs
 * and asks the NpcAnimStateFactory singleton for one or more states per config. ParseData clears
 * and refills the one queue the parser owns, so the next call on the same parser empties any queue
 * it returned earlier. SetCharaterEntity should be called first so the states get an entity.
 * During an adventure, ordinary moves are checked against a navmesh path and may become instant
 * DirectShow moves instead of walks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class AICharaterDataParse : AIBaseDataParse
{
    private Queue<NpcAnimStateBase> stateQueue = new Queue<NpcAnimStateBase>();
    private CharaterEntity m_charaterEntity;
    
    public Queue<NpcAnimStateBase> ParseData(int id)
    {
        CollectAnimation(id);
        return this.stateQueue;
    }

    public void SetCharaterEntity(CharaterEntity charaterEntity)
    {
        m_charaterEntity = charaterEntity;
    }
    
    /// <summary>
    /// Starts from the root config of behaviorId. After each config it picks one of nextIds,
    /// weighted by nextPercents, and looks that config up under the same behaviorId. It stops when
    /// nextIds is empty or the lookup returns null.
    /// </summary>
    private void CollectAnimation(int behaviorId)
    {
        stateQueue.Clear();
        GNPCBehaviorConfig behaviorConfig = GNPCBehaviorConfig.getG(behaviorId);
        while (behaviorConfig != null)
        {
            CollectBehavior(behaviorConfig);
            if (behaviorConfig.nextIds.Length == 0) break;
            int nextId = BuildUtils.GetRandom(behaviorConfig.nextIds, behaviorConfig.nextPercents);
            behaviorConfig = GNPCBehaviorConfig.getG(behaviorId, nextId);
        }
    }
    
    /// <summary>
    /// Enqueues states for one config in a fixed order: the move (only when position holds three
    /// values), then OnHide for types 2 and 3, then Speak when speakIds is non-empty, then
    /// PlayBehavior when animId is positive. For example, type 2 with speak ids and animId 7 yields
    /// Walk, OnHide, Speak, PlayBehavior.
    /// </summary>
    private void CollectBehavior(GNPCBehaviorConfig behaviorConfig)
    {
        if (behaviorConfig.position.Length == 3)
        {
            //传送类行为，暂时放在这里处理
            if (behaviorConfig.behaviorType == 1)
            {
                var state = Singleton<NpcAnimStateFactory>.Instance.CreateAnimState(NpcAnimationState.DirectShow, m_charaterEntity, behaviorConfig);
                stateQueue.Enqueue(state);
            }
            else if (behaviorConfig.behaviorType == 4)
            {
                var state = Singleton<NpcAnimStateFactory>.Instance.CreateAnimState(NpcAnimationState.FadeInOutAndCameraMove, m_charaterEntity, behaviorConfig);
                stateQueue.Enqueue(state);
            }
            else if (behaviorConfig.behaviorType == 5)
            {
                var state = Singleton<NpcAnimStateFactory>.Instance.CreateAnimState(NpcAnimationState.FadeInOut, m_charaterEntity, behaviorConfig);
                stateQueue.Enqueue(state);
            }
            else
            {
                var animState = CheckAdventureWalkState(behaviorConfig);
                var state = Singleton<NpcAnimStateFactory>.Instance.CreateAnimState(animState, m_charaterEntity, behaviorConfig);
                stateQueue.Enqueue(state);

                if (behaviorConfig.behaviorType == 2 || behaviorConfig.behaviorType == 3)
                {
                    var onHideState = Singleton<NpcAnimStateFactory>.Instance.CreateAnimState(NpcAnimationState.OnHide, m_charaterEntity, behaviorConfig);
                    stateQueue.Enqueue(onHideState);
                }
            }
        }

        if (behaviorConfig.speakIds.Length != 0)
        {
            var state = Singleton<NpcAnimStateFactory>.Instance.CreateAnimState(NpcAnimationState.Speak, m_charaterEntity, behaviorConfig);
            stateQueue.Enqueue(state);
        }

        if (behaviorConfig.animId > 0)
        {
            var state = Singleton<NpcAnimStateFactory>.Instance.CreateAnimState(NpcAnimationState.PlayBehavior, m_charaterEntity, behaviorConfig);
            stateQueue.Enqueue(state);
        }
    }

    /// <summary>
    /// Returns DirectShow only inside an adventure, with an entity set, and when CheckCanTeleport
    /// returns true; otherwise returns Walk.
    /// </summary>
    private NpcAnimationState CheckAdventureWalkState(GNPCBehaviorConfig behaviorConfig)
    {
        var animState = NpcAnimationState.Walk;
        if (!AdventureControl.Instance.IsInAdventure)
        {
            return animState;
        }

        if (m_charaterEntity == null)
        {
            return animState;
        }

        if (CheckCanTeleport(behaviorConfig))
        {
            return NpcAnimationState.DirectShow;
        }

        return animState;
    }

    private bool CheckCanTeleport(GNPCBehaviorConfig behaviorConfig)
    {
        Vector3 targetPos = Vector3.right * behaviorConfig.position[0] +
                            Vector3.up * behaviorConfig.position[1] +
                            Vector3.forward * behaviorConfig.position[2];
        var tran = m_charaterEntity.transform;
        UnityEngine.AI.NavMeshAgent navMeshAgent = m_charaterEntity.navMeshAgent;
        // The agent is switched on with position and rotation updates off, so CalculatePath can
        // plan without moving the transform; it is left disabled afterwards.
        navMeshAgent.enabled = true;
        navMeshAgent.updateRotation = false;
        navMeshAgent.updatePosition = false;
        NavMeshPath path = new NavMeshPath();
        if (m_charaterEntity.navMeshAgent.isOnNavMesh)
        {
            m_charaterEntity.navMeshAgent.CalculatePath(targetPos, path);
        }
        Vector3[] corners = path.corners;
        navMeshAgent.enabled = false;
        float allDistance = 0;
        float lastDistance = 0;
        if (corners.Length > 1)
        {
            for (int i = 1; i < corners.Length; i++)
            {
                allDistance += Vector3.Distance(corners[i - 1], corners[i]);
            }

            // lastDistance is the straight-line distance from the path's first corner to the
            // target, not the path length. When the agent is off the navmesh the path is empty and
            // lastDistance stays 0.
            lastDistance = Vector3.Distance(corners[0], targetPos);
        }
        
        if (AdventureControl.Instance.Pipeline.IsClearing())
        {
            return true;
        }

        if (lastDistance >= AdventureControl.Instance.CurrentAdventureMainConfig.adventureTiggerFadeInOutDistance)
        {
            return true;
        }

        return false;
    }
}
