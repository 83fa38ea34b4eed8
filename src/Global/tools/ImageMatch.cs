/*
 * Reports the UI size in design units. Each property reads the UI root, preferring its laid-out
 * RectTransform or its CanvasScaler. It falls back to BaseSetting or ShineSetting values while the
 * root is missing or unsized.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 界面适配尺寸: 取界面根节点经CanvasScaler适配后的实际宽高与设计高度(界面根还没建时取BaseSetting与ShineSetting里的值)
/// </summary>
public static class ImageMatch
{
	/// <summary>
	/// 界面实际宽(设计单位)
	/// </summary>
	public static float realWidth
	{
		get
		{
			return realSize.x;
		}
	}
	
	/// <summary>
	/// 界面实际高(设计单位)
	/// </summary>
	public static float realHeight
	{
		get
		{
			return realSize.y;
		}
	}
	
	/// <summary>
	/// 界面实际尺寸(设计单位)
	/// </summary>
	public static Vector2 realSize
	{
		get
		{
			GameObject root=UIControl.getUIRoot();
			
			if(root!=null)
			{
				RectTransform trans=root.transform as RectTransform;
				
				// A zero width or height means the root has no layout size yet, so the fallback is
				// used.
				if(trans!=null && trans.rect.width>0 && trans.rect.height>0)
				{
					return new Vector2(trans.rect.width,trans.rect.height);
				}
			}
			
			return new Vector2(BaseSetting.Real_Width,BaseSetting.Real_Height);
		}
	}
	
	/// <summary>
	/// 设计分辨率的高
	/// </summary>
	public static float standatdHeight
	{
		get
		{
			GameObject root=UIControl.getUIRoot();
			
			if(root!=null)
			{
				CanvasScaler scaler=root.GetComponent<CanvasScaler>();
				
				// A reference height of 0 counts as unset.
				if(scaler!=null && scaler.referenceResolution.y>0)
				{
					return scaler.referenceResolution.y;
				}
			}
			
			return ShineSetting.useResolutionHeight;
		}
	}
}
