/// <summary>
/// Player show data types: the level is the role show data's level (RoleShowDataType.LevelLevel).
/// </summary>
public enum PlayerShowDataType
{
	levelLevel=RoleShowDataType.LevelLevel,
}
