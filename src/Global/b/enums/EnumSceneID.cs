/// <summary>
/// 场景id(按int使用)
/// </summary>
public enum EnumSceneID
{
	/// <summary>
	/// 家园
	/// </summary>
	SCENE_ID_HOME = 1,
	
	/// <summary>
	/// 家园建造
	/// </summary>
	SCENE_ID_HOME_BUILD = 2,
}
