/*
 * Tracks the grid a pointer went down on and, on the first drag of that press, calls onGridDrag
 * with the grid index on that grid's DragBehaviour components. If objects were registered for the
 * grid through setDragObject, only their drags are used; otherwise every DragBehaviour under the
 * grid object is. Releasing or cancelling clears the pressed grid, so later drags do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace ShineEngine
{
	/// <summary>
	/// 可拖出格子的格子容器(在格子上拖动时,触发格子里拖拽组件的onGridDrag)
	/// </summary>
	public class UIGridDragContainer<T>:UIGridContainer<T> where T:UIObject,new()
	{
		/// <summary>
		/// 按下的格子(-1为无)
		/// </summary>
		protected int _touchGridIndex=-1;

		/// <summary>
		/// 本次按下是否已发出格子拖拽
		/// </summary>
		private bool _gridDragSent=false;

		/// <summary>
		/// 各格子登记的拖动对象(格子序号->对象组)
		/// </summary>
		private IntObjectMap<SList<UIObject>> _gridDragObjects=new IntObjectMap<SList<UIObject>>();

		/// <summary>
		/// 登记gridIndex号格子里可拖出的对象(登记过的格子只有这些对象收到格子拖拽)
		/// </summary>
		public override void setDragObject(UIObject obj,int gridIndex)
		{
			base.setDragObject(obj,gridIndex);

			SList<UIObject> list=_gridDragObjects.get(gridIndex);

			if(list==null)
			{
				list=new SList<UIObject>();
				_gridDragObjects.put(gridIndex,list);
			}

			// Registering the same object twice keeps a single entry, so its drag fires once.
			if(!list.contains(obj))
				list.add(obj);
		}

		/// <summary>
		/// 初始化(空白占位时补上拖拽滚动组件)
		/// </summary>
		public override void init(GameObject obj)
		{
			base.init(obj);

			// Adds the PuzzleSScrollView only on a blank placeholder; a non-blank object gets
			// nothing added.
			UIElementComponent.getOrBlankComponent<PuzzleSScrollView>(obj);
		}

		/// <summary>
		/// 按下
		/// </summary>
		protected void onTouchDown(int gridIndex,PointerEventData eventData)
		{
			_touchGridIndex=gridIndex;
			_gridDragSent=false;
		}

		/// <summary>
		/// 抬起
		/// </summary>
		protected void onTouchUp(int gridIndex,PointerEventData eventData)
		{
			_touchGridIndex=-1;
		}

		/// <summary>
		/// 取消
		/// </summary>
		protected void onTouchCanceled(int gridIndex,PointerEventData eventData)
		{
			_touchGridIndex=-1;
		}

		/// <summary>
		/// 拖动(按下在格子上时,首次拖动发出格子拖拽)
		/// </summary>
		protected void onDrag(PointerEventData eventData)
		{
			// Later drag events of the same press return here, so each press fires at most once,
			// and an index outside the grid array is ignored.
			if(_touchGridIndex<0 || _touchGridIndex>=_gridList.Length || _gridDragSent)
				return;

			_gridDragSent=true;

			SList<UIObject> list=_gridDragObjects.get(_touchGridIndex);
			DragBehaviour[] drags;

			if(list!=null)
			{
				drags=new DragBehaviour[list.size()];

				for(int i=0;i<drags.Length;++i)
				{
					drags[i]=list.get(i).getDrag();
				}
			}
			else
			{
				// When no objects were registered for this grid, every DragBehaviour under the
				// grid object, including nested ones, receives the drag.
				drags=_gridList[_touchGridIndex].gameObject.GetComponentsInChildren<DragBehaviour>();
			}

			for(int i=0;i<drags.Length;++i)
			{
				if(drags[i].onGridDrag!=null)
					drags[i].onGridDrag(_touchGridIndex,eventData);
			}
		}

		public override void doDispose()
		{
			_gridDragObjects.clear();
			_touchGridIndex=-1;

			base.doDispose();
		}
	}
}
