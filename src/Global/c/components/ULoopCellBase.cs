using UnityEngine;

/// <summary>
/// 循环列表的格子: 列表从模板复制出节点后交给它(RectTrans), 先Init一次, 之后每次换到一条数据时ChangeCell
/// </summary>
public abstract class ULoopCellBase
{
	/// <summary>
	/// 格子的节点
	/// </summary>
	public RectTransform RectTrans;
	
	/// <summary>
	/// 节点建好后调用一次
	/// </summary>
	public abstract void Init();
	
	/// <summary>
	/// 换到第dataIndex条数据
	/// </summary>
	public abstract void ChangeCell(int dataIndex);
}
