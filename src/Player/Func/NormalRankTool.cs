using ShineEngine;

/// <summary>
/// 通用排行插件(非角色排行,如组织排行;只有翻页显示)
/// </summary>
public class NormalRankTool:PlayerFuncTool
{
	/** 插件类型 */
	public const int ToolType=3;

	/** 翻页显示 */
	private PlayerPageShowTool _pageShowTool;

	public NormalRankTool(int funcID):base(ToolType,funcID)
	{

	}

	/// <summary>
	/// 绑定翻页显示
	/// </summary>
	public void bindPageShowTool(int eachPageShowNum)
	{
		_pageShowTool=new PlayerPageShowTool(getFuncID(),eachPageShowNum);
	}

	/// <summary>
	/// 翻页显示插件
	/// </summary>
	public PlayerPageShowTool getPageShowTool()
	{
		return _pageShowTool;
	}
}
