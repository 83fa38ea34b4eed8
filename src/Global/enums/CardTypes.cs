using TriPeaks.EnumDeclare;

/// <summary>
/// 关卡数据(编辑器)里的牌类型,即牌节点的NodeType
/// </summary>
public static class CardTypes
{
	/// <summary>
	/// 普通牌
	/// </summary>
	public const NodeType CardNormalTypePascal=NodeType.Normal;
	
	/// <summary>
	/// 金牌
	/// </summary>
	public const NodeType CardGoldTypePascal=NodeType.GoldNode;
	
	/// <summary>
	/// 默认的蜘蛛牌
	/// </summary>
	public const NodeType CardDefaultSpiderPascal=NodeType.Spider;
	
	/// <summary>
	/// 巫术奖励牌(随机奖励)
	/// </summary>
	public const NodeType CardRandomRewardPascal=NodeType.CardRandomRewardPascal;
	
	/// <summary>
	/// 奖励牌(从额外牌里生成)
	/// </summary>
	public const NodeType CardRewardTypePascal=NodeType.CardRewardTypePascal;
	
	/// <summary>
	/// 目标数字牌
	/// </summary>
	public const NodeType CardTargetNumber=NodeType.CardTargetNumber;
	
	/// <summary>
	/// 显示牌背(蓝)的手牌
	/// </summary>
	public const NodeType SpareBlueCardTypePascal=NodeType.SpareBlueCardTypePascal;
}
