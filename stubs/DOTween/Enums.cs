// Stand-in for DOTween (DG.Tweening): the enums that set up tweens (Ease, LoopType, RotateMode, PathType, PathMode, AxisConstraint).
using System;

namespace DG.Tweening
{
	/// <summary>Easing curves, in DOTween's order (the Flash family is not part of this stand-in).</summary>
	public enum Ease
	{
		Unset = 0,
		Linear = 1,
		InSine = 2,
		OutSine = 3,
		InOutSine = 4,
		InQuad = 5,
		OutQuad = 6,
		InOutQuad = 7,
		InCubic = 8,
		OutCubic = 9,
		InOutCubic = 10,
		InQuart = 11,
		OutQuart = 12,
		InOutQuart = 13,
		InQuint = 14,
		OutQuint = 15,
		InOutQuint = 16,
		InExpo = 17,
		OutExpo = 18,
		InOutExpo = 19,
		InCirc = 20,
		OutCirc = 21,
		InOutCirc = 22,
		InElastic = 23,
		OutElastic = 24,
		InOutElastic = 25,
		InBack = 26,
		OutBack = 27,
		InOutBack = 28,
		InBounce = 29,
		OutBounce = 30,
		InOutBounce = 31,
		INTERNAL_Zero = 36,
		INTERNAL_Custom = 37,
	}

	/// <summary>How a tween with loops starts each new loop.</summary>
	public enum LoopType
	{
		/// <summary>Each loop restarts from the start value.</summary>
		Restart = 0,
		/// <summary>Each loop plays in the opposite direction of the one before.</summary>
		Yoyo = 1,
	}

	/// <summary>How a rotation tween reaches its end value.</summary>
	public enum RotateMode
	{
		/// <summary>Shortest way, never more than 360 degrees.</summary>
		Fast = 0,
		/// <summary>Goes to the exact end angles, even beyond 360 degrees.</summary>
		FastBeyond360 = 1,
		/// <summary>Adds the end value to the rotation, around world axes.</summary>
		WorldAxisAdd = 2,
		/// <summary>Adds the end value to the rotation, around local axes.</summary>
		LocalAxisAdd = 3,
	}

	/// <summary>How the points of a path are joined.</summary>
	public enum PathType
	{
		/// <summary>Straight segments.</summary>
		Linear = 0,
		/// <summary>A Catmull-Rom curve through the points.</summary>
		CatmullRom = 1,
	}

	/// <summary>How a path tween orients its target when it looks ahead.</summary>
	public enum PathMode
	{
		Ignore = 0,
		Full3D = 1,
		TopDown2D = 2,
		Sidescroller2D = 3,
	}

	/// <summary>Axes a vector tween is limited to.</summary>
	[Flags]
	public enum AxisConstraint
	{
		None = 0,
		X = 2,
		Y = 4,
		Z = 8,
		W = 16,
	}
}

namespace DG.Tweening.Core.Enums
{
	/// <summary>What a move of a tween's position is for.</summary>
	internal enum UpdateMode
	{
		/// <summary>A frame update: OnStart, OnStepComplete and sequence callbacks fire.</summary>
		Update = 0,
		/// <summary>A jump (Goto, Complete): only OnUpdate and OnComplete fire.</summary>
		Goto = 1,
	}
}
