/*
 * Draws nothing because its mesh is always emptied, yet as a MaskableGraphic it still receives
 * raycasts.
 */
using UnityEngine.UI;

namespace ShineEngine
{
	/// <summary>
	/// 空射线图形(不画任何东西,只接收射线)
	/// </summary>
	public class EmptyRaycast:MaskableGraphic
	{
		protected override void OnPopulateMesh(VertexHelper vh)
		{
			vh.Clear();
		}
	}
}
