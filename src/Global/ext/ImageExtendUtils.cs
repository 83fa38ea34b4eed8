using UnityEngine.UI;

/// <summary>
/// Image的扩展方法
/// </summary>
public static class ImageExtendUtils
{
	/// <summary>
	/// 去掉材质(灰材质)(同GGameUtils.removeMaterial)
	/// </summary>
	public static void removeMaterial(this Image image)
	{
		GGameUtils.removeMaterial(image);
	}
}
