/*
 * Maps numeric type codes to concrete build and room entity classes, and passes deleted entities
 * to BuildingEventSystem. An unknown code gives null. The two switches number types differently,
 * e.g. DlcSceneRoomEntity is code 3 in CreateBuildEntity but 2 in CreateRoomEntity.
 */
using hotfix;
public class BuildEntityFactory
{
    /// <summary>
    /// Only code 0 uses roomId, handing creation to BuildEntityPipelineManager; codes 2 to 5 build
    /// rooms from id alone, and code 1 or any other code gives null.
    /// </summary>
    public static BuildEntityBase CreateBuildEntity(int roomId, int id, int buildType)
    {
        BuildEntityBase buildEntityBase = null;
        switch (buildType)
        {
            case 0:
                buildEntityBase = Singleton<BuildEntityPipelineManager>.Instance.CreateBuildEntity(roomId, id);
                break;
            case 2:
                buildEntityBase = new RoomEntity(id);
                break;
            case 3:
                buildEntityBase = new DlcSceneRoomEntity(id);
                break;
            case 4:
                buildEntityBase = new DlcRoomEntity(id);
                break;
            case 5:
                buildEntityBase = new AdventureRoomEntity(id);
                break;
        }

        return buildEntityBase;
    }

    /// <summary>
    /// isNewLoadType takes priority over type and always gives a Fast_RoomEntity.
    /// </summary>
    public static RoomEntity CreateRoomEntity(int id, int type, bool isNewLoadType)
    {
        RoomEntity roomEntity = null;
        if (isNewLoadType)
        {
            return new Fast_RoomEntity(id);
        }
        switch (type)
        {
            case 0:
                roomEntity = new RoomEntity(id);
                break;
            case 2:
                roomEntity = new DlcSceneRoomEntity(id);
                break;
            case 1:
                roomEntity = new DlcRoomEntity(id);
                break;
            case 3:
                roomEntity = new BuildLevelUpRoomEntity(id);
                break;
            case 4:
                roomEntity = new AdventureRoomEntity(id);
                break;
            case 5:
                roomEntity = new PersonalAdventureRoomEntity(id);
                break;
            case 6:
                roomEntity = new LteFbRoomEntity(id);
                break;
            case 7:
                roomEntity = new DinnerPartyRoomEntity(id);
                break;
            // Codes 0, 8 and 9 all produce a plain RoomEntity.
            case 8:
                roomEntity = new RoomEntity(id);
                break;
            case 9:
                roomEntity = new RoomEntity(id);
                break;
            case 10:
                roomEntity = new SubKlondikeRoomEntity(id);
                break;
            case 11:
                roomEntity = new NewTownRoomEntity(id);
                break;
        }

        return roomEntity;
    }

    /// <summary>
    /// Only entities that implement IBuildingEvent are handed on; for any other entity nothing
    /// happens.
    /// </summary>
    public static void DeleteBuildEntity(BuildEntityBase buildEntityBase)
    {
        if (buildEntityBase is IBuildingEvent)
        {
            Singleton<BuildingEventSystem>.Instance.DeleteBuildEntity(buildEntityBase as IBuildingEvent);
        }
    }
}
