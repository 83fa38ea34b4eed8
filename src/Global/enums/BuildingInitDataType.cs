/// <summary>
/// 建筑初始数据的类型(按int使用, 与BuildingInitDataController.CreateBuildingInitData的分支一致)
/// </summary>
public enum BuildingInitDataType
{
	/// <summary>
	/// 主npc
	/// </summary>
	MainNpc = 1,
	
	/// <summary>
	/// npc状态
	/// </summary>
	NpcStatus = 2,
	
	/// <summary>
	/// 房间数据
	/// </summary>
	RoomData = 3,
	
	/// <summary>
	/// 建筑物品数据
	/// </summary>
	BuildItemData = 4,
}
