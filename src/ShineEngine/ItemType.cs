namespace ShineEngine
{
	/// <summary>
	/// 道具种类。The first seven are the prop kinds that the level logs count (the remaining-item
	/// queries of the player util take them): their numbers follow PlayerUtil.ItemLogType, as the log
	/// keys pair them (red-black wild, black hole, slot, wild, add five, undo, ticket). The code shows no
	/// numbers for the rest: they follow from 8. It is declared in ShineEngine, the one namespace that
	/// all its callers import: a global ItemType would hide, in TBlockGridCell, the block game's own
	/// ItemType that it imports with using static.
	/// </summary>
	public class ItemType
	{
		/// <summary>
		/// 红黑万能牌
		/// </summary>
		public const int Wild_Color=1;
	
		/// <summary>
		/// 黑洞
		/// </summary>
		public const int Black_Hole=2;
	
		/// <summary>
		/// 老虎机(slot)
		/// </summary>
		public const int Cat=3;
	
		/// <summary>
		/// 万能牌
		/// </summary>
		public const int Wild=4;
	
		/// <summary>
		/// 加五张
		/// </summary>
		public const int Add_Five=5;
	
		/// <summary>
		/// 撤回
		/// </summary>
		public const int Undo=6;
	
		/// <summary>
		/// 门票
		/// </summary>
		public const int Ticket=7;
	
		/// <summary>
		/// 门票礼包
		/// </summary>
		public const int TicketPackage=8;
	
		/// <summary>
		/// 建筑(道具使用动作)
		/// </summary>
		public const int Building=9;
	
		/// <summary>
		/// 钻石
		/// </summary>
		public const int Diamond=10;
	}
}
