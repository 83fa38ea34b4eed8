/*
 * Scroll view in which each selected item adds foldLength of space after its line, pushing later
 * lines down. Selection is stored by data index but set through grid indexes, and takes effect
 * when MenuDown re-clamps the position and lays the grids out again.
 */
namespace ShineEngine
{
	/// <summary>
	/// 可展开滚动组件(选中的数据后面展开foldLength的长度)
	/// </summary>
	public class SFoldScrollView:SScrollView
	{
		/// <summary>
		/// 选中项展开的长度
		/// </summary>
		public float foldLength=0f;

		/// <summary>
		/// 各数据是否选中
		/// </summary>
		private bool[] _selectList=new bool[0];

		/// <summary>
		/// 初始化选中组(count条,全不选)
		/// </summary>
		public void initSelectGridList(int count)
		{
			_selectList=new bool[count];
		}

		/// <summary>
		/// 设置格子上的数据是否选中(MenuDown后生效)
		/// </summary>
		public void setGridSelect(int gridIndex,bool value=true)
		{
			int dataIndex=getGridDataIndex(gridIndex);

			if(dataIndex>=0 && dataIndex<_selectList.Length)
				_selectList[dataIndex]=value;
		}

		/// <summary>
		/// 按选中状态重新排布(展开选中项)
		/// </summary>
		public void MenuDown()
		{
			_scrollPos=clampPos(_scrollPos);
			layout();
		}

		/// <summary>
		/// dataIndex之前所在行中选中项的个数
		/// </summary>
		private int getSelectNumBefore(int dataIndex)
		{
			int line=rowOrColumn>0 ? rowOrColumn : 1;
			int lineStart=(dataIndex/line)*line;
			int re=0;

			// Counts selected items before the item's line start: with 2 per line and item 1
			// selected, item 4 (line start 4) counts 1, while item 0, in item 1's line, counts 0.
			for(int i=0;i<lineStart && i<_selectList.Length;++i)
			{
				if(_selectList[i])
					++re;
			}

			return re;
		}

		protected override float getLinePos(int dataIndex)
		{
			return base.getLinePos(dataIndex)+getSelectNumBefore(dataIndex)*foldLength;
		}

		protected override float getContentLength()
		{
			if(_dataCount<=0)
				return 0f;

			// Passing _dataCount+line-1 moves the line start past the last item, so every selected
			// item adds its foldLength: 5 items at 2 per line gives 6, covering all five.
			return base.getContentLength()+getSelectNumBefore(_dataCount+(rowOrColumn>0 ? rowOrColumn : 1)-1)*foldLength;
		}
	}
}
