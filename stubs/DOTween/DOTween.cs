// Stand-in for DOTween (DG.Tweening.DOTween): creating tweens and sequences, the defaults they start with, and killing tweens by target or id.
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>DOTween's entry point. The first tween made creates the "[DOTween]" object whose behaviour the frame loop updates.</summary>
	public static class DOTween
	{
		/// <summary>Ease of new tweeners.</summary>
		internal static Ease defaultEaseType = Ease.OutQuad;
		/// <summary>Overshoot (Back eases) or amplitude (Elastic eases) of new tweens.</summary>
		internal static float defaultEaseOvershootOrAmplitude = 1.70158f;
		/// <summary>Period of Elastic eases of new tweens.</summary>
		internal static float defaultEasePeriod = 0;
		/// <summary>Whether new tweens are killed when they complete.</summary>
		internal static bool defaultAutoKill = true;
		/// <summary>Loop type of new tweens.</summary>
		internal static LoopType defaultLoopType = LoopType.Restart;

		private static DOTweenComponent instance;

		/// <summary>Creates DOTween's updating object if it does not exist (or was destroyed).</summary>
		private static void InitCheck()
		{
			if (instance != null)
			{
				return;
			}
			GameObject go = new GameObject("[DOTween]");
			Object.DontDestroyOnLoad(go);
			instance = go.AddComponent<DOTweenComponent>();
		}

		/// <summary>Grows the room kept for tweens and sequences.</summary>
		public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity)
		{
			TweenManager.SetCapacity(tweenersCapacity + sequencesCapacity);
		}

		/// <summary>Creates an empty sequence, playing.</summary>
		public static Sequence Sequence()
		{
			InitCheck();
			Sequence s = new Sequence();
			s.autoKill = defaultAutoKill;
			s.isPlaying = true;
			s.loopType = defaultLoopType;
			s.easeType = Ease.Linear;
			s.easeOvershootOrAmplitude = defaultEaseOvershootOrAmplitude;
			s.easePeriod = defaultEasePeriod;
			TweenManager.AddActiveTween(s);
			return s;
		}

		/// <summary>Creates a tweener of a value through a plugin, playing, with the defaults.</summary>
		internal static TweenerCore<T1, T2, TPlugOptions> ApplyTo<T1, T2, TPlugOptions>(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration, ABSTweenPlugin<T1, T2, TPlugOptions> plugin)
			where TPlugOptions : struct, IPlugOptions
		{
			InitCheck();
			TweenerCore<T1, T2, TPlugOptions> t = new TweenerCore<T1, T2, TPlugOptions>();
			t.getter = getter;
			t.setter = setter;
			t.endValue = endValue;
			t.duration = duration;
			t.tweenPlugin = plugin;
			t.autoKill = defaultAutoKill;
			t.isPlaying = true;
			t.easeType = defaultEaseType;
			t.easeOvershootOrAmplitude = defaultEaseOvershootOrAmplitude;
			t.easePeriod = defaultEasePeriod;
			t.loopType = defaultLoopType;
			TweenManager.AddActiveTween(t);
			return t;
		}

		public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return ApplyTo(getter, setter, endValue, duration, FloatPlugin.instance);
		}

		public static TweenerCore<int, int, NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
		{
			return ApplyTo(getter, setter, endValue, duration, IntPlugin.instance);
		}

		public static TweenerCore<long, long, NoOptions> To(DOGetter<long> getter, DOSetter<long> setter, long endValue, float duration)
		{
			return ApplyTo(getter, setter, endValue, duration, LongPlugin.instance);
		}

		public static TweenerCore<Vector2, Vector2, VectorOptions> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
		{
			return ApplyTo(getter, setter, endValue, duration, Vector2Plugin.instance);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return ApplyTo(getter, setter, endValue, duration, Vector3Plugin.instance);
		}

		public static TweenerCore<Color, Color, ColorOptions> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
		{
			return ApplyTo(getter, setter, endValue, duration, ColorPlugin.instance);
		}

		/// <summary>Tweens a value of its own from startValue to endValue, handing each new value to setter.</summary>
		public static TweenerCore<float, float, FloatOptions> To(DOSetter<float> setter, float startValue, float endValue, float duration)
		{
			float v = startValue;
			return To(() => v, x =>
			{
				v = x;
				setter(v);
			}, endValue, duration);
		}

		/// <summary>Tweens only the alpha of a color.</summary>
		public static TweenerCore<Color, Color, ColorOptions> ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
		{
			TweenerCore<Color, Color, ColorOptions> t = ApplyTo(getter, setter, new Color(0, 0, 0, endValue), duration, ColorPlugin.instance);
			t.plugOptions.alphaOnly = true;
			return t;
		}

		/// <summary>Kills every tween whose target or id is targetOrId (completing it first if asked); returns how many.</summary>
		public static int Kill(object targetOrId, bool complete = false)
		{
			if (targetOrId == null)
			{
				return 0;
			}
			int count = 0;
			foreach (Tween t in TweenManager.GetActiveTweens())
			{
				if (!t.active || !(targetOrId.Equals(t.target) || targetOrId.Equals(t.id)))
				{
					continue;
				}
				if (complete)
				{
					TweenManager.Complete(t, Core.Enums.UpdateMode.Goto);
				}
				TweenManager.Despawn(t);
				count++;
			}
			return count;
		}
	}
}
