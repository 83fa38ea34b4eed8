using UnityEngine;

namespace TriPeaks.Card
{
	/// <summary>
	/// The hook of a card rope (on ObiSolver/Hook of the rope prefab, beside the ObiFixedUpdater that steps
	/// the rope): genHook makes the rope between the prefab's two handles (leftHandle and rightHandle,
	/// which CardNodeRopeTool puts on the two cards), drawn by a line renderer on the hook; from then on the
	/// rope's ends follow the handles every frame.
	/// </summary>
	public class CardRope : MonoBehaviour
	{
		/// <summary>
		/// The rope's end on the left card
		/// </summary>
		private Transform _leftHandle;

		/// <summary>
		/// The rope's end on the right card
		/// </summary>
		private Transform _rightHandle;

		/// <summary>
		/// The rope's line
		/// </summary>
		private LineRenderer _line;

		/// <summary>
		/// Makes the rope between the two handles of the rope prefab (the hook sits on the solver, a child
		/// of the prefab's root)
		/// </summary>
		public void genHook()
		{
			Transform root = transform.parent != null ? transform.parent.parent : null;

			if (root == null)
			{
				return;
			}

			_leftHandle = root.Find("leftHandle");
			_rightHandle = root.Find("rightHandle");

			_line = GetComponent<LineRenderer>();

			if (_line == null)
			{
				_line = gameObject.AddComponent<LineRenderer>();
			}

			_line.positionCount = 2;
			followHandles();
		}

		private void LateUpdate()
		{
			followHandles();
		}

		/// <summary>
		/// Puts the rope's ends on the handles
		/// </summary>
		private void followHandles()
		{
			if (_line == null || _leftHandle == null || _rightHandle == null)
			{
				return;
			}

			_line.SetPosition(0, _leftHandle.position);
			_line.SetPosition(1, _rightHandle.position);
		}
	}
}
