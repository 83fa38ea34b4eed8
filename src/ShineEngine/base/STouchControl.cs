using UnityEngine;

namespace ShineEngine
{
	/// <summary>
	/// 触摸控制(当前指针的屏幕坐标)
	/// </summary>
	public class STouchControl
	{
		/// <summary>
		/// 当前指针(鼠标,或触屏时的主触点)的屏幕坐标(像素)
		/// </summary>
		public static Vector2 mousePosition
		{
			get {return Input.mousePosition;}
		}
	}
}
