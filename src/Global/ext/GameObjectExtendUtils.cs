using UnityEngine;

/// <summary>
/// GameObject的扩展方法
/// </summary>
public static class GameObjectExtendUtils
{
	/// <summary>
	/// 置灰(同GGameUtils.turnGrayFunction)
	/// </summary>
	public static void turnGrayFunction(this GameObject obj)
	{
		GGameUtils.turnGrayFunction(obj);
	}

	/// <summary>
	/// 置灰(isGray)或去掉灰(同GGameUtils.SetGray)
	/// </summary>
	public static void SetGray(this GameObject obj,bool isGray)
	{
		GGameUtils.SetGray(obj,isGray);
	}
}
