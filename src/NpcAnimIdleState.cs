/*
 * Idle state that runs the base interaction check, then calls AddEnd(false) on the NPC's
 * animation. IsStateComplete always returns false, so the state never ends by itself.
 */
using UnityEngine;

public class NpcAnimIdleState : NpcAnimStateBase
{
    private bool isForce;


    public void SetData(bool isForce) {
        this.isForce = isForce;
    }

	public override void Excute()
    {
        base.Excute();
		// Without an animation component there is nothing to play.
		if (m_charaterEntity.npcAnimation == null) {
			return;
		}
        Debug.Log("--- idle"+ m_npcId);
        m_charaterEntity.npcAnimation.AddEnd(false);
	}

	public override bool IsStateComplete()
	{
		return false;
	}

	public override void Clear()
    {
	}

	public override NpcAnimationState GetState()
	{
		return NpcAnimationState.Idle;
	}

    public override void Complete()
    {
    }

}
