/*
 * Calls OnUpdateAction from Unity's Update every frame while enabled, and skips it when the action
 * is null.
 */
using System;
using UnityEngine;

namespace ShineEngine
{
	/// <summary>
	/// 逐帧拖拽组件(每帧回调OnUpdateAction,由回调自己读取输入)
	/// </summary>
	public class UpdateDragBehaviour:MonoBehaviour
	{
		/// <summary>
		/// 每帧回调
		/// </summary>
		public Action OnUpdateAction;

		void Update()
		{
			if(OnUpdateAction!=null)
				OnUpdateAction();
		}
	}
}
