/// <summary>
/// Building init data types: the NPC status data, which CreateBuildingInitData builds for type 2
/// (BuildingInitDataType.NpcStatus) and its callers cast to BuildingInitDataNpcStatus.
/// </summary>
public class BuildInitDataType
{
	public const int BUILD_NPC_STATUS=(int)BuildingInitDataType.NpcStatus;
}
