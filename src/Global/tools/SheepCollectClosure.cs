using ShineEngine;

/// <summary>
/// 初始化绵羊关卡收集数据时,把随机到的桌面数值牌变为收集牌用
/// </summary>
public class SheepCollectClosure
{
	/// <summary>
	/// 可选的桌面数值牌
	/// </summary>
	public SList<CardNumNode> sList;
	
	/// <summary>
	/// 收集功能id
	/// </summary>
	public int functionId;
	
	/// <summary>
	/// 把一张牌变为收集牌,并从可选列表中移除
	/// </summary>
	public void onSheepNode(CardNumNode node)
	{
		node.onOpenCollect(functionId);
		sList.removeObj(node);
	}
}
