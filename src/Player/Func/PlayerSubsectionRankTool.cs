/*
 * A rank tool registered under type 2. Its data also records the subsection and group, and its
 * page-show tool is the subsection variant.
 */
using ShineEngine;

/// <summary>
/// 分段排行插件
/// </summary>
public class PlayerSubsectionRankTool:PlayerRankTool
{
	/** 插件类型 */
	public new const int ToolType=2;

	public PlayerSubsectionRankTool(int funcID):base(ToolType,funcID)
	{

	}

	protected override FuncToolData createToolData()
	{
		// The base toSetData casts this to RankToolData, so it must be one.
		return new SubsectionRankToolData();
	}

	public override void onNewCreate()
	{
		base.onNewCreate();

		SubsectionRankToolData data=(SubsectionRankToolData)_d;
		data.subsectionIndex=-1;
		data.subsectionSubIndex=-1;
	}

	/// <summary>
	/// 所在大段(-1为未分段)
	/// </summary>
	public int getSubsectionIndex()
	{
		// 'as' gives -1 when no data, or data of another type, is bound.
		SubsectionRankToolData data=_d as SubsectionRankToolData;

		return data!=null ? data.subsectionIndex : -1;
	}

	protected override PlayerPageShowTool createPageShowTool(int eachPageShowNum)
	{
		return new PlayerSubsectionPageShowTool(getFuncID(),eachPageShowNum);
	}

	/// <summary>
	/// 翻页显示插件
	/// </summary>
	public new PlayerSubsectionPageShowTool getPageShowTool()
	{
		return (PlayerSubsectionPageShowTool)base.getPageShowTool();
	}
}
