// Stand-in for DOTween (DG.Tweening): the callback delegates (TweenCallback, EaseFunction, DOGetter, DOSetter).
namespace DG.Tweening
{
	/// <summary>A tween callback.</summary>
	public delegate void TweenCallback();

	/// <summary>A custom ease: the eased value for a time within a duration.</summary>
	public delegate float EaseFunction(float time, float duration, float overshootOrAmplitude, float period);
}

namespace DG.Tweening.Core
{
	/// <summary>Reads the tweened value.</summary>
	public delegate T DOGetter<out T>();

	/// <summary>Writes the tweened value.</summary>
	public delegate void DOSetter<in T>(T pNewValue);
}
