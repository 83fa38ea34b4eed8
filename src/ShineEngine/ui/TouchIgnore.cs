/*
 * Canvas raycast filter that rejects hits inside any registered rectangle, so touches there pass
 * through to whatever lies beneath. Points are compared in this object's local space, and the cast
 * requires the transform to be a RectTransform.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ShineEngine
{
	/// <summary>
	/// 触摸穿透区域(遮罩上登记的矩形内不接收射线,触摸穿过到下层)
	/// 矩形为本对象的本地坐标
	/// </summary>
	public class TouchIgnore:MonoBehaviour,ICanvasRaycastFilter
	{
		/// <summary>
		/// 穿透区域组
		/// </summary>
		private List<Rect> _rects=new List<Rect>();

		/// <summary>
		/// 添加一个穿透区域
		/// </summary>
		public void AddData(Rect rect)
		{
			_rects.Add(rect);
		}

		/// <summary>
		/// 清空穿透区域
		/// </summary>
		public void ClearData()
		{
			_rects.Clear();
		}

		/// <summary>
		/// 射线点在穿透区域内时无效(穿过)
		/// </summary>
		public bool IsRaycastLocationValid(Vector2 screenPoint,Camera eventCamera)
		{
			if(_rects.Count==0)
				return true;

			Vector2 local;

			// When the screen point can't be mapped onto the rectangle's plane, the hit is kept.
			if(!RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)transform,screenPoint,eventCamera,out local))
				return true;

			for(int i=0;i<_rects.Count;++i)
			{
				if(_rects[i].Contains(local))
					return false;
			}

			return true;
		}
	}
}
