/*
 * Image that takes raycasts only on pixels whose alpha is at least 0.1, so clicks on transparent
 * areas fall through.
 */
using UnityEngine.UI;

namespace ShineEngine
{
	/// <summary>
	/// 按透明度接收射线的图片(透明处不接收点击)
	/// </summary>
	public class AlphaImage:Image
	{
		/// <summary>
		/// 接收射线的最小透明度
		/// </summary>
		private const float HitAlpha=0.1f;

		protected override void Awake()
		{
			base.Awake();

			alphaHitTestMinimumThreshold=HitAlpha;
		}
	}
}
