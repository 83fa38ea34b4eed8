// Stand-in for DOTween (DG.Tweening.ShortcutExtensions): the DO* shortcuts on engine objects (Transform moves, rotations, scales, paths, punch and shake; Material and Camera), and DOKill.
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>Shortcuts that tween a property of an engine object; each tween's target is that object.</summary>
	public static class ShortcutExtensions
	{
		private static TweenerCore<Vector3, Vector3, VectorOptions> Vector3To(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, AxisConstraint axis, bool snapping)
		{
			TweenerCore<Vector3, Vector3, VectorOptions> t = DOTween.ApplyTo(getter, setter, endValue, duration, Vector3Plugin.instance);
			t.plugOptions.axisConstraint = axis;
			t.plugOptions.snapping = snapping;
			t.target = target;
			return t;
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return Vector3To(target, () => target.position, x => target.position = x, endValue, duration, AxisConstraint.None, snapping);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Vector3To(target, () => target.position, x => target.position = x, new Vector3(endValue, 0, 0), duration, AxisConstraint.X, snapping);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Vector3To(target, () => target.position, x => target.position = x, new Vector3(0, endValue, 0), duration, AxisConstraint.Y, snapping);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return Vector3To(target, () => target.localPosition, x => target.localPosition = x, endValue, duration, AxisConstraint.None, snapping);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Vector3To(target, () => target.localPosition, x => target.localPosition = x, new Vector3(endValue, 0, 0), duration, AxisConstraint.X, snapping);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Vector3To(target, () => target.localPosition, x => target.localPosition = x, new Vector3(0, endValue, 0), duration, AxisConstraint.Y, snapping);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Vector3To(target, () => target.localPosition, x => target.localPosition = x, new Vector3(0, 0, endValue), duration, AxisConstraint.Z, snapping);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return Vector3To(target, () => target.localScale, x => target.localScale = x, endValue, duration, AxisConstraint.None, false);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
		{
			return Vector3To(target, () => target.localScale, x => target.localScale = x, new Vector3(endValue, endValue, endValue), duration, AxisConstraint.None, false);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleX(this Transform target, float endValue, float duration)
		{
			return Vector3To(target, () => target.localScale, x => target.localScale = x, new Vector3(endValue, 0, 0), duration, AxisConstraint.X, false);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleY(this Transform target, float endValue, float duration)
		{
			return Vector3To(target, () => target.localScale, x => target.localScale = x, new Vector3(0, endValue, 0), duration, AxisConstraint.Y, false);
		}

		public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			TweenerCore<Quaternion, Vector3, QuaternionOptions> t = DOTween.ApplyTo(() => target.rotation, x => target.rotation = x, endValue, duration, QuaternionPlugin.instance);
			t.plugOptions.rotateMode = mode;
			t.target = target;
			return t;
		}

		public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			TweenerCore<Quaternion, Vector3, QuaternionOptions> t = DOTween.ApplyTo(() => target.localRotation, x => target.localRotation = x, endValue, duration, QuaternionPlugin.instance);
			t.plugOptions.rotateMode = mode;
			t.target = target;
			return t;
		}

		public static TweenerCore<Quaternion, Quaternion, NoOptions> DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
		{
			TweenerCore<Quaternion, Quaternion, NoOptions> t = DOTween.ApplyTo(() => target.rotation, x => target.rotation = x, endValue, duration, PureQuaternionPlugin.instance);
			t.target = target;
			return t;
		}

		public static TweenerCore<Quaternion, Quaternion, NoOptions> DOLocalRotateQuaternion(this Transform target, Quaternion endValue, float duration)
		{
			TweenerCore<Quaternion, Quaternion, NoOptions> t = DOTween.ApplyTo(() => target.localRotation, x => target.localRotation = x, endValue, duration, PureQuaternionPlugin.instance);
			t.target = target;
			return t;
		}

		/// <summary>Moves through the waypoints (world positions), starting from where the target is when the tween starts.</summary>
		public static TweenerCore<Vector3, Path, PathOptions> DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
		{
			// gizmoColor is accepted but ignored here; in DOTween it sets the colour used to draw
			// the path in the editor.
			TweenerCore<Vector3, Path, PathOptions> t = DOTween.ApplyTo(() => target.position, x => target.position = x, new Path(pathType, path, resolution), duration, PathPlugin.instance);
			t.plugOptions.mode = pathMode;
			t.target = target;
			return t;
		}

		/// <summary>Moves through the waypoints (local positions), starting from where the target is when the tween starts.</summary>
		public static TweenerCore<Vector3, Path, PathOptions> DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
		{
			TweenerCore<Vector3, Path, PathOptions> t = DOTween.ApplyTo(() => target.localPosition, x => target.localPosition = x, new Path(pathType, path, resolution), duration, PathPlugin.instance);
			t.plugOptions.mode = pathMode;
			t.target = target;
			return t;
		}

		/// <summary>
		/// Punches the local position towards punch and back, vibrating vibrato times a second with shrinking swings, and
		/// ends where it started.
		/// </summary>
		public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1, bool snapping = false)
		{
			// A duration of zero or less gives null here with no message, while DOTween logs a
			// warning before returning null.
			if (duration <= 0)
			{
				return null;
			}
			if (elasticity > 1)
			{
				elasticity = 1;
			}
			else if (elasticity < 0)
			{
				elasticity = 0;
			}
			float strength = punch.magnitude;
			int totIterations = (int)(vibrato * duration);
			if (totIterations < 2)
			{
				totIterations = 2;
			}
			float decayXTween = strength / totIterations;
			float[] tDurations = StepDurations(duration, totIterations, true);
			Vector3[] tos = new Vector3[totIterations];
			for (int i = 0; i < totIterations; ++i)
			{
				if (i < totIterations - 1)
				{
					if (i == 0)
					{
						tos[i] = punch;
					}
					else if (i % 2 != 0)
					{
						tos[i] = -Vector3.ClampMagnitude(punch, strength * elasticity);
					}
					else
					{
						tos[i] = Vector3.ClampMagnitude(punch, strength);
					}
					strength -= decayXTween;
				}
				else
				{
					tos[i] = Vector3.zero;
				}
			}
			return StepsTo(target, tos, tDurations, snapping);
		}

		/// <summary>
		/// Shakes the local position in random directions in the XY plane, up to strength on each axis, vibrato times a
		/// second, shrinking if fadeOut, and ends where it started.
		/// </summary>
		public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
		{
			if (duration <= 0)
			{
				return null;
			}
			int totIterations = (int)(vibrato * duration);
			if (totIterations < 2)
			{
				totIterations = 2;
			}
			float[] tDurations = StepDurations(duration, totIterations, fadeOut);
			float ang = Random.Range(0f, 360f);
			Vector3[] tos = new Vector3[totIterations];
			for (int i = 0; i < totIterations; ++i)
			{
				if (i < totIterations - 1)
				{
					if (i > 0)
					{
						ang = ang - 180 + Random.Range(-randomness, randomness);
					}
					// The swing shrinks evenly to nothing when fading out.
					float fade = fadeOut ? 1f - i / (float)totIterations : 1f;
					float radians = ang * Mathf.Deg2Rad;
					// Every offset lies in the XY plane, strength.z is never used, and the fade
					// shrinks each swing by an even share per step. DOTween's vector-based shake
					// also turns each offset by a random angle about the up axis, so it can move
					// the target along z.
					tos[i] = new Vector3(Mathf.Cos(radians) * strength.x * fade, Mathf.Sin(radians) * strength.y * fade, 0);
				}
				else
				{
					tos[i] = Vector3.zero;
				}
			}
			return StepsTo(target, tos, tDurations, snapping);
		}

		/// <summary>Durations of the steps: growing if decaying, else even; together they make the duration.</summary>
		private static float[] StepDurations(float duration, int totIterations, bool decaying)
		{
			float[] tDurations = new float[totIterations];
			float sum = 0;
			for (int i = 0; i < totIterations; ++i)
			{
				float tDuration = decaying ? duration * ((i + 1) / (float)totIterations) : duration / totIterations;
				sum += tDuration;
				tDurations[i] = tDuration;
			}
			float multiplier = duration / sum;
			for (int i = 0; i < totIterations; ++i)
			{
				tDurations[i] *= multiplier;
			}
			return tDurations;
		}

		private static Tweener StepsTo(Transform target, Vector3[] offsets, float[] durations, bool snapping)
		{
			float duration = 0;
			foreach (float d in durations)
			{
				duration += d;
			}
			TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t = DOTween.ApplyTo(() => target.localPosition, x => target.localPosition = x, offsets, duration, Vector3ArrayPlugin.instance);
			t.plugOptions.durations = durations;
			t.plugOptions.snapping = snapping;
			t.target = target;
			return t;
		}

		public static TweenerCore<Color, Color, ColorOptions> DOColor(this Material target, Color endValue, float duration)
		{
			TweenerCore<Color, Color, ColorOptions> t = DOTween.To(() => target.color, x => target.color = x, endValue, duration);
			t.target = target;
			return t;
		}

		public static TweenerCore<float, float, FloatOptions> DOOrthoSize(this Camera target, float endValue, float duration)
		{
			TweenerCore<float, float, FloatOptions> t = DOTween.To(() => target.orthographicSize, x => target.orthographicSize = x, endValue, duration);
			t.target = target;
			return t;
		}

		/// <summary>Kills every tween whose target is this component (completing them first if asked); returns how many.</summary>
		public static int DOKill(this Component target, bool complete = false)
		{
			return DOTween.Kill(target, complete);
		}
	}
}
