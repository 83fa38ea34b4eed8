/*
 * A page-show tool that also tracks which subsection and group its pages belong to, and drops the
 * loaded pages when either changes.
 */
using ShineEngine;

/// <summary>
/// 分段排行翻页显示插件
/// </summary>
public class PlayerSubsectionPageShowTool:PlayerPageShowTool
{
	/** 当前分段(-1为未设置) */
	private int _subsectionIndex=-1;

	/** 当前分段内的组(-1为未设置) */
	private int _subsectionSubIndex=-1;

	public PlayerSubsectionPageShowTool(int funcID,int eachPageShowMax):base(funcID,eachPageShowMax)
	{

	}

	/// <summary>
	/// 设置当前页(换了分段或组时,先清空已有页)
	/// </summary>
	public void setCurrentPage(int subsectionIndex,int subsectionSubIndex,int page)
	{
		// Both fields start at -1, so the first call with real indices also clears.
		if(subsectionIndex!=_subsectionIndex || subsectionSubIndex!=_subsectionSubIndex)
		{
			closePage();
			_subsectionIndex=subsectionIndex;
			_subsectionSubIndex=subsectionSubIndex;
		}

		setCurrentPage(page);
	}
}
