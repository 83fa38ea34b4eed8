/// <summary>
/// Activity ids (GActivityConfig). The code shows no numbers: they follow in order from 1. Activity ids
/// of several classes meet in the same calls (checkCanJoinActivity, GActivityConfig.getG, joinFunc), so
/// the ones the code shows no number for are numbered in this class's own range from 70601, clear of
/// every literal activity id of the code.
/// </summary>
public enum LuaPos
{
	monoply=70601,
}
