/// <summary>
/// Types of the building init data (BuildingInitDataController: 1 main NPCs, 2 NPC status, 3 rooms,
/// 4 build items, 5 NPC AI).
/// </summary>
public class BuildingInitDataConfig
{
	/// <summary>
	/// Main NPCs (BuildingInitDataMainNpc)
	/// </summary>
	public const int MAIN_NPC=1;

	/// <summary>
	/// NPC status (BuildingInitDataNpcStatus)
	/// </summary>
	public const int NPC_BEHAVIOR=2;
}
