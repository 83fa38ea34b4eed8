/// <summary>
/// 牌节点buff类型(nodeBuff表的id,也是节点buff计数数组的下标)。Card node buff ids are one space (BaseNode counts active
/// buffs in an array of GNodeBuffType.size). The code shows some as literals: 1 rewind, 2 a card caught
/// in the net, 3 the blood card, 4 ice, 5 mystery, 6 the trap, 7 frozen, 8 the cat foot (lock), 9 the
/// chain, 10 jelly, 12 the spider, 13 magic. The trap's CATCH takes 6 (TrapCatchNode adds buff 6 at
/// init), the caught card's FOLLOW 2 (CardBaseNode releases a card holding buff 2 by removeCatchNode);
/// frozen, spider and magic take theirs; the others show no number and take 21..25, clear of the
/// literal ids; size is one past the largest buff id of any class (the ConstData buffs end at 39).
/// </summary>
public class GNodeBuffType
{
	public const int CATCH=6;
	
	public const int CATTER=21;
	
	public const int FOLLOW=2;
	
	public const int FROZEN=7;
	
	public const int HEIWU_ONE=22;
	
	public const int MAGIC=13;
	
	public const int SPIDER=12;
	
	public const int SUSHI=23;
	
	public const int THREE_RC=24;
	
	public const int WHITE_OUT=25;
	
	/// <summary>
	/// 长度(最大id加1)
	/// </summary>
	public const int size=40;
}
