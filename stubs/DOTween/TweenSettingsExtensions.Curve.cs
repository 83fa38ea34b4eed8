// Stand-in for DOTween (DG.Tweening.TweenSettingsExtensions): easing a tween with an AnimationCurve.
using UnityEngine;

namespace DG.Tweening
{
	public static partial class TweenSettingsExtensions
	{
		/// <summary>Eases with a curve: the curve's time axis is stretched over the tween's duration.</summary>
		public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween
		{
			if (t == null || !t.active)
			{
				return t;
			}
			t.easeType = Ease.INTERNAL_Custom;
			t.customEase = (time, duration, overshootOrAmplitude, period) =>
			{
				float curveLen = animCurve.length == 0 ? 0 : animCurve[animCurve.length - 1].time;
				float curveTime = duration <= 0 ? curveLen : time / duration * curveLen;
				return animCurve.Evaluate(curveTime);
			};
			return t;
		}
	}
}
