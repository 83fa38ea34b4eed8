/*
 * Wraps a PuzzleSScrollView component as a UIObject grid container. init must run before any other
 * forwarding method, because it fetches the component, creates one T per component grid slot, and
 * records each slot's index in _gridIndexMap. It also registers touch, data and drag callbacks on
 * the component. Data passed to setDataList goes to the component, which calls back
 * onSetDataAction for each slot. That method then forwards to whichever setter the caller
 * registered. Drag objects are kept in two maps holding a grid index and a hierarchy-order key;
 * the two maps are always added to and removed from together.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ShineEngine
{
/// <summary>
/// UI滚动容器(支持拖动)
/// </summary>
	public class UIPuzzleSScrollView<T>:UIGridDragContainer<T> where T:UIObject,new()
	{
		private Action<int, int> _setDataIndexAction;

		private Action<T, object> _setDataAction;
		
		private Action<T,int> _setDataActionWithIndex;

		/**拖动对象*/
		private SMap<UIObject,int> _dragObjectMap;

		/**对象默认层级*/
		private SMap<UIObject,long> _dragObjectIndexMap;

		/**滚动容器*/
		private PuzzleSScrollView _scrollView;
		
		/// <summary>
		/// Only the drag maps are created here, so setDragObject and removeDragObject do not depend
		/// on init. The grid map is built in init.
		/// </summary>
		public UIPuzzleSScrollView()
		{
			_dragObjectMap = new SMap<UIObject,int>();
			_dragObjectIndexMap = new SMap<UIObject, long>();
			
			_type = UIObjectType.ScrollView;
		}
		

		/** 滚动容器 */
		public PuzzleSScrollView scrollView
		{
			get {return _scrollView;}
		}

		public override void init(GameObject obj)
		{
			// The base class is set up first, and the component's own init runs before its
			// gridList is read to size _gridList.
			base.init(obj);

			_scrollView = obj.GetComponent<PuzzleSScrollView>();
			
			_scrollView.init();
			
			//添加监听
			_gridList=new T[_scrollView.gridList.Length];
			_gridIndexMap=new SMap<UIObject,int>();
			
			// Each slot gets the name "g" plus its position and a map entry. This entry is what
			// lets getGridDataByGrid and getGridDataIndexByGrid turn a grid object back into a
			// slot index.
			for(int i=0;i<_gridList.Length;++i)
			{
				UIObject ui;
				_gridList[i]=ui=createOne();
				ui.init(_scrollView.gridList[i].gameObject);
				ui.name="g" + i;
				ui.setParent(this);
				ui.setIsGrid(true);

				_gridIndexMap[ui]=i;
			}
			
			_scrollView.setTouchDownAction(onTouchDown);
			_scrollView.setTouchUpAction(onTouchUp);
			_scrollView.setTouchCancelAction(onTouchCanceled);
			
			
			_scrollView.setDataAction(onSetDataAction);
			
			_scrollView.setDragAction(onDrag);
		}

		

		/** 获取格子数据索引 */
		public int getGridDataIndex(int index)
		{
			return _scrollView.getGridDataIndex(index);
		}

		/// <summary>
		/// Returns -1 for an object that is not one of this container's grids. Otherwise it
		/// converts the slot index into a data index through the component.
		/// </summary>
		public int getGridDataIndexByGrid(UIObject grid)
		{
			if(_gridIndexMap.contains(grid))
			{
				return getGridDataIndex(_gridIndexMap.get(grid));
			}

			return -1;
		}

		/**获取某格数据*/
		public object getGridData(int index)
		{
			return _scrollView.getGridData(index);
		}

		/**获取某格数据,grid为grids中包含的对象*/
		public object getGridDataByGrid(UIObject grid)
		{
			// Returns null for an object that is not one of this container's grids.
			if(_gridIndexMap.contains(grid))
			{
				return getGridData(_gridIndexMap.get(grid));
			}

			return null;
		}

		/**拉取dataList数据(触发动作方法进行设置) */
		public void setDataList<T0>(SList<T0> dataList)
		{
			_scrollView.setDataList(dataList);
		}
		

		/** 设置显示对象数据操作方法 */
		public void setDataAction(Action<int,int> action)
		{
			_setDataIndexAction=action;
		}

		/** 设置显示对象数据操作方法 */
		public void setDataAction(Action<T,object> action)
		{
			_setDataAction=action;
		}

		/** 设置显示对象数据操作方法 */
		public void setDataActionWithIndex(Action<T,int> action)
		{
			_setDataActionWithIndex=action;
		}
		
		/**设置滚动进度变化回调*/
		public void setProgressChangeAction(Action<float,float> action)
		{
			_scrollView.setProgressChangeAction(action);
		}

		/**设置滚动进度，needCallback用来决定是否发出进度事件(当滚动方向为Horizontal时，progress传x的位置)*/
		public void setScrollProgress(float progress,bool needCallback=false)
		{
			_scrollView.setScrollProgress(progress,needCallback);
		}

		/**刷新格子数据*/
		public void refreshGridDatas()
		{
			_scrollView.refreshGridData();
		}

		public void resetGridDatas()
		{
			_scrollView.resetGridData();
		}

		/** 设置到初始化位置*/
		public void resetToInitPos()
		{
			_scrollView.resetToInitPos();
		}

		/**设置页数，需要距离，使用异步，不存在就添加，并自动设为Activity(回调有这次设置的页数)*/
		public void setPageNum(int pageNum,Action<int> callBack)
		{
			_scrollView.setPageNum(pageNum,callBack);
		}

		/**设置检查格子接收touch方法(基类的检测格子是否接收touch) //@param checkGridTouchAction (int index, PointerEventData point)*/
		public void setCheckGridTouchAction(Func<int,PointerEventData,bool> action)
		{
			_scrollView.setCheckGridTouchAction(action);
		}

		/**设置格子touchDown回调*/
		public void setGridTouchDownAction(Action<int> action)
		{
			_scrollView.setGridTouchDownAction(action);
		}

		/**设置格子touchUp回调*/
		public void setGridTouchUpAction(Action<int> action)
		{
			_scrollView.setGridTouchUpAction(action);
		}

		/**设置格子touchCancel回调*/
		public void setGridTouchCancleAction(Action<int> action)
		{
			_scrollView.setGridTouchCancelAction(action);
		}
		
		/// <summary>
		/// 刷新赋值方法
		/// </summary>
		private void onSetDataAction(int index,int dataIndex)
		{
			// Only one setter runs, in this order of priority: the data setter, then the index
			// setter, then the raw (slot, dataIndex) action. If none is registered, the call does
			// nothing.
			if(_setDataAction!=null)
			{
				_setDataAction(getGrid(index),getGridData(index));
			}
			else if(_setDataActionWithIndex!=null)
			{
				_setDataActionWithIndex(getGrid(index),dataIndex);
			}
			else if (_setDataIndexAction!=null)
			{
				_setDataIndexAction(index,dataIndex);
			}
		}
		
		/**设置拖动对象*/
		public void setDragObject(UIObject obj,int gridIndex)
		{
			// Builds a key from sibling indices. The object's own index goes in bits 0 to 7, its
			// parent's in bits 8 to 15, and so on. The walk stops at this container's transform,
			// or at the root if the object is not beneath it.
			Transform t = obj.transform;
			long ind = 0;
			int n=0;
			while(t!=null && t!=transform)
			{
				int k = t.GetSiblingIndex();
				ind = ind | ((long)k << n);
				n+=8;
				
				t = t.parent;
			}
			
			// With eight levels, n reaches 64. The clamp keeps the shift amount 63 - n at zero or
			// above, and the overflow is logged.
			if(n >= 63)
			{
				Ctrl.errorLog("grid层级过于多了",n,obj.name);
				n = 63;
			}
			// Left-aligns the key so chains of different depth compare level by level. For
			// example, obj sibling 2 under a parent at sibling 1: ind is 258 and n is 16, so it is
			// shifted left by 47.
			ind = ind << (63 - n);
			
			// Both maps are keyed by the same object, and removeDragObject and clearDragObjects
			// clear them together.
			_dragObjectIndexMap.put(obj,ind);
			
			_dragObjectMap.put(obj, gridIndex);
		}

		/**移除拖动对象*/
		public void removeDragObject(UIObject obj)
		{
			_dragObjectMap.remove(obj);
			_dragObjectIndexMap.remove(obj);
		}

		/**清空拖动对象*/
		public void clearDragObjects()
		{
			_dragObjectMap.clear();
			_dragObjectIndexMap.clear();
		}
		
	}
}
