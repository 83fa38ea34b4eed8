using System;
using UnityEngine;

namespace ShineEngine
{
	/// <summary>
	/// 翻页滚动组件(固定格子池循环显示数据,数据序号模格子数即格子序号)
	/// </summary>
	public class PuzzleSScrollView:SScrollView
	{
		/// <summary>
		/// 预制里没有格子时补出的格子数
		/// </summary>
		public int gridNum=3;

		/// <summary>
		/// 初始化(没有格子时补gridNum个空白格子)
		/// </summary>
		public override void init()
		{
			bool blank=gridList==null || gridList.Length==0;

			base.init();

			if(blank)
				addGrids(gridNum-gridList.Length);
		}

		/// <summary>
		/// 格子池固定,不随数据增加
		/// </summary>
		protected override void ensureGrids()
		{
		}

		/// <summary>
		/// 当前页(从0起)
		/// </summary>
		private int getCurrentPage()
		{
			float cover=getLineCover();

			if(cover<=0f)
				return 0;

			return (int)Math.Round(_scrollPos/cover);
		}

		/// <summary>
		/// 以当前页为中心的一段数据,每条数据落在序号模格子数的格子上
		/// </summary>
		protected override int computeDataIndex(int gridIndex)
		{
			int size=gridList.Length;

			if(size==0 || _dataCount==0)
				return -1;

			int start=getCurrentPage()-size/2;

			if(start>_dataCount-size)
				start=_dataCount-size;

			if(start<0)
				start=0;

			int re=start+((gridIndex-start)%size+size)%size;

			return re<_dataCount ? re : -1;
		}

		/// <summary>
		/// 翻到第pageNum页(从1起),下一帧回调这次设置的页数
		/// </summary>
		public void setPageNum(int pageNum,Action<int> callBack)
		{
			init();
			KillBackTween();
			setScrollPosion((pageNum-1)*getLineCover());

			if(callBack!=null)
				TimeDriver.instance.callLater(()=>callBack(pageNum));
		}
	}
}
