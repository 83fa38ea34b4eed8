/*
 * Binds one T element to each grid object of an SScrollView component, so the scroll component
 * owns layout, scrolling and data, and this class holds the matching UI elements. init builds
 * elements for the grids that already exist. It then registers two callbacks: one for grids the
 * component creates later, and one for each time a grid is given data. The data callback goes to
 * one of three caller handlers. Most other members forward to _scrollView, so init must run before
 * them.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ShineEngine
{
	/// <summary>
	/// UI滚动容器(每个格子一个元素,数据设置到格子上)
	/// </summary>
	public class UISScrollView<T>:UIGridContainer<T> where T:UIObject,new()
	{
		/// <summary>
		/// Only one of these three handlers runs per data update, chosen in onSetDataAction.
		/// </summary>
		private Action<int,int> _setDataIndexAction;

		private Action<T,object> _setDataAction;

		private Action<T,int> _setDataActionWithIndex;

		/// <summary>
		/// 滚动组件
		/// </summary>
		protected SScrollView _scrollView;

		public UISScrollView()
		{
			_type=UIObjectType.ScrollView;
		}

		/// <summary>
		/// 滚动组件
		/// </summary>
		public SScrollView scrollView
		{
			get {return _scrollView;}
		}

		/// <summary>
		/// 取对象上的滚动组件
		/// </summary>
		protected virtual SScrollView getScrollViewComponent()
		{
			return getComponent<SScrollView>();
		}

		/// <summary>
		/// 为滚动组件现有的每个格子建一个元素,之后新增的格子也建
		/// </summary>
		public override void init(GameObject obj)
		{
			base.init(obj);

			_scrollView=getScrollViewComponent();
			// The component is initialised before its gridList is read below.
			_scrollView.init();

			// Both collections start empty here, so the loop rebuilds them from grid 0 upward.
			_gridList=new T[0];
			_gridIndexMap=new SMap<UIObject,int>();

			for(int i=0;i<_scrollView.gridList.Length;++i)
			{
				addGrid(_scrollView.gridList[i].gameObject);
			}

			// The callbacks are registered after the loop, so a grid created later is added
			// through onGridCreate with the index the component passes.
			_scrollView.setGridCreateAction(onGridCreate);
			_scrollView.setDataAction(onSetDataAction);
		}

		/// <summary>
		/// 滚动组件新增了格子
		/// </summary>
		private void onGridCreate(int index)
		{
			addGrid(_scrollView.gridList[index].gameObject);
		}

		/// <summary>
		/// 格子的数据序号(-1为无数据)
		/// </summary>
		public int getGridDataIndex(int index)
		{
			return _scrollView.getGridDataIndex(index);
		}

		/// <summary>
		/// 格子的数据序号,grid为本容器的格子(否则-1)
		/// </summary>
		public int getGridDataIndexByGrid(UIObject grid)
		{
			// A grid from another container is not in the map and gives -1. Otherwise its grid
			// position is turned into a data index, which is also -1 when that grid holds no data.
			if(_gridIndexMap.contains(grid))
				return getGridDataIndex(_gridIndexMap.get(grid));

			return -1;
		}

		/// <summary>
		/// 格子的数据
		/// </summary>
		public object getGridData(int index)
		{
			return _scrollView.getGridData(index);
		}

		/// <summary>
		/// 设置数据列表(逐个格子触发数据设置)
		/// </summary>
		public void setDataList<T0>(SList<T0> dataList)
		{
			_scrollView.setDataList(dataList);
		}

		/// <summary>
		/// 设置格子数据方法(格子序号,数据序号)
		/// </summary>
		public void setDataAction(Action<int,int> action)
		{
			_setDataIndexAction=action;
		}

		/// <summary>
		/// 设置格子数据方法(格子,数据)
		/// </summary>
		public void setDataAction(Action<T,object> action)
		{
			_setDataAction=action;
		}

		/// <summary>
		/// 设置格子数据方法(格子,数据序号)
		/// </summary>
		public void setDataActionWithIndex(Action<T,int> action)
		{
			_setDataActionWithIndex=action;
		}

		/// <summary>
		/// 设置滚动进度变化回调(进度,滚动位置)
		/// </summary>
		public void setProgressChangeAction(Action<float,float> action)
		{
			_scrollView.setProgressChangeAction(action);
		}

		/// <summary>
		/// 设置滚动进度,needCallback决定是否发出进度事件(横向时progress传x的位置)
		/// </summary>
		public void setScrollProgress(float progress,bool needCallback=false)
		{
			_scrollView.setScrollProgress(progress,needCallback);
		}

		/// <summary>
		/// 刷新格子数据
		/// </summary>
		public void refreshGridDatas()
		{
			_scrollView.refreshGridData();
		}

		/// <summary>
		/// 回到初始位置并刷新格子数据
		/// </summary>
		public void resetGridDatas()
		{
			_scrollView.resetGridData();
		}

		/// <summary>
		/// 回到初始位置
		/// </summary>
		public void resetToInitPos()
		{
			_scrollView.resetToInitPos();
		}

		/// <summary>
		/// 移动到数据序号所在位置
		/// </summary>
		public Tween MoveTo(int dataIndex,float duration)
		{
			return _scrollView.MoveTo(dataIndex,duration);
		}

		/// <summary>
		/// 设置格子抬起(点击)回调
		/// </summary>
		public void setGridTouchUpAction(Action<int> action)
		{
			_scrollView.setGridTouchUpAction(action);
		}

		/// <summary>
		/// 格子数据设置
		/// </summary>
		private void onSetDataAction(int index,int dataIndex)
		{
			// Priority is object data first, then data index, then grid index. For example, if
			// both setDataAction(Action<T,object>) and setDataActionWithIndex are set, only the
			// first is called. With none set, nothing happens.
			if(_setDataAction!=null)
			{
				_setDataAction(getGrid(index),getGridData(index));
			}
			else if(_setDataActionWithIndex!=null)
			{
				_setDataActionWithIndex(getGrid(index),dataIndex);
			}
			else if(_setDataIndexAction!=null)
			{
				_setDataIndexAction(index,dataIndex);
			}
		}
	}
}
