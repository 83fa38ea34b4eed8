/// <summary>
/// Node buff ids of the seventh-level mechanics (compared with a node's buffID): the cat foot is buff
/// 8, which the card tester removes from the foot nodes (所有猫脚印变成普通牌).
/// </summary>
public enum L7BuffType
{
	Buff_Foot=8,
}
