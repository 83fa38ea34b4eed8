/*
 * Base for NPC animation states. SetAnimData binds the entity, its HeroId and the behavior config
 * and sets status to Run; Excute then starts the state, and IsStateComplete reports when it has
 * finished. Each subclass here calls base.Excute first so that the interaction check runs.
 */
using UnityEngine;

public abstract class NpcAnimStateBase
{
	protected CharaterEntity m_charaterEntity;
	protected int m_npcId;
    protected GNPCBehaviorConfig m_behaviorConfig;
    protected Status status;
    public abstract bool IsStateComplete();
    public abstract void Clear();
    public abstract NpcAnimationState GetState();

	public GNPCBehaviorConfig behaviorConfig {
        get { return m_behaviorConfig; }
    }

    /// <summary>
    /// Returns the same config as behaviorConfig.
    /// </summary>
    public GNPCBehaviorConfig currentBehaviorConfig {
        get { return m_behaviorConfig; }
    }

    public enum Status {
        Run,
        Pause,
    }

    public virtual void SetAnimData(CharaterEntity charaterEntity, GNPCBehaviorConfig behaviorConfig, bool isForce)
    {
        m_charaterEntity = charaterEntity;
        m_npcId = charaterEntity.HeroId;
        m_behaviorConfig = behaviorConfig;
        status = Status.Run;
    }

    public virtual void Excute() {
        // An interactiveId of zero or less skips interaction, and both calls use the character
        // config id rather than m_npcId.
        if (m_behaviorConfig.interactiveId > 0 && Singleton<AIInteractiveSystem>.Instance.IsInCondition(m_charaterEntity.charaterConfig.id, m_behaviorConfig.interactiveId)) {
            Singleton<AIInteractiveSystem>.Instance.StartInteractiveAI(m_charaterEntity.charaterConfig.id, m_behaviorConfig.interactiveId);
        }
    }

    /// <summary>
    /// Pause and Resume only set status; NpcAnimWalkState reads it to halt movement while paused.
    /// </summary>
    public virtual void Pause() {
        status = Status.Pause;
    }

    public virtual void Resume() {
        status = Status.Run;
    }

    public virtual void SetActvie(bool isActive) {
        m_isActive = isActive;
    }

    protected bool m_isActive = true;

    public abstract void Complete();
}
