/*
 * Relays Unity EventSystem drag events to optional delegates, each checked for null so any subset
 * may be set. Begin drag fires the position, raw-event and grid callbacks in that order; drag
 * passes delta before position; end drag fires position, then raw event. Only begin drag has a
 * grid callback.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ShineEngine
{
	/// <summary>
	/// 拖拽组件(开始/拖动/结束回调)
	/// </summary>
	public class DragBehaviour:MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler
	{
		/// <summary>
		/// 开始拖拽(位置)
		/// </summary>
		public Action<Vector2> onDragStart;

		/// <summary>
		/// 拖拽中(增量,位置)
		/// </summary>
		public Action<Vector2,Vector2> onDrag;

		/// <summary>
		/// 结束拖拽(位置)
		/// </summary>
		public Action<Vector2> onDragEnd;

		/// <summary>
		/// 开始拖拽(原始事件)
		/// </summary>
		public Action<PointerEventData> onTouchDragStart;

		/// <summary>
		/// 拖拽中(原始事件)
		/// </summary>
		public Action<PointerEventData> onTouchDrag;

		/// <summary>
		/// 结束拖拽(原始事件)
		/// </summary>
		public Action<PointerEventData> onTouchDragEnd;

		/// <summary>
		/// 格子开始拖拽(所在格子序号,原始事件)
		/// </summary>
		public Action<int,PointerEventData> onGridDrag;

		/// <summary>
		/// 所属UI对象
		/// </summary>
		internal UIObject owner;

		public void OnBeginDrag(PointerEventData eventData)
		{
			if(onDragStart!=null)
				onDragStart(eventData.position);

			if(onTouchDragStart!=null)
				onTouchDragStart(eventData);

			// Without an owner the grid index is -1; otherwise the value from findGridIndex is
			// passed on.
			if(onGridDrag!=null)
				onGridDrag(owner!=null ? owner.findGridIndex() : -1,eventData);
		}

		public void OnDrag(PointerEventData eventData)
		{
			if(onDrag!=null)
				onDrag(eventData.delta,eventData.position);

			if(onTouchDrag!=null)
				onTouchDrag(eventData);
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			if(onDragEnd!=null)
				onDragEnd(eventData.position);

			if(onTouchDragEnd!=null)
				onTouchDragEnd(eventData);
		}
	}
}
