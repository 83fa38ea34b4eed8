// Stand-in for DOTween (DG.Tweening): the ease equations (Robert Penner's, as DOTween evaluates them).
using System;

namespace DG.Tweening.Core
{
	/// <summary>Evaluates an ease: the share of the change reached at a time within a duration (may leave 0..1 for Back and Elastic).</summary>
	internal static class EaseManager
	{
		private const float PiOver2 = (float)(Math.PI * 0.5);
		private const float TwoPi = (float)(Math.PI * 2);

		public static float Evaluate(Ease easeType, EaseFunction customEase, float time, float duration, float overshootOrAmplitude, float period)
		{
			switch (easeType)
			{
				case Ease.Linear:
					return time / duration;
				case Ease.InSine:
					return -(float)Math.Cos(time / duration * PiOver2) + 1;
				case Ease.OutSine:
					return (float)Math.Sin(time / duration * PiOver2);
				case Ease.InOutSine:
					return -0.5f * ((float)Math.Cos(Math.PI * time / duration) - 1);
				case Ease.InQuad:
					return (time /= duration) * time;
				case Ease.OutQuad:
					return -(time /= duration) * (time - 2);
				case Ease.InOutQuad:
					if ((time /= duration * 0.5f) < 1) return 0.5f * time * time;
					return -0.5f * ((--time) * (time - 2) - 1);
				case Ease.InCubic:
					return (time /= duration) * time * time;
				case Ease.OutCubic:
					return ((time = time / duration - 1) * time * time + 1);
				case Ease.InOutCubic:
					if ((time /= duration * 0.5f) < 1) return 0.5f * time * time * time;
					return 0.5f * ((time -= 2) * time * time + 2);
				case Ease.InQuart:
					return (time /= duration) * time * time * time;
				case Ease.OutQuart:
					return -((time = time / duration - 1) * time * time * time - 1);
				case Ease.InOutQuart:
					if ((time /= duration * 0.5f) < 1) return 0.5f * time * time * time * time;
					return -0.5f * ((time -= 2) * time * time * time - 2);
				case Ease.InQuint:
					return (time /= duration) * time * time * time * time;
				case Ease.OutQuint:
					return ((time = time / duration - 1) * time * time * time * time + 1);
				case Ease.InOutQuint:
					if ((time /= duration * 0.5f) < 1) return 0.5f * time * time * time * time * time;
					return 0.5f * ((time -= 2) * time * time * time * time + 2);
				case Ease.InExpo:
					return (time == 0) ? 0 : (float)Math.Pow(2, 10 * (time / duration - 1));
				case Ease.OutExpo:
					if (time == duration) return 1;
					return (-(float)Math.Pow(2, -10 * time / duration) + 1);
				case Ease.InOutExpo:
					if (time == 0) return 0;
					if (time == duration) return 1;
					if ((time /= duration * 0.5f) < 1) return 0.5f * (float)Math.Pow(2, 10 * (time - 1));
					return 0.5f * (-(float)Math.Pow(2, -10 * --time) + 2);
				case Ease.InCirc:
					return -((float)Math.Sqrt(1 - (time /= duration) * time) - 1);
				case Ease.OutCirc:
					return (float)Math.Sqrt(1 - (time = time / duration - 1) * time);
				case Ease.InOutCirc:
					if ((time /= duration * 0.5f) < 1) return -0.5f * ((float)Math.Sqrt(1 - time * time) - 1);
					return 0.5f * ((float)Math.Sqrt(1 - (time -= 2) * time) + 1);
				case Ease.InElastic:
				{
					if (time == 0) return 0;
					if ((time /= duration) == 1) return 1;
					if (period == 0) period = duration * 0.3f;
					float s;
					if (overshootOrAmplitude < 1)
					{
						overshootOrAmplitude = 1;
						s = period / 4;
					}
					else
					{
						s = period / TwoPi * (float)Math.Asin(1 / overshootOrAmplitude);
					}
					return -(overshootOrAmplitude * (float)Math.Pow(2, 10 * (time -= 1)) * (float)Math.Sin((time * duration - s) * TwoPi / period));
				}
				case Ease.OutElastic:
				{
					if (time == 0) return 0;
					if ((time /= duration) == 1) return 1;
					if (period == 0) period = duration * 0.3f;
					float s;
					if (overshootOrAmplitude < 1)
					{
						overshootOrAmplitude = 1;
						s = period / 4;
					}
					else
					{
						s = period / TwoPi * (float)Math.Asin(1 / overshootOrAmplitude);
					}
					return (overshootOrAmplitude * (float)Math.Pow(2, -10 * time) * (float)Math.Sin((time * duration - s) * TwoPi / period) + 1);
				}
				case Ease.InOutElastic:
				{
					if (time == 0) return 0;
					if ((time /= duration * 0.5f) == 2) return 1;
					if (period == 0) period = duration * (0.3f * 1.5f);
					float s;
					if (overshootOrAmplitude < 1)
					{
						overshootOrAmplitude = 1;
						s = period / 4;
					}
					else
					{
						s = period / TwoPi * (float)Math.Asin(1 / overshootOrAmplitude);
					}
					if (time < 1) return -0.5f * (overshootOrAmplitude * (float)Math.Pow(2, 10 * (time -= 1)) * (float)Math.Sin((time * duration - s) * TwoPi / period));
					return overshootOrAmplitude * (float)Math.Pow(2, -10 * (time -= 1)) * (float)Math.Sin((time * duration - s) * TwoPi / period) * 0.5f + 1;
				}
				case Ease.InBack:
					return (time /= duration) * time * ((overshootOrAmplitude + 1) * time - overshootOrAmplitude);
				case Ease.OutBack:
					return ((time = time / duration - 1) * time * ((overshootOrAmplitude + 1) * time + overshootOrAmplitude) + 1);
				case Ease.InOutBack:
					if ((time /= duration * 0.5f) < 1) return 0.5f * (time * time * (((overshootOrAmplitude *= 1.525f) + 1) * time - overshootOrAmplitude));
					return 0.5f * ((time -= 2) * time * (((overshootOrAmplitude *= 1.525f) + 1) * time + overshootOrAmplitude) + 2);
				case Ease.InBounce:
					return BounceEaseIn(time, duration);
				case Ease.OutBounce:
					return BounceEaseOut(time, duration);
				case Ease.InOutBounce:
					if (time < duration * 0.5f) return BounceEaseIn(time * 2, duration) * 0.5f;
					return BounceEaseOut(time * 2 - duration, duration) * 0.5f + 0.5f;
				case Ease.INTERNAL_Zero:
					return 1;
				case Ease.INTERNAL_Custom:
					return customEase(time, duration, overshootOrAmplitude, period);
				// Any value with no case here, including DOTween's Flash, InFlash, OutFlash and
				// InOutFlash eases (which this stub's Ease enum leaves out), evaluates as OutQuad
				// in this stub; DOTween gives those four eases their own flash curves.
				default:
					// Unset reads as DOTween's default, OutQuad.
					return -(time /= duration) * (time - 2);
			}
		}

		private static float BounceEaseIn(float time, float duration)
		{
			return 1 - BounceEaseOut(duration - time, duration);
		}

		private static float BounceEaseOut(float time, float duration)
		{
			if ((time /= duration) < (1 / 2.75f)) return (7.5625f * time * time);
			if (time < (2 / 2.75f)) return (7.5625f * (time -= (1.5f / 2.75f)) * time + 0.75f);
			if (time < (2.5f / 2.75f)) return (7.5625f * (time -= (2.25f / 2.75f)) * time + 0.9375f);
			return (7.5625f * (time -= (2.625f / 2.75f)) * time + 0.984375f);
		}
	}
}
