using System;
using UnityEngine;

namespace ShineEngine
{
	/// <summary>
	/// 导出元素信息(UIElementComponent的一项)
	/// </summary>
	[Serializable]
	public class ElementInfo
	{
		/// <summary>
		/// 导出的显示对象
		/// </summary>
		public GameObject obj;
	}
}
