using ShineEngine;

/// <summary>
/// 分段排行翻页显示插件
/// </summary>
public class PlayerSubsectionPageShowTool:PlayerPageShowTool
{
	public PlayerSubsectionPageShowTool(int funcID,int eachPageShowMax):base(funcID,eachPageShowMax)
	{

	}
}
