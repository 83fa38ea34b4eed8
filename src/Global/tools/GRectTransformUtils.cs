/*
 * Tests whether two RectTransforms overlap: each one's world corners become an axis-aligned
 * rectangle, and the two are compared in the xy plane.
 */
using UnityEngine;

/// <summary>
/// RectTransform工具
/// </summary>
public static class GRectTransformUtils
{
	/// <summary>
	/// 两个RectTransform在世界空间(xy平面)里的矩形是否相交; allowInverse为true时宽高为负的矩形先取正再比较
	/// </summary>
	public static bool Overlaps(RectTransform a,RectTransform b,bool allowInverse)
	{
		Rect ra=getWorldRect(a,allowInverse);
		Rect rb=getWorldRect(b,allowInverse);
		
		return ra.Overlaps(rb);
	}
	
	/// <summary>
	/// 世界空间里的矩形(由左下角与右上角得到)
	/// </summary>
	private static Rect getWorldRect(RectTransform rt,bool allowInverse)
	{
		Vector3[] corners=new Vector3[4];
		rt.GetWorldCorners(corners);
		
		// GetWorldCorners fills the corners clockwise from bottom-left, so corners 0 and 2 are
		// opposite; with a negative scale the min can exceed the max.
		float xMin=corners[0].x;
		float yMin=corners[0].y;
		float xMax=corners[2].x;
		float yMax=corners[2].y;
		
		if(allowInverse)
		{
			if(xMin>xMax)
			{
				float t=xMin;
				xMin=xMax;
				xMax=t;
			}
			
			if(yMin>yMax)
			{
				float t=yMin;
				yMin=yMax;
				yMax=t;
			}
		}
		
		return Rect.MinMaxRect(xMin,yMin,xMax,yMax);
	}
}
