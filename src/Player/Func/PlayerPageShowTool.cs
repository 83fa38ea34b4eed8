using System.Collections.Generic;
using ShineEngine;

/// <summary>
/// 翻页显示插件(排行榜分页)
/// Pages are kept by page number; getList joins the loaded pages from page 0 up to the first missing one.
/// </summary>
public class PlayerPageShowTool
{
	/** 每页显示数 */
	private int _eachPageShowMax;

	/** 当前页(-1为关闭) */
	private int _currentPage=-1;

	/** 已有的页 */
	private Dictionary<int,SList<KeyData>> _pages=new Dictionary<int,SList<KeyData>>();

	/** 拼好的列表 */
	private SList<KeyData> _list=new SList<KeyData>();

	public PlayerPageShowTool(int funcID,int eachPageShowMax)
	{
		_eachPageShowMax=eachPageShowMax;
	}

	/// <summary>
	/// 每页显示数
	/// </summary>
	public int getEachPageShowMax()
	{
		return _eachPageShowMax;
	}

	/// <summary>
	/// 设置当前页
	/// </summary>
	public void setCurrentPage(int page)
	{
		_currentPage=page;
	}

	/// <summary>
	/// 取第一页
	/// </summary>
	public void getFirstPage()
	{
		setCurrentPage(0);
	}

	/// <summary>
	/// 关闭(清空已有页)
	/// </summary>
	public void closePage()
	{
		_currentPage=-1;
		_pages.Clear();
		_list.clear();
	}

	/// <summary>
	/// 已有页拼成的列表(第0页起连续的页)
	/// </summary>
	public SList<KeyData> getList()
	{
		_list.clear();

		SList<KeyData> page;

		for(int i=0;_pages.TryGetValue(i,out page);++i)
		{
			_list.addAll(page);
		}

		return _list;
	}
}
