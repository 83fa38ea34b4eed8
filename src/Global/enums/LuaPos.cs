/// <summary>
/// Activity ids (GActivityConfig): the monopoly is activity 45, as its screen names it (HMonopolyUI's help
/// and reject log) and as ActivityType.Monopoly.
/// </summary>
public enum LuaPos
{
	monoply=45,
}
