/// <summary>
/// 气泡头顶组件类型
/// </summary>
public class SceneTipsTypeEnum
{
	/// <summary>
	/// 房间点击图标
	/// </summary>
	public const int RoomClick = 1;

	/// <summary>
	/// dlc锚点气泡
	/// </summary>
	public const int DlcIcon = 2;

	/// <summary>
	/// 建筑升级
	/// </summary>
	public const int BuildingLevelUp = 3;

	/// <summary>
	/// 彩蛋
	/// </summary>
	public const int EggCoin = 4;

	/// <summary>
	/// 任务未领取
	/// </summary>
	public const int TaskItem = 5;
}
