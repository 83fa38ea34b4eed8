/// <summary>
/// Node buff ids of the seventh-level mechanics (compared with a node's buffID). The code shows no
/// numbers: they follow in order from 1.
/// </summary>
public enum L7BuffType
{
	Buff_Foot=1,
}
