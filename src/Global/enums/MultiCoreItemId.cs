/// <summary>
/// 多核玩法的道具种类,作为剩余道具数查询的种类。The numbers follow PlayerUtil.ItemLogType, as the
/// log keys pair them: red-black wild, black hole, slot (Cross), wild (Switcher), add five (Blocker),
/// undo and ticket.
/// </summary>
public enum MultiCoreItemId
{
	RedBlackWild=1,
	BlackHole=2,
	Cross=3,
	Switcher=4,
	Blocker=5,
	UndoCount=6,
	Ticket=7,
}
