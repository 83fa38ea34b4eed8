using ShineEngine;

/// <summary>
/// 玩家的社团活动数据基类(没有自己的字段; 数据ID代码里看不到, 取未用的5632)
/// </summary>
public class CommunityActivityPlayerBaseData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=5632;
	
	public CommunityActivityPlayerBaseData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "CommunityActivityPlayerBaseData";
	}
}
