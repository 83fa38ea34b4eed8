/// <summary>
/// 场景id(按int使用). The home is the hall scene (SceneType.HALL, scene 2).
/// </summary>
public enum EnumSceneID
{
	/// <summary>
	/// 家园
	/// </summary>
	SCENE_ID_HOME = SceneType.HALL,
	
	/// <summary>
	/// 家园建造
	/// </summary>
	SCENE_ID_HOME_BUILD = SceneType.HALL,
}
