/// <summary>
/// Activity ids (GActivityConfig). The code shows no numbers: they follow in order from 1.
/// </summary>
public enum LuaPos
{
	monoply=1,
}
