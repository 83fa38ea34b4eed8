/// <summary>
/// AnimationResourceState. The code shows no numbers for its members: they follow in name order
/// from 0.
/// </summary>
public enum AnimationResourceState
{
	IsPlaying,
	Loading,
	Prepareing,
	WaitForPlay,
}
