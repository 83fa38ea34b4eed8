/*
 * Hides or removes an NPC and keeps the state running until a millisecond counter reaches the
 * config's keepTime. Excute and Complete both remove the character through CharaterControl when
 * behaviorType is 2, and hide it otherwise.
 */
using UnityEngine;

public class NpcAnimHideState : NpcAnimStateBase
{
    private bool isComplete = false;
    protected float timesection = 0f;

    public override void Excute()
    {
        base.Excute();
        isComplete = true;
        if (m_behaviorConfig.behaviorType == 2) {
            Singleton<CharaterControl>.Instance.RemoveCharater(m_npcId);
            return;
        }
        // Excute hides the character through CharaterControl by id, while Complete fetches the
        // entity and hides it itself with a 0.3 argument.
        Singleton<CharaterControl>.Instance.SetCharaterVisible(m_npcId, false);
    }

	public override bool IsStateComplete()
	{
		// Adds deltaTime*1000 each frame (deltaTime is already scaled); at 0.02 s that is 20, so
		// a keepTime of 1000 ends after 50 frames.
		timesection += Time.deltaTime*1000;
		if (timesection >= m_behaviorConfig.keepTime) {
			return true;
		}
		return false;
	}

	public override void Clear()
    {
		// Resets the counter so that a reused state waits the full keepTime again.
		timesection = 0;
	}

	public override NpcAnimationState GetState()
	{
		return NpcAnimationState.OnHide;
	}

    public override void Complete()
    {
        isComplete = true;
        if (m_behaviorConfig.behaviorType == 2) {
            Singleton<CharaterControl>.Instance.RemoveCharater(m_npcId);
            return;
        }
        var entity = Singleton<CharaterControl>.Instance.GetNpcEntityById(m_npcId, false);
        if (entity == null) {
            return;
        }
        entity.SetVisible(false, false, true, 0.3f);
    }

}
