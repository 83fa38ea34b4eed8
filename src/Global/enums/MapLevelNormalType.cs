/// <summary>
/// Map level use types of normal levels: the normal main level is use type 1, the one the level logs
/// count as a main level win.
/// </summary>
public enum MapLevelNormalType
{
	NormalMainLevel=1,
}
