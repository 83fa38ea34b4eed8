/*
 * Opens a speech UI for the NPC with one randomly chosen speakIds entry and reports completion on
 * the first check.
 */
using UnityEngine;

public class NpcAnimSpeakState : NpcAnimStateBase
{
	public override void Clear()
	{

	}

	public override void Excute()
    {
        base.Excute();
        if (m_behaviorConfig.speakIds.Length == 0) {
			return;
		}
        // The int overload of Random.Range excludes its maximum, so the index runs from 0 to
        // Length - 1.
        int randomIndex = Random.Range(0, m_behaviorConfig.speakIds.Length);
        HBuildSpeakUI.Open(m_npcId, m_behaviorConfig.speakIds[randomIndex]);
    }

	public override NpcAnimationState GetState()
	{
		return NpcAnimationState.Speak;
	}

	public override bool IsStateComplete()
	{
		return true;
	}

	public override void Pause()
	{
		base.Pause();
	}

	public override void Resume()
	{
		base.Resume();
	}


	public override void Complete()
	{

	}
}
