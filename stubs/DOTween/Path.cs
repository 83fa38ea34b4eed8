// Stand-in for DOTween (DG.Tweening.Plugins.Core.PathCore.Path): a path through waypoints, straight or Catmull-Rom, walked at constant speed.
using UnityEngine;

namespace DG.Tweening.Plugins.Core.PathCore
{
	/// <summary>A path through waypoints. The tween puts its target's position at its start when it begins.</summary>
	public class Path
	{
		internal PathType type;
		internal int subdivisionsXSegment;
		internal Vector3[] wps;
		/// <summary>Cumulative length at each sample, and the path parameter of each sample.</summary>
		private float[] lengthsTable;
		private float[] paramsTable;
		internal float length;

		internal Path(PathType type, Vector3[] waypoints, int subdivisionsXSegment)
		{
			this.type = type;
			this.subdivisionsXSegment = subdivisionsXSegment < 1 ? 1 : subdivisionsXSegment;
			wps = new Vector3[waypoints.Length];
			System.Array.Copy(waypoints, wps, waypoints.Length);
		}

		/// <summary>Puts the start position in front of the waypoints and measures the path.</summary>
		internal void FinalizePath(Vector3 startPosition)
		{
			Vector3[] all = new Vector3[wps.Length + 1];
			all[0] = startPosition;
			System.Array.Copy(wps, 0, all, 1, wps.Length);
			wps = all;
			Measure();
		}

		/// <summary>Moves every waypoint after the start by an offset (a relative path) and measures the path again.</summary>
		internal void OffsetWaypoints(Vector3 offset)
		{
			for (int i = 1; i < wps.Length; i++)
			{
				wps[i] += offset;
			}
			Measure();
		}

		/// <summary>Builds the table of lengths along the path, for walking it at constant speed.</summary>
		private void Measure()
		{
			int segments = wps.Length - 1;
			int samples = type == PathType.Linear ? segments : segments * subdivisionsXSegment;
			if (samples < 1)
			{
				samples = 1;
			}
			lengthsTable = new float[samples + 1];
			paramsTable = new float[samples + 1];
			Vector3 prev = GetRawPoint(0);
			for (int i = 1; i <= samples; i++)
			{
				float p = i / (float)samples;
				Vector3 point = GetRawPoint(p);
				lengthsTable[i] = lengthsTable[i - 1] + Vector3.Distance(prev, point);
				paramsTable[i] = p;
				prev = point;
			}
			length = lengthsTable[samples];
		}

		/// <summary>The point at a share of the path's length (0 is the start, 1 the end).</summary>
		internal Vector3 GetPoint(float perc)
		{
			if (perc <= 0 || wps.Length < 2)
			{
				return wps[0];
			}
			if (perc >= 1)
			{
				return wps[wps.Length - 1];
			}
			if (length <= 0)
			{
				return GetRawPoint(perc);
			}
			float targetLength = perc * length;
			int i = 1;
			while (i < lengthsTable.Length - 1 && lengthsTable[i] < targetLength)
			{
				i++;
			}
			float segLength = lengthsTable[i] - lengthsTable[i - 1];
			float u = segLength <= 0 ? 0 : (targetLength - lengthsTable[i - 1]) / segLength;
			return GetRawPoint(paramsTable[i - 1] + (paramsTable[i] - paramsTable[i - 1]) * u);
		}

		/// <summary>The point at a path parameter, where each segment between waypoints has the same share.</summary>
		private Vector3 GetRawPoint(float perc)
		{
			int last = wps.Length - 1;
			if (last < 1)
			{
				return wps[0];
			}
			int numSections = last;
			int currPt = (int)System.Math.Floor(perc * numSections);
			if (currPt > numSections - 1)
			{
				currPt = numSections - 1;
			}
			if (currPt < 0)
			{
				currPt = 0;
			}
			float u = perc * numSections - currPt;
			Vector3 b = wps[currPt];
			Vector3 c = wps[currPt + 1];
			if (type == PathType.Linear)
			{
				return b + (c - b) * u;
			}
			// Catmull-Rom; the ends get mirrored control points.
			Vector3 a = currPt == 0 ? b + (b - c) : wps[currPt - 1];
			Vector3 d = currPt + 2 > last ? c + (c - b) : wps[currPt + 2];
			return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u)
				+ (2f * a - 5f * b + 4f * c - d) * (u * u)
				+ (-a + c) * u
				+ 2f * b);
		}
	}
}
