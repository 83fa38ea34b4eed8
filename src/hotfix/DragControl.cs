using ShineEngine;
using UnityEngine;

namespace hotfix
{
	/// <summary>
	/// Dragging of UI objects.
	/// </summary>
	public static class DragControl
	{
		/// <summary>
		/// Takes dragging off an object: removes the drag handlers it carries.
		/// </summary>
		public static void ClearDragHandler(GameObject go)
		{
			if (go == null)
			{
				return;
			}
			foreach (DragBehaviour drag in go.GetComponents<DragBehaviour>())
			{
				Object.Destroy(drag);
			}
		}
	}
}
