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
	
	/// <summary>
	/// 格子滚出视口、被列表回收时调用(之后可能换给别的数据)
	/// </summary>
	public virtual void OnCellReceive()
	{
	}
	
	/// <summary>
	/// 列表销毁、格子不再使用时调用
	/// </summary>
	public virtual void OnCellDestory()
	{
	}
}
