/// <summary>
/// 牌节点buff类型(nodeBuff表的id,也是节点buff计数数组的下标)。The code shows no numbers for
/// them: they are numbered in name order from 1, and size is one past the largest, so that every
/// id is a valid index of an array of that length.
/// </summary>
public class GNodeBuffType
{
	public const int CATCH=1;
	
	public const int CATTER=2;
	
	public const int FOLLOW=3;
	
	public const int FROZEN=4;
	
	public const int HEIWU_ONE=5;
	
	public const int MAGIC=6;
	
	public const int SPIDER=7;
	
	public const int SUSHI=8;
	
	public const int THREE_RC=9;
	
	public const int WHITE_OUT=10;
	
	/// <summary>
	/// 长度(最大id加1)
	/// </summary>
	public const int size=11;
}
