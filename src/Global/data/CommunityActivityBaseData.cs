using ShineEngine;

/// <summary>
/// 社团活动数据基类(没有自己的字段; 数据ID代码里看不到, 取未用的5630)
/// </summary>
public class CommunityActivityBaseData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=5630;
	
	public CommunityActivityBaseData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "CommunityActivityBaseData";
	}
}
