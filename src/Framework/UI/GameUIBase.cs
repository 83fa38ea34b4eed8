/*
 * Game UI base that, on top of UIBase, reports each show and hide to the game UI control and gives
 * subclasses Unity's Instantiate and Destroy calls.
 */
using ShineEngine;

/// <summary>
/// 游戏UI基类(由GameUIControl按ID管理)
/// </summary>
public class GameUIBase:UIBase
{
	protected override void afterEnter()
	{
		// The base runs first, so UIBase has already called addRealShow before onUIShow is called;
		// both calls are skipped while GameC.ui is null.
		base.afterEnter();

		if(GameC.ui!=null)
			GameC.ui.onUIShow(this);
	}

	protected override void afterExit()
	{
		// This mirrors afterEnter: removeRealShow runs in the base before onUIHide.
		base.afterExit();

		if(GameC.ui!=null)
			GameC.ui.onUIHide(this);
	}

	/// <summary>
	/// 复制一个对象(同UnityEngine.Object.Instantiate)
	/// </summary>
	protected static T Instantiate<T>(T original) where T:UnityEngine.Object
	{
		return UnityEngine.Object.Instantiate(original);
	}

	/// <summary>
	/// 复制一个对象并挂到parent下(同UnityEngine.Object.Instantiate)
	/// </summary>
	protected static T Instantiate<T>(T original,UnityEngine.Transform parent) where T:UnityEngine.Object
	{
		return UnityEngine.Object.Instantiate(original,parent);
	}

	/// <summary>
	/// 销毁对象(帧末,同UnityEngine.Object.Destroy)
	/// </summary>
	protected static void Destroy(UnityEngine.Object obj)
	{
		UnityEngine.Object.Destroy(obj);
	}

	/// <summary>
	/// 立即销毁对象(同UnityEngine.Object.DestroyImmediate)
	/// </summary>
	protected static void DestroyImmediate(UnityEngine.Object obj)
	{
		UnityEngine.Object.DestroyImmediate(obj);
	}
}
