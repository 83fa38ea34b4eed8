// Stand-in for DOTween Pro's DOTweenPath component: keeps the path's waypoints that the code reads and writes.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>A path drawn in the editor: its waypoints, in world space.</summary>
	public class DOTweenPath : MonoBehaviour
	{
		public List<Vector3> wps = new List<Vector3>();
	}
}
