/*
 * Only the horizontal insets change; vertical offsets are copied back unchanged.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 安全区适配: 按ShineSetting里的左右安全区偏移(像素), 把节点左右边缩进到安全区内
/// </summary>
public static class SafeAreaMatch
{
	/// <summary>
	/// 把节点左右边缩进到安全区内(偏移按界面实际宽与屏幕宽之比换成界面单位; 重复调用结果不变)
	/// </summary>
	public static void SafeAreaTran(RectTransform trans)
	{
		if(trans==null || Screen.width<=0)
			return;
		
		// For example, realWidth 2160 on a 1080-pixel screen gives 2, so a 60-pixel offset becomes
		// 120 units.
		float scale=ImageMatch.realWidth/Screen.width;
		float left=ShineSetting.areaLeftOffest*scale;
		float right=ShineSetting.areaRightOffest*scale;
		
		trans.offsetMin=new Vector2(left,trans.offsetMin.y);
		trans.offsetMax=new Vector2(-right,trans.offsetMax.y);
	}
}
