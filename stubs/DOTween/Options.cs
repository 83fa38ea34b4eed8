// Stand-in for DOTween (DG.Tweening.Plugins.Options): the per-plugin options a tween carries.

namespace DG.Tweening.Plugins.Options
{
	/// <summary>Options of a plugin.</summary>
	public interface IPlugOptions
	{
	}

	/// <summary>Options of a float tween.</summary>
	public struct FloatOptions : IPlugOptions
	{
		public bool snapping;
	}

	/// <summary>Options of a Vector2/Vector3 tween.</summary>
	public struct VectorOptions : IPlugOptions
	{
		public AxisConstraint axisConstraint;
		public bool snapping;
	}

	/// <summary>Options of a color tween.</summary>
	public struct ColorOptions : IPlugOptions
	{
		public bool alphaOnly;
	}

	/// <summary>Options of a rotation tween given as euler angles.</summary>
	public struct QuaternionOptions : IPlugOptions
	{
		public RotateMode rotateMode;
	}

	/// <summary>No options.</summary>
	public struct NoOptions : IPlugOptions
	{
	}

	/// <summary>Options of a path tween.</summary>
	public struct PathOptions : IPlugOptions
	{
		public PathMode mode;
	}

	/// <summary>Options of a tween through several points (punch, shake): the duration of each step.</summary>
	public struct Vector3ArrayOptions : IPlugOptions
	{
		public bool snapping;
		public float[] durations;
	}
}
