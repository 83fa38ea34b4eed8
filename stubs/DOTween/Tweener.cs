// Stand-in for DOTween (DG.Tweening): Tweener and TweenerCore, a tween that moves one value from its start to its end through a getter and a setter.
using System;
using DG.Tweening.Core.Enums;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
	/// <summary>A tween of one value.</summary>
	public abstract class Tweener : Tween
	{
		internal Tweener()
		{
			tweenType = Core.TweenType.Tweener;
		}
	}
}

namespace DG.Tweening.Core
{
	/// <summary>
	/// A tween of a value of type T1, read and written through getter and setter, between a start and an end of type T2
	/// (T2 differs from T1 for rotations set as euler angles and for paths).
	/// </summary>
	public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct, IPlugOptions
	{
		public T2 startValue;
		public T2 endValue;
		public T2 changeValue;
		public TPlugOptions plugOptions;
		public DOGetter<T1> getter;
		public DOSetter<T1> setter;
		internal ABSTweenPlugin<T1, T2, TPlugOptions> tweenPlugin;

		internal TweenerCore()
		{
		}

		internal override bool Startup()
		{
			startupDone = true;
			try
			{
				startValue = tweenPlugin.ConvertToStartValue(this, getter());
			}
			catch (Exception)
			{
				// As DOTween's safe mode: the target is gone, so the tween is killed.
				return false;
			}
			if (isRelative)
			{
				tweenPlugin.SetRelativeEndValue(this);
			}
			tweenPlugin.SetChangeValue(this);
			return true;
		}

		internal override bool ApplyTween(float prevPosition, int prevCompletedLoops, int newCompletedSteps, bool useInversePosition, UpdateMode updateMode)
		{
			float updatePosition = useInversePosition ? duration - position : position;
			try
			{
				tweenPlugin.EvaluateAndApply(plugOptions, this, getter, setter, updatePosition, startValue, changeValue, duration);
			}
			catch (Exception)
			{
				// As DOTween's safe mode: the target is gone, so the tween is killed.
				return true;
			}
			return false;
		}
	}
}
