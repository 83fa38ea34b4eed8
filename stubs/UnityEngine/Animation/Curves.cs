// Stand-in for the Unity engine: AnimationCurve (Hermite keyframes), Gradient and their keys, evaluated as Unity does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Serializable]
	public struct Keyframe
	{
		[SerializeField] private float m_Time;
		[SerializeField] private float m_Value;
		[SerializeField] private float m_InTangent;
		[SerializeField] private float m_OutTangent;

		public Keyframe(float time, float value)
		{
			m_Time = time;
			m_Value = value;
			m_InTangent = 0f;
			m_OutTangent = 0f;
		}

		public float time { get { return m_Time; } set { m_Time = value; } }
		public float value { get { return m_Value; } set { m_Value = value; } }
		public float inTangent { get { return m_InTangent; } set { m_InTangent = value; } }
		public float outTangent { get { return m_OutTangent; } set { m_OutTangent = value; } }
	}

	[Serializable]
	public class AnimationCurve
	{
		[SerializeField] private List<Keyframe> m_Keys = new List<Keyframe>();

		public AnimationCurve(params Keyframe[] keys)
		{
			if (keys != null) m_Keys.AddRange(keys);
			sort();
		}

		public AnimationCurve()
		{
		}

		public int length { get { return m_Keys.Count; } }

		public Keyframe this[int index] { get { return m_Keys[index]; } }

		private void sort()
		{
			m_Keys.Sort((a, b) => a.time.CompareTo(b.time));
		}

		/// <summary>Cubic Hermite interpolation between the keys around time; clamped outside the keys.</summary>
		public float Evaluate(float time)
		{
			int n = m_Keys.Count;
			if (n == 0) return 0f;
			// Before the first key or after the last, this stub always holds the end key's value.
			// Unity's curve does that only under its default clamp wrap modes; it also follows
			// preWrapMode and postWrapMode, such as Loop and PingPong.
			if (n == 1 || time <= m_Keys[0].time) return m_Keys[0].value;
			if (time >= m_Keys[n - 1].time) return m_Keys[n - 1].value;
			int i = 0;
			while (i < n - 2 && time > m_Keys[i + 1].time) i++;
			Keyframe k0 = m_Keys[i], k1 = m_Keys[i + 1];
			float dt = k1.time - k0.time;
			if (dt <= 0f) return k1.value;
			if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent)) return k0.value;
			float t = (time - k0.time) / dt;
			float t2 = t * t, t3 = t2 * t;
			float h00 = 2f * t3 - 3f * t2 + 1f;
			float h10 = t3 - 2f * t2 + t;
			float h01 = -2f * t3 + 3f * t2;
			float h11 = t3 - t2;
			return h00 * k0.value + h10 * dt * k0.outTangent + h01 * k1.value + h11 * dt * k1.inTangent;
		}
	}

	[Serializable]
	public struct GradientColorKey
	{
		public Color color;
		public float time;

		public GradientColorKey(Color col, float time)
		{
			color = col;
			this.time = time;
		}
	}

	[Serializable]
	public struct GradientAlphaKey
	{
		public float alpha;
		public float time;

		public GradientAlphaKey(float alpha, float time)
		{
			this.alpha = alpha;
			this.time = time;
		}
	}

	public enum GradientMode
	{
		Blend = 0,
		Fixed = 1
	}

	[Serializable]
	public class Gradient
	{
		[SerializeField] private GradientColorKey[] m_ColorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
		[SerializeField] private GradientAlphaKey[] m_AlphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

		public GradientMode mode { get; set; }

		public GradientColorKey[] colorKeys
		{
			get { return (GradientColorKey[])m_ColorKeys.Clone(); }
			set { m_ColorKeys = sorted(value); }
		}

		private static GradientColorKey[] sorted(GradientColorKey[] keys)
		{
			GradientColorKey[] k = (GradientColorKey[])(keys ?? new GradientColorKey[0]).Clone();
			Array.Sort(k, (a, b) => a.time.CompareTo(b.time));
			return k;
		}

		/// <summary>The colour at time (0..1): keys blended linearly, or the next key's value in Fixed mode.</summary>
		public Color Evaluate(float time)
		{
			time = Mathf.Clamp01(time);
			Color c = Color.white;
			if (m_ColorKeys.Length > 0)
			{
				int i = 0;
				while (i < m_ColorKeys.Length - 1 && m_ColorKeys[i + 1].time < time) i++;
				GradientColorKey a = m_ColorKeys[i];
				GradientColorKey b = i + 1 < m_ColorKeys.Length ? m_ColorKeys[i + 1] : a;
				if (time <= a.time || a.time == b.time) c = a.color;
				else if (mode == GradientMode.Fixed) c = b.color;
				else c = Color.Lerp(a.color, b.color, (time - a.time) / (b.time - a.time));
			}
			float alpha = 1f;
			if (m_AlphaKeys.Length > 0)
			{
				int i = 0;
				while (i < m_AlphaKeys.Length - 1 && m_AlphaKeys[i + 1].time < time) i++;
				GradientAlphaKey a = m_AlphaKeys[i];
				GradientAlphaKey b = i + 1 < m_AlphaKeys.Length ? m_AlphaKeys[i + 1] : a;
				if (time <= a.time || a.time == b.time) alpha = a.alpha;
				else if (mode == GradientMode.Fixed) alpha = b.alpha;
				else alpha = Mathf.Lerp(a.alpha, b.alpha, (time - a.time) / (b.time - a.time));
			}
			c.a = alpha;
			return c;
		}
	}
}
