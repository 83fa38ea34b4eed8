// Stand-in for the Unity engine: UnityEngine.AI; with no baked navigation mesh the whole world is walkable and paths are straight lines.
using System;

namespace UnityEngine.AI
{
	public enum NavMeshPathStatus
	{
		PathComplete = 0,
		PathPartial = 1,
		PathInvalid = 2
	}

	public sealed class NavMeshPath
	{
		internal Vector3[] m_Corners = new Vector3[0];

		public NavMeshPath()
		{
		}

		public Vector3[] corners { get { return (Vector3[])m_Corners.Clone(); } }

		public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;

		public void ClearCorners()
		{
			m_Corners = new Vector3[0];
			status = NavMeshPathStatus.PathInvalid;
		}
	}

	/// <summary>An agent on a world that is walkable everywhere: it is on the mesh while enabled and active, and its paths go straight to the target.</summary>
	public sealed class NavMeshAgent : Behaviour
	{
		public bool updatePosition { get; set; } = true;
		public bool updateRotation { get; set; } = true;

		public bool isOnNavMesh { get { return isActiveAndEnabled; } }

		/// <summary>Moves the agent to the position at once.</summary>
		public bool Warp(Vector3 newPosition)
		{
			transform.position = newPosition;
			return true;
		}

		/// <summary>A straight path from the agent to the target.</summary>
		public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
		{
			if (!isOnNavMesh)
			{
				path.ClearCorners();
				return false;
			}
			path.m_Corners = new Vector3[] { transform.position, targetPosition };
			path.status = NavMeshPathStatus.PathComplete;
			return true;
		}
	}
}
