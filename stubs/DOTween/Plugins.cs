// Stand-in for DOTween (DG.Tweening.Plugins): how each kind of value is read, eased and written (float, Vector2, Vector3, Color, rotations, paths, punch/shake steps).
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening.Plugins
{
	/// <summary>Reads, eases and writes one kind of value.</summary>
	internal abstract class ABSTweenPlugin<T1, T2, TPlugOptions> where TPlugOptions : struct, IPlugOptions
	{
		/// <summary>The start value, from the target's value when the tween starts.</summary>
		public abstract T2 ConvertToStartValue(TweenerCore<T1, T2, TPlugOptions> t, T1 value);

		/// <summary>For a relative tween: the end value becomes start plus end.</summary>
		public abstract void SetRelativeEndValue(TweenerCore<T1, T2, TPlugOptions> t);

		public abstract void SetChangeValue(TweenerCore<T1, T2, TPlugOptions> t);

		/// <summary>Writes the value at elapsed seconds of duration.</summary>
		public abstract void EvaluateAndApply(TPlugOptions options, Tween t, DOGetter<T1> getter, DOSetter<T1> setter, float elapsed, T2 startValue, T2 changeValue, float duration);

		/// <summary>The eased share of the change at elapsed seconds (1 for a tween of no duration).</summary>
		protected static float EaseValue(Tween t, float elapsed, float duration)
		{
			if (duration <= 0)
			{
				return 1;
			}
			return EaseManager.Evaluate(t.easeType, t.customEase, elapsed, duration, t.easeOvershootOrAmplitude, t.easePeriod);
		}
	}

	internal sealed class FloatPlugin : ABSTweenPlugin<float, float, FloatOptions>
	{
		public static readonly FloatPlugin instance = new FloatPlugin();

		public override float ConvertToStartValue(TweenerCore<float, float, FloatOptions> t, float value)
		{
			return value;
		}

		public override void SetRelativeEndValue(TweenerCore<float, float, FloatOptions> t)
		{
			t.endValue = t.startValue + t.endValue;
		}

		public override void SetChangeValue(TweenerCore<float, float, FloatOptions> t)
		{
			t.changeValue = t.endValue - t.startValue;
		}

		public override void EvaluateAndApply(FloatOptions options, Tween t, DOGetter<float> getter, DOSetter<float> setter, float elapsed, float startValue, float changeValue, float duration)
		{
			// Every plugin in this stub uses the start value exactly as it is passed in, with no
			// shift for loops already completed. DOTween's plugins add the change once for each
			// completed loop when the loop type is Incremental, so there each loop continues from
			// where the last one ended.
			float value = startValue + changeValue * EaseValue(t, elapsed, duration);
			setter(options.snapping ? (float)System.Math.Round(value) : value);
		}
	}

	/// <summary>Whole numbers: the eased value is rounded.</summary>
	internal sealed class IntPlugin : ABSTweenPlugin<int, int, NoOptions>
	{
		public static readonly IntPlugin instance = new IntPlugin();

		public override int ConvertToStartValue(TweenerCore<int, int, NoOptions> t, int value)
		{
			return value;
		}

		public override void SetRelativeEndValue(TweenerCore<int, int, NoOptions> t)
		{
			t.endValue = t.startValue + t.endValue;
		}

		public override void SetChangeValue(TweenerCore<int, int, NoOptions> t)
		{
			t.changeValue = t.endValue - t.startValue;
		}

		public override void EvaluateAndApply(NoOptions options, Tween t, DOGetter<int> getter, DOSetter<int> setter, float elapsed, int startValue, int changeValue, float duration)
		{
			setter((int)System.Math.Round(startValue + changeValue * EaseValue(t, elapsed, duration)));
		}
	}

	/// <summary>Whole numbers of 64 bits: the eased value is rounded.</summary>
	internal sealed class LongPlugin : ABSTweenPlugin<long, long, NoOptions>
	{
		public static readonly LongPlugin instance = new LongPlugin();

		public override long ConvertToStartValue(TweenerCore<long, long, NoOptions> t, long value)
		{
			return value;
		}

		public override void SetRelativeEndValue(TweenerCore<long, long, NoOptions> t)
		{
			t.endValue = t.startValue + t.endValue;
		}

		public override void SetChangeValue(TweenerCore<long, long, NoOptions> t)
		{
			t.changeValue = t.endValue - t.startValue;
		}

		public override void EvaluateAndApply(NoOptions options, Tween t, DOGetter<long> getter, DOSetter<long> setter, float elapsed, long startValue, long changeValue, float duration)
		{
			setter((long)System.Math.Round(startValue + changeValue * (double)EaseValue(t, elapsed, duration)));
		}
	}

	internal sealed class Vector2Plugin : ABSTweenPlugin<Vector2, Vector2, VectorOptions>
	{
		public static readonly Vector2Plugin instance = new Vector2Plugin();

		public override Vector2 ConvertToStartValue(TweenerCore<Vector2, Vector2, VectorOptions> t, Vector2 value)
		{
			return value;
		}

		public override void SetRelativeEndValue(TweenerCore<Vector2, Vector2, VectorOptions> t)
		{
			t.endValue = t.startValue + t.endValue;
		}

		public override void SetChangeValue(TweenerCore<Vector2, Vector2, VectorOptions> t)
		{
			switch (t.plugOptions.axisConstraint)
			{
				case AxisConstraint.X:
					t.changeValue = new Vector2(t.endValue.x - t.startValue.x, 0);
					break;
				case AxisConstraint.Y:
					t.changeValue = new Vector2(0, t.endValue.y - t.startValue.y);
					break;
				default:
					t.changeValue = t.endValue - t.startValue;
					break;
			}
		}

		public override void EvaluateAndApply(VectorOptions options, Tween t, DOGetter<Vector2> getter, DOSetter<Vector2> setter, float elapsed, Vector2 startValue, Vector2 changeValue, float duration)
		{
			float easeVal = EaseValue(t, elapsed, duration);
			switch (options.axisConstraint)
			{
				case AxisConstraint.X:
				{
					Vector2 res = getter();
					res.x = Snap(options, startValue.x + changeValue.x * easeVal);
					setter(res);
					break;
				}
				case AxisConstraint.Y:
				{
					Vector2 res = getter();
					res.y = Snap(options, startValue.y + changeValue.y * easeVal);
					setter(res);
					break;
				}
				default:
					setter(new Vector2(Snap(options, startValue.x + changeValue.x * easeVal), Snap(options, startValue.y + changeValue.y * easeVal)));
					break;
			}
		}

		private static float Snap(VectorOptions options, float value)
		{
			return options.snapping ? (float)System.Math.Round(value) : value;
		}
	}

	internal sealed class Vector3Plugin : ABSTweenPlugin<Vector3, Vector3, VectorOptions>
	{
		public static readonly Vector3Plugin instance = new Vector3Plugin();

		public override Vector3 ConvertToStartValue(TweenerCore<Vector3, Vector3, VectorOptions> t, Vector3 value)
		{
			return value;
		}

		public override void SetRelativeEndValue(TweenerCore<Vector3, Vector3, VectorOptions> t)
		{
			t.endValue = t.startValue + t.endValue;
		}

		public override void SetChangeValue(TweenerCore<Vector3, Vector3, VectorOptions> t)
		{
			switch (t.plugOptions.axisConstraint)
			{
				case AxisConstraint.X:
					t.changeValue = new Vector3(t.endValue.x - t.startValue.x, 0, 0);
					break;
				case AxisConstraint.Y:
					t.changeValue = new Vector3(0, t.endValue.y - t.startValue.y, 0);
					break;
				case AxisConstraint.Z:
					t.changeValue = new Vector3(0, 0, t.endValue.z - t.startValue.z);
					break;
				default:
					t.changeValue = t.endValue - t.startValue;
					break;
			}
		}

		public override void EvaluateAndApply(VectorOptions options, Tween t, DOGetter<Vector3> getter, DOSetter<Vector3> setter, float elapsed, Vector3 startValue, Vector3 changeValue, float duration)
		{
			float easeVal = EaseValue(t, elapsed, duration);
			switch (options.axisConstraint)
			{
				case AxisConstraint.X:
				{
					Vector3 res = getter();
					res.x = Snap(options, startValue.x + changeValue.x * easeVal);
					setter(res);
					break;
				}
				case AxisConstraint.Y:
				{
					Vector3 res = getter();
					res.y = Snap(options, startValue.y + changeValue.y * easeVal);
					setter(res);
					break;
				}
				case AxisConstraint.Z:
				{
					Vector3 res = getter();
					res.z = Snap(options, startValue.z + changeValue.z * easeVal);
					setter(res);
					break;
				}
				default:
					setter(new Vector3(
						Snap(options, startValue.x + changeValue.x * easeVal),
						Snap(options, startValue.y + changeValue.y * easeVal),
						Snap(options, startValue.z + changeValue.z * easeVal)));
					break;
			}
		}

		private static float Snap(VectorOptions options, float value)
		{
			return options.snapping ? (float)System.Math.Round(value) : value;
		}
	}

	internal sealed class ColorPlugin : ABSTweenPlugin<Color, Color, ColorOptions>
	{
		public static readonly ColorPlugin instance = new ColorPlugin();

		public override Color ConvertToStartValue(TweenerCore<Color, Color, ColorOptions> t, Color value)
		{
			return value;
		}

		public override void SetRelativeEndValue(TweenerCore<Color, Color, ColorOptions> t)
		{
			t.endValue = t.startValue + t.endValue;
		}

		public override void SetChangeValue(TweenerCore<Color, Color, ColorOptions> t)
		{
			t.changeValue = t.endValue - t.startValue;
		}

		public override void EvaluateAndApply(ColorOptions options, Tween t, DOGetter<Color> getter, DOSetter<Color> setter, float elapsed, Color startValue, Color changeValue, float duration)
		{
			float easeVal = EaseValue(t, elapsed, duration);
			if (options.alphaOnly)
			{
				Color res = getter();
				res.a = startValue.a + changeValue.a * easeVal;
				setter(res);
				return;
			}
			setter(new Color(
				startValue.r + changeValue.r * easeVal,
				startValue.g + changeValue.g * easeVal,
				startValue.b + changeValue.b * easeVal,
				startValue.a + changeValue.a * easeVal));
		}
	}

	/// <summary>Rotation given as euler angles, written as a quaternion.</summary>
	internal sealed class QuaternionPlugin : ABSTweenPlugin<Quaternion, Vector3, QuaternionOptions>
	{
		public static readonly QuaternionPlugin instance = new QuaternionPlugin();

		public override Vector3 ConvertToStartValue(TweenerCore<Quaternion, Vector3, QuaternionOptions> t, Quaternion value)
		{
			return value.eulerAngles;
		}

		public override void SetRelativeEndValue(TweenerCore<Quaternion, Vector3, QuaternionOptions> t)
		{
			t.endValue = t.startValue + t.endValue;
		}

		public override void SetChangeValue(TweenerCore<Quaternion, Vector3, QuaternionOptions> t)
		{
			if (t.plugOptions.rotateMode == RotateMode.Fast && !t.isRelative)
			{
				Vector3 ev = t.endValue;
				if (ev.x > 360) ev.x %= 360;
				if (ev.y > 360) ev.y %= 360;
				if (ev.z > 360) ev.z %= 360;
				Vector3 changeVal = ev - t.startValue;
				changeVal.x = Shortest(changeVal.x);
				changeVal.y = Shortest(changeVal.y);
				changeVal.z = Shortest(changeVal.z);
				t.changeValue = changeVal;
			}
			else if (t.plugOptions.rotateMode == RotateMode.FastBeyond360 || t.isRelative)
			{
				t.changeValue = t.endValue - t.startValue;
			}
			else
			{
				t.changeValue = t.endValue;
			}
		}

		private static float Shortest(float change)
		{
			float abs = change > 0 ? change : -change;
			if (abs > 180)
			{
				return change > 0 ? -(360 - abs) : 360 - abs;
			}
			return change;
		}

		public override void EvaluateAndApply(QuaternionOptions options, Tween t, DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, float elapsed, Vector3 startValue, Vector3 changeValue, float duration)
		{
			float easeVal = EaseValue(t, elapsed, duration);
			switch (options.rotateMode)
			{
				case RotateMode.WorldAxisAdd:
				case RotateMode.LocalAxisAdd:
				{
					Quaternion startRot = Quaternion.Euler(startValue);
					Vector3 add = changeValue * easeVal;
					if (options.rotateMode == RotateMode.WorldAxisAdd)
					{
						setter(Quaternion.Euler(add) * startRot);
					}
					else
					{
						setter(startRot * Quaternion.Euler(add));
					}
					break;
				}
				default:
					setter(Quaternion.Euler(startValue + changeValue * easeVal));
					break;
			}
		}
	}

	/// <summary>Rotation from a quaternion to a quaternion.</summary>
	internal sealed class PureQuaternionPlugin : ABSTweenPlugin<Quaternion, Quaternion, NoOptions>
	{
		public static readonly PureQuaternionPlugin instance = new PureQuaternionPlugin();

		public override Quaternion ConvertToStartValue(TweenerCore<Quaternion, Quaternion, NoOptions> t, Quaternion value)
		{
			return value;
		}

		public override void SetRelativeEndValue(TweenerCore<Quaternion, Quaternion, NoOptions> t)
		{
			t.endValue = t.startValue * t.endValue;
		}

		public override void SetChangeValue(TweenerCore<Quaternion, Quaternion, NoOptions> t)
		{
			t.changeValue = t.endValue;
		}

		public override void EvaluateAndApply(NoOptions options, Tween t, DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, float elapsed, Quaternion startValue, Quaternion changeValue, float duration)
		{
			setter(Quaternion.SlerpUnclamped(startValue, changeValue, EaseValue(t, elapsed, duration)));
		}
	}

	/// <summary>Moves along a path; the target's position when the tween starts becomes the path's first point.</summary>
	internal sealed class PathPlugin : ABSTweenPlugin<Vector3, Path, PathOptions>
	{
		public static readonly PathPlugin instance = new PathPlugin();

		public override Path ConvertToStartValue(TweenerCore<Vector3, Path, PathOptions> t, Vector3 value)
		{
			t.endValue.FinalizePath(value);
			return t.endValue;
		}

		public override void SetRelativeEndValue(TweenerCore<Vector3, Path, PathOptions> t)
		{
			t.endValue.OffsetWaypoints(t.endValue.wps[0]);
		}

		public override void SetChangeValue(TweenerCore<Vector3, Path, PathOptions> t)
		{
			t.changeValue = t.endValue;
		}

		public override void EvaluateAndApply(PathOptions options, Tween t, DOGetter<Vector3> getter, DOSetter<Vector3> setter, float elapsed, Path startValue, Path changeValue, float duration)
		{
			// The options are ignored, and only the position is written. In DOTween, path options
			// such as orientation can also turn the target to face along the path as it moves.
			setter(changeValue.GetPoint(EaseValue(t, elapsed, duration)));
		}
	}

	/// <summary>Moves through several offsets from the start value, each step with its own duration (punch and shake).</summary>
	internal sealed class Vector3ArrayPlugin : ABSTweenPlugin<Vector3, Vector3[], Vector3ArrayOptions>
	{
		public static readonly Vector3ArrayPlugin instance = new Vector3ArrayPlugin();

		/// <summary>The steps become absolute: each offset is added to the value the tween starts from.</summary>
		public override Vector3[] ConvertToStartValue(TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t, Vector3 value)
		{
			// This stub always treats the steps as offsets and adds the start value into endValue
			// in place. DOTween's plugin leaves the end values as they are here and adds the start
			// only in SetRelativeEndValue, which the punch and shake shortcuts rely on.
			int len = t.endValue.Length;
			Vector3[] starts = new Vector3[len];
			for (int i = 0; i < len; i++)
			{
				t.endValue[i] += value;
				starts[i] = i == 0 ? value : t.endValue[i - 1];
			}
			return starts;
		}

		public override void SetRelativeEndValue(TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t)
		{
			// The steps are offsets from the start already (ConvertToStartValue adds it), so relative changes nothing.
		}

		public override void SetChangeValue(TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t)
		{
			int len = t.endValue.Length;
			t.changeValue = new Vector3[len];
			for (int i = 0; i < len; i++)
			{
				t.changeValue[i] = t.endValue[i] - t.startValue[i];
			}
		}

		public override void EvaluateAndApply(Vector3ArrayOptions options, Tween t, DOGetter<Vector3> getter, DOSetter<Vector3> setter, float elapsed, Vector3[] startValue, Vector3[] changeValue, float duration)
		{
			int len = startValue.Length;
			float prevDuration = 0;
			int index = len - 1;
			for (int i = 0; i < len; i++)
			{
				if (elapsed <= prevDuration + options.durations[i] || i == len - 1)
				{
					index = i;
					break;
				}
				prevDuration += options.durations[i];
			}
			float stepDuration = options.durations[index];
			float stepElapsed = elapsed - prevDuration;
			if (stepElapsed > stepDuration)
			{
				stepElapsed = stepDuration;
			}
			Vector3 res = startValue[index] + changeValue[index] * EaseValue(t, stepElapsed, stepDuration);
			if (options.snapping)
			{
				res = new Vector3((float)System.Math.Round(res.x), (float)System.Math.Round(res.y), (float)System.Math.Round(res.z));
			}
			setter(res);
		}
	}
}
