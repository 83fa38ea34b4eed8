/*
 * Plays the configured behavior animation, with its sound when soundId is positive, and reports
 * completion once the elapsed milliseconds reach the clip length plus any loop hold time. Excute
 * calls Clear before playing so each run counts from zero, and IsStateComplete adds each frame's
 * time.
 */
using UnityEngine;

public class NpcAnimPlayBehaviorState : NpcAnimStateBase
{
    private float m_behaviorCostTime = 0;
    private float m_behaviorRecordTime = 0;
    private float m_animRecordTime = 0f;
    private int m_currentAnimIndex = 0;



    public override void Excute()
    {
        base.Excute();
		if (m_behaviorConfig == null) {
            Debug.LogError("m_behaviorConfig null");
            return;
        }
        var animInfo = GNPCCharaterAnimConfig.getG(m_behaviorConfig.animId, HGameC.player.hrole.IsUseNewRole());
        int keepTime = 0;
        if (animInfo == null) {
            Debug.LogError(m_behaviorConfig.id + "," + m_behaviorConfig.animId);
            return;
        }
        // Only looping clips hold for keepTime; a one-shot clip lasts its own length.
        if (animInfo.isLoop) {
            keepTime = m_behaviorConfig.keepTime;
        }else {
            keepTime = 0;
        }
        Clear();
        m_charaterEntity.npcAnimation.Play(m_behaviorConfig.animId, true, keepTime);

        // Example: a looping clip with animTime 1.5 s and keepTime 2000 gives 1500 + 2000 - 10 =
        // 3490 ms, which is 10 ms short of the full length.
        m_animRecordTime = (animInfo.animTime * 1000 + keepTime) - 10f; ;
        if (m_behaviorConfig.soundId > 0) {
            GMainC.audio.playSoundByID(m_behaviorConfig.soundId, true);
        }
    }


	public override void Clear()
	{
		m_behaviorRecordTime  = 0;
	}

	public override bool IsStateComplete()
	{
        m_behaviorRecordTime += Time.deltaTime * 1000;
        if (m_behaviorRecordTime >= m_animRecordTime) {
			return true;
		}
		return false;
	}

	public override NpcAnimationState GetState()
	{
		return NpcAnimationState.PlayBehavior;
	}

	public override void Complete()
	{

	}
}
