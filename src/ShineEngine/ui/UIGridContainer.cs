/*
 * Keeps an ordered array of grid elements plus a reverse map from element to index. addGrid
 * creates an element, initializes it on the given object, names it "g" plus its index and appends
 * it. It then runs every callback that was passed to gridForEach without an index, so those
 * callbacks also reach grids built afterwards. doDispose disposes each grid and then clears the
 * array, the map and the stored callbacks.
 */
using System;
using UnityEngine;

namespace ShineEngine
{
	/// <summary>
	/// 格子容器(每个格子一个子元素)
	/// </summary>
	public class UIGridContainer<T>:UIGenericityContainer<T> where T:UIObject,new()
	{
		/// <summary>
		/// 格子组
		/// </summary>
		protected UIObject[] _gridList=new T[0];

		/// <summary>
		/// 格子到序号
		/// </summary>
		protected SMap<UIObject,int> _gridIndexMap=new SMap<UIObject,int>();

		/// <summary>
		/// 遍历全部格子的方法,之后建出的每个格子也执行(空白占位的格子随数据才建)
		/// </summary>
		private SList<Action<T>> _forEachNewGrid=new SList<Action<T>>();

		/// <summary>
		/// 格子数
		/// </summary>
		public int gridSize
		{
			get {return _gridList.Length;}
		}

		/// <summary>
		/// 获取格子
		/// </summary>
		public T getGrid(int index)
		{
			return (T)_gridList[index];
		}

		/// <summary>
		/// 格子的序号(不是本容器的格子为-1)
		/// </summary>
		public int getGridIndex(T grid)
		{
			if(_gridIndexMap.contains(grid))
				return _gridIndexMap.get(grid);

			return -1;
		}

		protected override int getGridIndexOf(UIObject grid)
		{
			if(_gridIndexMap.contains(grid))
				return _gridIndexMap.get(grid);

			return -1;
		}

		/// <summary>
		/// 遍历格子(gridIndex>=0时只这一格,onlyActive时跳过隐藏的格子)
		/// </summary>
		public void gridForEach(Action<T> func,int gridIndex=-1,bool onlyActive=false)
		{
			UIObject[] list=_gridList;

			// Only whole-container passes are remembered; a call with an index affects just that
			// existing grid.
			if(gridIndex<0)
				_forEachNewGrid.add(func);

			for(int i=0;i<list.Length;++i)
			{
				if(gridIndex>=0 && i!=gridIndex)
					continue;

				if(onlyActive && !list[i].gameObject.activeSelf)
					continue;

				func((T)list[i]);
			}
		}

		/// <summary>
		/// 为显示对象建一个格子元素,加在格子组末尾
		/// </summary>
		protected T addGrid(GameObject obj)
		{
			int index=_gridList.Length;

			T ui=createOne();
			ui.init(obj);
			ui.name="g"+index;
			ui.setParent(this);
			ui.setIsGrid(true);

			// Each add copies the array into one that is one longer, so indices match positions;
			// for example, the fourth grid gets index 3 and the name g3.
			UIObject[] list=new T[index+1];

			for(int i=0;i<index;++i)
			{
				list[i]=_gridList[i];
			}

			list[index]=ui;
			_gridList=list;
			_gridIndexMap.put(ui,index);

			for(int i=0;i<_forEachNewGrid.Count;++i)
			{
				_forEachNewGrid[i](ui);
			}

			return ui;
		}

		public override void doDispose()
		{
			UIObject[] list=_gridList;

			for(int i=0;i<list.Length;++i)
			{
				list[i].doDispose();
			}

			_gridList=new T[0];
			_gridIndexMap.clear();
			_forEachNewGrid.clear();

			base.doDispose();
		}
	}
}
