using System;
using UnityEngine;

namespace TriPeaks.Card.Node
{
	/// <summary>
	/// A path a node moves along: positions and rotations, point by point.
	/// </summary>
	[Serializable]
	public class NodeAnimData
	{
		public Vector3[] PositionArray;
		public Quaternion[] RotationArray;

		/// <summary>A copy with copies of the arrays.</summary>
		public NodeAnimData Clone()
		{
			NodeAnimData re = new NodeAnimData();
			re.PositionArray = PositionArray != null ? (Vector3[])PositionArray.Clone() : null;
			re.RotationArray = RotationArray != null ? (Quaternion[])RotationArray.Clone() : null;
			return re;
		}
	}
}
