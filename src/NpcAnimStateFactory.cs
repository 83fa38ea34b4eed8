/// <summary>
/// Singleton that builds a new state object for PlayBehavior, Speak, Walk, DirectShow, OnHide,
/// FadeInOutAndCameraMove or FadeInOut, then calls SetAnimData on it with the entity, config and
/// isForce before returning it. Each call creates a fresh instance, so counters and path data start
/// from their defaults; isForce defaults to true.
/// </summary>
public class NpcAnimStateFactory : Singleton<NpcAnimStateFactory>
{
    public NpcAnimStateBase CreateAnimState(NpcAnimationState type, CharaterEntity charaterEntity, GNPCBehaviorConfig behaviorConfig, bool isForce = true) {
        NpcAnimStateBase animState = null;
        switch (type)
        {
            case NpcAnimationState.PlayBehavior:
                animState = new NpcAnimPlayBehaviorState();
                break;
            case NpcAnimationState.Speak:
                animState = new NpcAnimSpeakState();
                break;
            case NpcAnimationState.Walk:
                animState = new NpcAnimWalkState();
                break;
            case NpcAnimationState.DirectShow:
                animState = new NpcAnimDirectShow();
                break;
            case NpcAnimationState.OnHide:
                animState = new NpcAnimHideState();
                break;
            case NpcAnimationState.FadeInOutAndCameraMove:
                animState = new NpcAnimFadeInOutAndCameraMoveState();
                break;
            case NpcAnimationState.FadeInOut:
                animState = new NpcAnimFadeInOutState();
                break;
        }
        animState.SetAnimData(charaterEntity, behaviorConfig, isForce);
        return animState;
    }
}
