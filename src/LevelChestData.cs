using ShineEngine;
using UnityEngine;

/// <summary>
/// 关卡宝箱数据
/// </summary>
public class LevelChestData
{
	/// <summary>
	/// 宝箱位置
	/// </summary>
	public Transform chestTransform;

	/// <summary>
	/// 是否完成领取动画
	/// </summary>
	public bool isFinishChestReward;

	/// <summary>
	/// 上次动画持续的时间
	/// </summary>
	public int chestAinLastTime;

	/// <summary>
	/// 每个动画间隔时间
	/// </summary>
	public int chestAinDelay = 5000;

	/// <summary>
	/// 宝藏动画表现节点
	/// </summary>
	public SList<Animator> chestBanTransformList=new SList<Animator>();

	/// <summary>
	/// 牌数量挂点
	/// </summary>
	public SList<CardNumNode> chestCardNumNodeList=new SList<CardNumNode>();

	/// <summary>
	/// Empties only the two node lists. The transform, the finish flag and the timing values such
	/// as the 5000 delay are left as they are.
	/// </summary>
	public void clear()
	{
		chestBanTransformList.clear();
		chestCardNumNodeList.clear();
	}
}
