/*
 * Adds snapping to a scroll view. Once SetScrollCallback is called, each scroll end finds the grid
 * whose row or column start is nearest the scroll position, sets the scroll position there, and
 * then calls completeAction.
 */
using System;

namespace ShineEngine
{
	/// <summary>
	/// UI伪3D滚动容器(滚动停下时吸附到最近的格子并回调completeAction)
	/// </summary>
	public class UISScrollViewFake3D<T>:UISScrollView<T> where T:UIObject,new()
	{
		/// <summary>
		/// 吸附完成回调
		/// </summary>
		public Action completeAction;

		/// <summary>
		/// 设置滚动停下时的吸附回调
		/// </summary>
		public void SetScrollCallback()
		{
			_scrollView.setEndAction(onScrollEnd);
		}

		private void onScrollEnd()
		{
			int index=GetCurrentGridIndex();

			if(index>=0)
			{
				float cover=_scrollView.isHorizontal ? _scrollView.getGridCoverWidth() : _scrollView.getGridCoverHeight();
				int line=_scrollView.rowOrColumn>0 ? _scrollView.rowOrColumn : 1;

				_scrollView.setScrollPosion((_scrollView.getGridDataIndex(index)/line)*cover);
			}

			// completeAction runs even when no grid holds data and no snap happened.
			if(completeAction!=null)
				completeAction();
		}

		/// <summary>
		/// 离当前滚动位置最近的格子(无数据为-1)
		/// </summary>
		public int GetCurrentGridIndex()
		{
			float cover=_scrollView.isHorizontal ? _scrollView.getGridCoverWidth() : _scrollView.getGridCoverHeight();
			int line=_scrollView.rowOrColumn>0 ? _scrollView.rowOrColumn : 1;
			int re=-1;
			float min=float.MaxValue;

			for(int i=0;i<_gridList.Length;++i)
			{
				int dataIndex=_scrollView.getGridDataIndex(i);

				if(dataIndex<0)
					continue;

				// A grid's distance is measured from the start of its line. On a tie the earlier
				// grid is kept, because only a strictly smaller distance replaces it.
				float dis=Math.Abs((dataIndex/line)*cover-_scrollView.getScrollPosion);

				if(dis<min)
				{
					min=dis;
					re=i;
				}
			}

			return re;
		}
	}
}
