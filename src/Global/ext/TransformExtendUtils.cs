using UnityEngine;

/// <summary>
/// Transform(及RectTransform)的扩展方法
/// </summary>
public static class TransformExtendUtils
{
	/// <summary>
	/// 挂到parent下,保持本地位置、旋转、缩放(同GGameUtils.setCusParent)
	/// </summary>
	public static void setCusParent(this Transform child,Transform parent)
	{
		GGameUtils.setCusParent(child,parent);
	}
}
