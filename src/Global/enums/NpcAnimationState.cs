/// <summary>
/// NpcAnimationState. The code shows no numbers for its members: they follow in name order
/// after Idle, which is the default value.
/// </summary>
public enum NpcAnimationState
{
	Idle,
	DirectShow,
	FadeInOut,
	FadeInOutAndCameraMove,
	OnHide,
	PlayBehavior,
	Speak,
	Walk,
}
